/*
 * On desktop, hovering this graphic for 1.15 seconds shows a tip, created lazily as a child from
 * the "HoverTipView" FlagView prefab. Leaving cancels the pending delay and hides the tip. ShowTip
 * places the tip at tipOffset and puts its arrow image on the tip's edge, rotated toward the
 * offset direction.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Cheers;
using GameBase;
using Components.Prop.View;

namespace Components.UI
{
    /// <summary>
    /// Image作为射线检测的元素，而Text则作为具体显示的元素，适合解决文字比按钮更大的情况
    /// </summary>
    [RequireComponent(typeof(Graphic))]
    public class HoverTip : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
    {
        public string tipText;
        public Vector2 tipOffset;
        public DirectionType popDirection = DirectionType.Auto;

        private FlagView tipView;

        public void OnPointerEnter(PointerEventData eventData)
        {
            if (FeatureConfig.IsMobile) return;

            // Killing before the new sequence starts means repeated enters never queue two ShowTip
            // calls.
            DOTween.Kill(this, false);
            DOTween.Sequence()
                .SetId(this)
                .AppendInterval(1.15f)
                .onComplete = ShowTip;
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            if (FeatureConfig.IsMobile) return;

            DOTween.Kill(this, false);
            if (tipView != null)
            {
                tipView.Show(false);
                return;
            }
        }

        [ClickMe]
        void ShowTip()
        {
            if (tipView == null)
            {
                FlagView flagViewPrefab = PopupConfig.Instance.GetPopupPrefab<FlagView>("HoverTipView");
                tipView = Instantiate(flagViewPrefab, transform, false);
            }

            // The tip also hides itself after 3 seconds through FlagView's timed Show.
            var tipRect = tipView.Show(true, 3f)
                .Show(tipText)
                .rectTransform;
            var arrowRect = tipView.img.rectTransform;

            var overrideDirection = true;
            var offset = -tipOffset;
            Vector2 anchor;
            // A zero offset has no direction, so it also takes popDirection's anchor.
            if (popDirection != DirectionType.Auto || offset == Vector2.zero)
            {
                anchor = popDirection.ToAnchor();
            }
            else
            {
                // Picks the edge that -tipOffset points through by comparing its x/y slope with
                // the tip's width/height ratio, then maps -1..1 to anchor 0..1. For a 200x50 tip
                // and tipOffset (0,60), the ratio is 4 and the slope 0, so the anchor is (0.5, 0),
                // the bottom centre.
                var ratio = overrideDirection ? Mathf.Abs(tipRect.sizeDelta.x / tipRect.sizeDelta.y) : 1f;
                var normalizedX = offset.x / offset.y;
                anchor = Mathf.Abs(normalizedX) > ratio
                    ? new Vector2(1, ratio / normalizedX) * (offset.x > 0 ? 1 : -1)
                    : new Vector2(normalizedX / ratio, 1) * (offset.y > 0 ? 1 : -1);
                anchor = (anchor + Vector2.one) * 0.5f;
            }

            tipRect.pivot = overrideDirection ? Vector2.one * 0.5f : anchor;
            tipRect.anchoredPosition = tipOffset;

            arrowRect.anchorMax = arrowRect.anchorMin = anchor;
            arrowRect.anchoredPosition = Vector2.zero;
            // Angle from straight down to offset, so offset (0,-60) gives 0 and the arrow keeps
            // its unrotated orientation.
            arrowRect.localEulerAngles = arrowRect.localEulerAngles.WithNewZ((Vector2.SignedAngle(Vector2.down, offset)));
        }
    }
}
