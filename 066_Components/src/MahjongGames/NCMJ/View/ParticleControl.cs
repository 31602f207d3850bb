/*
 * Restarts this object's particle system each time the object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;
namespace MahjongGames.NCMJ.View
{
    public class ParticleControl : MonoBehaviour
    {
        private void OnEnable()
        {
            GetComponent<ParticleSystem>().Play();
        }
    }
}
