/*
 * Moves a transform along a Bezier curve by tweening a parameter from 0 to 1 over the duration.
 * Each step sets the position and, unless freezeRotation is set, the rotation.
 */
using DG.Tweening;
using NaughtyBezierCurves;
using UnityEngine;

namespace Components.Wingman {
    public static class BezierMotionExtension {
        public static Tween UniformBezierMotion(this Transform target, BezierCurve3D curve, float duration, bool freezeRotation=false) {
            // rate is captured by both lambdas, so the getter and setter share the tween's current
            // parameter.
            float rate = 0;

            return DOTween.To(() => rate, (float r) => {
                rate = r;
                target.position = curve.GetPoint(rate);
                if(!freezeRotation) {
                    target.rotation = curve.GetRotation(rate, Vector3.up);
                }
            }, 1, duration);
        }
    }
}
