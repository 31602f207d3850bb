/*
 * Adds a slide to the FadeInOutEffect base. The anchored position at initialization is the rest
 * position. Fade-in moves the target back by slideInVector and tweens it to rest. Fade-out tweens
 * it to the rest position plus slideOutVector. The reported durations are the longer of
 * slideDuration and the base duration.
 */
using DG.Tweening;
using UnityEngine;

namespace Components.Effects
{
    public class SlideFadeInOutEffect
        : FadeInOutEffect
    {
        [Header("滑入的方向和距离，如x=10时表示target从左向右滑动10像素到达场景中保存的位置")]
        public Vector2 slideInVector;
        [Header("滑出的方向和距离，值含义同上")]
        public Vector2 slideOutVector;

        public Ease slideEase;
        public float slideDuration = .5f;

        private Vector2 _endPos;

        public override float InDuration => Mathf.Max(slideDuration, base.InDuration);

        public override float OutDuration => Mathf.Max(slideDuration, base.OutDuration);

        protected override void InitializeInternal()
        {
            base.InitializeInternal();
            _endPos = target.anchoredPosition;
        }

        private Vector2 CalcInPos()
        {
            Vector2 pos = _endPos;

            // For example, rest (100, 0) with slideInVector (10, 0) starts at (90, 0) and slides
            // 10 px to the right.
            pos.x -= slideInVector.x;
            pos.y -= slideInVector.y;

            return pos;
        }

        private Vector2 CalcOutPos()
        {
            Vector2 pos = _endPos;
            
            // For example, rest (100, 0) with slideOutVector (0, -20) ends at (100, -20).
            pos.x += slideOutVector.x;
            pos.y += slideOutVector.y;

            return pos;
        }

        protected override void OnFadeInStart()
        {
            target.anchoredPosition = CalcInPos();
        }

        protected override Tween In()
        {
            return target.DOAnchorPos(_endPos, slideDuration).SetEase(slideEase);
        }

        protected override Tween Out()
        {
            // Fade-out starts from wherever the target is at that moment, not from the rest
            // position.
            return target.DOAnchorPos(CalcOutPos(), slideDuration).SetEase(slideEase);
        }
    }
}
