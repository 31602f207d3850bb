/*
 * Animates a Vector3 change per axis, each axis with its own curve scaled by that axis's delta. An
 * axis whose change is almost zero instead plays the curve's departure from a straight line,
 * weighted by FixedScaleWhenNoChange.
 */
using System;
using UnityEngine;

namespace Components.AnimationTool
{
    [Serializable]
    public class AnimationCurveVector
    {
        public AnimationCurve X = AnimationCurve.Linear(0, 0, 1, 1);
        public AnimationCurve Y = AnimationCurve.Linear(0, 0, 1, 1);
        public AnimationCurve Z = AnimationCurve.Linear(0, 0, 1, 1);
        [Header("变化值为0时的动画变化系数")] public Vector3 FixedScaleWhenNoChange = new Vector3(1, 1, 1);

        public Vector3 Evaluate(Vector3 delta, float time) =>
            new Vector3(
                Evaluate(delta.x, FixedScaleWhenNoChange.x, X, time),
                Evaluate(delta.y, FixedScaleWhenNoChange.y, Y, time),
                Evaluate(delta.z, FixedScaleWhenNoChange.z, Z, time));

        private float Evaluate(float delta, float fixedScale, AnimationCurve curve, float time)
        {
            if (Math.Abs(delta) < 0.001f)
            {
                // Example: with delta 0 and a curve that reads 1.2 at t 0.5, the axis moves 0.2
                // times fixedScale; the default linear curve gives 0 here.
                return fixedScale * (curve.Evaluate(time) - time);
            }

            return delta * curve.Evaluate(time);
        }
    }
}
