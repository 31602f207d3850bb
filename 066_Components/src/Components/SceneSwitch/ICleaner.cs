/*
 * Single-method contract, Clean, with no arguments or result.
 */
using UnityEngine.SceneManagement;

namespace Components.SceneSwitch
{
    public interface ICleaner
    {
        void Clean();
    }
}
