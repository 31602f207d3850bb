/*
 * Adds a scale tween to the FadeInOutEffect base. The target's scale at initialization is taken as
 * its rest scale. Fade-in snaps the target to inScale and tweens back to the rest scale, and
 * fade-out tweens to outScale. The reported durations are the longer of this effect's own duration
 * and the base duration.
 */
using DG.Tweening;
using UnityEngine;

namespace Components.Effects
{
    public class ScaleFadeInOutEffect
        : FadeInOutEffect
    {
        [Header("In Settings")]
        public Vector3 inScale = Vector3.one * 2f;
        public Ease inEase;
        public float inDuration = .5f;

        [Header("Out Settings")]
        public Vector3 outScale = Vector3.zero;
        public Ease outEase;
        public float outDuration = .5f;

        private Vector3 _endScale;
        private Color _endColor;
        /// <summary>
        /// For example, inDuration 0.5 with a base duration of 0.3 reports 0.5.
        /// </summary>
        public override float InDuration => Mathf.Max(inDuration, base.InDuration);

        public override float OutDuration => Mathf.Max(outDuration, base.OutDuration);

        protected override void InitializeInternal()
        {
            base.InitializeInternal();
            // Captured after base initialization so the rest scale is the one set in the scene,
            // not inScale from an earlier fade-in.
            _endScale = target.localScale;
        }

        protected override void OnFadeInStart()
        {
            target.localScale = inScale;
        }

        protected override Tween In()
        {
            return target.DOScale(_endScale, inDuration).SetEase(inEase);
        }

        protected override Tween Out()
        {
            return target.DOScale(outScale, outDuration).SetEase(outEase);
        }
    }
}
