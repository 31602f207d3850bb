/*
 * Adds a tween to TransformAnimationConfig that moves, rotates and scales a source transform onto
 * a target transform, plus an optional local offset. The target is read again every frame, so a
 * target that moves during the tween is still reached. Position and scale shift a fixed start
 * delta by what the config's curves return. Rotation is slerped from the start rotation by the
 * rotation curve. A time of zero or less snaps at once and returns null instead of a tweener.
 */
using DG.Tweening;
using UnityEngine;

namespace Components.AnimationTool
{
    public static class ExtendTransformAnimationConfig
    {
        /// <summary>
        /// Transform 缓动移动到 目标Transform
        /// </summary>
        public static Tweener MoveToDynamicTransform(this TransformAnimationConfig anim,
            Transform source, Transform target, float time, TransformConfig localTransform = null)
        {
            var startPos = source.position;
            var startRot = source.rotation;
            var startScale = source.localScale;

            var pOffset = localTransform != null ? localTransform.Position : Vector3.zero;
            var rOffset = localTransform != null ? localTransform.Rotation : Vector3.zero;
            var sOffset = localTransform != null ? localTransform.Scale : Vector3.one;

            // The deltas are taken once, at call time. Each frame then uses the live target pose,
            // minus this delta, plus Evaluate's result, so the animation follows the target as it
            // moves.
            var pDelta = target.TransformPoint(pOffset) - startPos;
            var sDelta = target.localScale.Mul(sOffset) - startScale;
            
            if (time <= 0)
            {
                var pos = target.TransformPoint(pOffset);
                var rot = target.rotation * Quaternion.Euler(rOffset);
                source.SetPositionAndRotation(pos, rot);
                source.localScale = target.localScale.Mul(sOffset);
                return null;
            }

            void Property(float t)
            {
                var pos = target.TransformPoint(pOffset) - pDelta +
                          anim.Position.Evaluate(pDelta, t);
                var roff = target.rotation * Quaternion.Euler(rOffset);
                var rot = Quaternion.Slerp(startRot, roff, anim.Rotation.Evaluate(t));
                source.SetPositionAndRotation(pos, rot);
                source.localScale = target.localScale.Mul(sOffset) - sDelta + anim.Scale.Evaluate(sDelta, t);
            }

            // OnComplete snaps to the exact target pose, so the end state does not depend on what
            // the curves return at t = 1.
            return DOTween.To(Property, 0f, 1f, time).OnComplete(() =>
            {
                var pos = target.TransformPoint(pOffset);
                var rot = target.rotation * Quaternion.Euler(rOffset);
                source.SetPositionAndRotation(pos, rot);
                source.localScale = target.localScale.Mul(sOffset);
            });
        }
    }
}
