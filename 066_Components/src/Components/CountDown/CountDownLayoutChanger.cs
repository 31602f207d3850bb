/*
 * Moves the global countdown anchor onto a serialized target transform while at least one caller
 * key holds a layout, and restores the anchor's own local pose once the last key is released. The
 * pose is saved only by the first Apply made while no key is active, so later Applies can move the
 * anchor again without overwriting the saved pose. Keys are kept in a set: applying the same key
 * twice needs only one Reset, and resetting an unknown key does nothing.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Components.CountDown
{
    public class CountDownLayoutChanger: SingletonSceneMonoBehaviour<CountDownLayoutChanger>
    {
        private Transform viewRoot => GlobalCountdownManager.CurrentInstance.CountDownAnchor;

        [SerializeField] private Transform AskScorePos;
        [SerializeField] private Transform ChooseHostPos;

        private Vector3 rawPos;
        private Quaternion rawRot;
        private Vector3 rawScale;
        private readonly HashSet<string> _activeKeys = new();

        public void ApplyAskScoreLayout(string key)
        {
            Apply(key, AskScorePos);
        }
        
        public void ApplyChooseHostLayout(string key)
        {
            Apply(key, ChooseHostPos);
        }

        public void Apply(string key, Transform target)
        {
            // Saving only when no key is active means that nested layouts, for example AskScore
            // and then ChooseHost, still restore the pose from before the first one.
            if (_activeKeys.Count == 0)
            {
                rawPos = viewRoot.localPosition;
                rawRot = viewRoot.localRotation;
                rawScale = viewRoot.localScale;
            }

            _activeKeys.Add(key);

            if (viewRoot.parent != null)
            {
                // The target's world pose is converted into the parent's local space so the anchor
                // lands on the target in world space; scale is copied from the target's local
                // scale, not its world scale.
                viewRoot.localPosition = viewRoot.parent.InverseTransformPoint(target.position);
                viewRoot.localRotation = Quaternion.Inverse(viewRoot.parent.rotation) * target.rotation;
                viewRoot.localScale = target.localScale;
            }
            else
            {
                viewRoot.localPosition = target.position;
                viewRoot.localRotation = target.rotation;
                viewRoot.localScale = target.localScale;
            }
        }

        public void Reset(string key)
        {
            if (!_activeKeys.Remove(key))
            {
                return;
            }

            if (_activeKeys.Count == 0)
            {
                viewRoot.localPosition = rawPos;
                viewRoot.localRotation = rawRot;
                viewRoot.localScale = rawScale;
            }
        }
    }
}
