/*
 * Collects ScrollRect3DMask instances and, while enabled, gives each one the viewport's
 * world-space rect through UpdateMask whenever the scroll rect's value changes. A new mask
 * receives the current rect as soon as it is added. Masks destroyed since the last pass are
 * pruned. The listener is added in OnEnable and removed in OnDisable, so a disabled container
 * stops updating.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ViewComponents.Runtime.Script.Ext;

namespace Components.UI
{
    /// <summary>
    /// Keeps the ScrollRect3DMasks inside a scroll view clipped to its viewport while it scrolls.
    /// </summary>
    public class ScrollRectContainer : MonoBehaviour
    {
        public ScrollRect scrollRect;
        private readonly List<ScrollRect3DMask> masks = new List<ScrollRect3DMask>();

        public void AddScrollRect3DMask(ScrollRect3DMask mask)
        {
            // Null and already-listed masks are ignored, so each mask gets one update per pass.
            if (mask == null || masks.Contains(mask))
                return;
            masks.Add(mask);
            mask.UpdateMask(ViewportInWorld());
        }

        public void Clear()
        {
            masks.Clear();
        }

        public void Update3DMasks()
        {
            // Masks destroyed with their rows are dropped.
            masks.RemoveAll(m => m == null);
            var rect = ViewportInWorld();
            foreach (var mask in masks)
                mask.UpdateMask(rect);
        }

        private Rect ViewportInWorld()
        {
            // Without an assigned viewport, the scroll rect's own transform is taken as the clip
            // area.
            var viewport = scrollRect.viewport != null ? scrollRect.viewport : (RectTransform) scrollRect.transform;
            return viewport.GetRectInWorld();
        }

        private void OnEnable()
        {
            scrollRect.onValueChanged.AddListener(OnScrolled);
        }

        private void OnDisable()
        {
            scrollRect.onValueChanged.RemoveListener(OnScrolled);
        }

        private void OnScrolled(Vector2 position)
        {
            Update3DMasks();
        }
    }
}
