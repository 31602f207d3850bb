/*
 * Scene-switch cleaner that destroys every child of its own transform.
 */
using UnityEngine;

namespace Components.SceneSwitch.Runnables
{
    public class DestroyChildren : MonoBehaviour, ICleaner
    {
        public void Clean()
        {
            transform.DestroyChildren();
        }
    }
}
