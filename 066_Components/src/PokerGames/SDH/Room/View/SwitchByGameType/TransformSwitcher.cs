/*
 * Copies world position, and optionally world rotation and local scale, from the configured
 * transform to target; a null on either side does nothing.
 */
using UnityEngine;

namespace PokerGames.SDH.Room.View.SwitchByGameType
{
    public class TransformSwitcher : Switcher<Transform>
    {
        [SerializeField] private Transform target;
        [SerializeField] private bool applyPosition = true;
        [SerializeField] private bool applyRotation;
        [SerializeField] private bool applyScale;

        protected override void Apply(Transform obj)
        {
            if (target == null || obj == null)
            {
                return;
            }

            if (applyPosition)
            {
                target.position = obj.position;
            }

            if (applyRotation)
            {
                target.rotation = obj.rotation;
            }

            if (applyScale)
            {
                target.localScale = obj.localScale;
            }
        }
    }
}
