/*
 * Wraps a ScrollRect for ScrollViewSyncer. It caches the latest normalized scroll position so a
 * resync can restore it, and it offers a per-axis delegate that pairs a scrollbar view with
 * setters for that axis's enabled flag and visibility.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Nornerio.UI.Unity.BasicViews
{
    public class ScrollView : APrefabView
    {
        public ImageView image;

        public MaskView viewPort;
        public ScrollRect scrollRect;

        /// <summary>
        /// Starts at (0,1), the top-left normalized position, until the ScrollRect first reports a
        /// change.
        /// </summary>
        public Vector2 CachedScrollPosition { get; private set; } = Vector2.up;

        /// <summary>
        /// Set by ScrollViewSyncer.Sync and cleared by its PostSync.
        /// </summary>
        public bool needPostSync = false;

        public ScrollbarView horizontalScrollbar;
        public ScrollbarView verticalScrollbar;

        /// <summary>
        /// Each access builds a new struct whose closures write to this view's ScrollRect.
        /// </summary>
        public ScrollbarDelegate HorizontalScrollbarDelegate =>
            new ScrollbarDelegate()
            {
                View = horizontalScrollbar,
                SetEnabled = e => scrollRect.horizontal = e,
                SetVisibility = v => scrollRect.horizontalScrollbarVisibility = v,
            };

        public ScrollbarDelegate VerticalScrollbarDelegate =>
            new ScrollbarDelegate()
            {
                View = verticalScrollbar,
                SetEnabled = e => scrollRect.vertical = e,
                SetVisibility = v => scrollRect.verticalScrollbarVisibility = v,
            };

        public struct ScrollbarDelegate
        {
            public Action<bool> SetEnabled;
            public Action<ScrollRect.ScrollbarVisibility> SetVisibility;
            public ScrollbarView View;
        }

        /// <summary>
        /// Registered once per component, so every scroll updates the cached position.
        /// </summary>
        private void Awake()
        {
            scrollRect.onValueChanged.AddListener(p => { CachedScrollPosition = p; });
        }
    }
}
