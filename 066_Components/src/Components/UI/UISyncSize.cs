/*
 * Copies this RectTransform's size onto a target whenever its dimensions change, in edit mode too.
 * Each axis is copied only when its flag is set, clamped to that axis's range. onChanged fires on
 * every change before the target check, so listeners are notified even with no target.
 */
using Components.Attributes;
using UnityEngine;
using UnityEngine.Events;
using ViewComponents.Data;

namespace Components.UI
{
    [ExecuteInEditMode]
    public class UISyncSize : MonoBehaviour
    {
        [AllowNone]
        [SerializeField]
        RectTransform target;

        /// <summary>
        /// The defaults leave the size unbounded above. The clamp uses Min, then Max: a width of
        /// 1200 with range 0..800 gives 800.
        /// </summary>
        [SerializeField]
        FloatRange widthRange = new FloatRange(0f, float.MaxValue);

        [SerializeField]
        FloatRange heightRange = new FloatRange(0f, float.MaxValue);

        [SerializeField]
        bool isSyncWidth;

        [SerializeField]
        bool isSyncHeight;

        [SerializeField]
        UnityEvent onChanged;

        RectTransform rectTransform;

        private void OnRectTransformDimensionsChange()
        {
            onChanged.Invoke();

            if (!target)
            {
                return;
            }

            // Fetched on the first change and then cached.
            if (!rectTransform)
            {
                rectTransform = GetComponent<RectTransform>();
            }

            if (isSyncWidth)
            {
                // SetSizeWithCurrentAnchors keeps the target's anchors and adjusts its sizeDelta
                // to reach this size.
                target.SetSizeWithCurrentAnchors(
                    RectTransform.Axis.Horizontal,
                    Mathf.Clamp(rectTransform.rect.width, widthRange.Min, widthRange.Max));
            }

            if (isSyncHeight)
            {
                target.SetSizeWithCurrentAnchors(
                    RectTransform.Axis.Vertical,
                    Mathf.Clamp(rectTransform.rect.height, heightRange.Min, heightRange.Max));
            }
        }
    }
}
