/*
 * Each time the component is enabled, copies the chosen sprite mask interaction to every assigned
 * particle renderer, skipping empty slots.
 */
using UnityEngine;

namespace Components.PlayerList
{
    public class ParticleMaskUpdater : MonoBehaviour
    {
        [SerializeField]
        private ParticleSystemRenderer[] targets;

        [SerializeField]
        private SpriteMaskInteraction mask;

        private void OnEnable()
        {
            foreach (var t in targets)
            {
                if (t != null)
                {
                    t.maskInteraction = mask;
                }
            }
        }
    }
}
