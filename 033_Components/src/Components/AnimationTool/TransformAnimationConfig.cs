/*
 * Builds a DOTween tween that moves a transform's local position, rotation and scale from their
 * current values toward a TransformConfig, each shaped by a curve. Position and scale are animated
 * as deltas through AnimationCurveVector, while rotation is slerped straight toward the target
 * rotation.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Serialization;

namespace Components.AnimationTool
{
    [Serializable]
    public class TransformAnimationConfig
    {
        public AnimationCurveVector Position = new AnimationCurveVector();
        public AnimationCurveVector Scale = new AnimationCurveVector();
        public AnimationCurve Rotation = AnimationCurve.Linear(0, 0, 1, 1);

        public Tweener DoLocalTransform(Transform transform, TransformConfig target, float time)
        {
            var p0 = transform.localPosition;
            var r0 = transform.localRotation;
            var s0 = transform.localScale;
            var p1 = target.Position - p0;
            var r1 = Quaternion.Euler(target.Rotation);
            var s1 = target.Scale - s0;
            return DOTween.To(t =>
                {
                    transform.localRotation = Quaternion.Slerp(r0, r1, Rotation.Evaluate(t));
                    transform.localPosition = p0 + Position.Evaluate(p1, t);
                    transform.localScale = s0 + Scale.Evaluate(s1, t);
                }, 0, 1, time)
                .OnComplete(() =>
                {
                    // Whatever the curves produce on the way, completion snaps every component to
                    // the exact target values.
                    transform.localScale = s0 + s1;
                    transform.localRotation = r1;
                    transform.localPosition = p0 + p1;
                });
        }
    }
}
