/*
 * Syncs a scroll view in two passes. Sync applies scrollbar settings, the background and the
 * built-in mask, and marks the view for a post pass only if it is active. PostSync then binds the
 * ScrollRect's viewport and content, looking them up by ID among child views, and sets the scroll
 * position. The scroll position is either the cached one or one taken from the data.
 */
using System;
using System.Linq;
using clojure.lang;
using Nornerio.ClojureTool;
using Nornerio.ResourceManager;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Nornerio.UI.Unity.BasicViews
{
    public class ScrollViewSyncer : AUISyncer<ScrollView>
    {
        /// <summary>
        /// Keys of the horizontal and vertical entries inside the scrollbar map.
        /// </summary>
        private static readonly Keyword Horizon = Clj.Keyword("horizon");
        private static readonly Keyword Vertical = Clj.Keyword("vertical");

        public override string SupportType => "scroll-view";

        ImageSyncer _imageSyncer;

        public ScrollViewSyncer(ImageSyncer imageSyncer)
        {
            _imageSyncer = imageSyncer;
        }

        public override void Sync(object data, ScrollView ui)
        {
            var scrollbar = ClojureObjectConverter.Get(data, UIField.Scrollbar);
            SyncScrollbar(ClojureObjectConverter.Get(scrollbar, Horizon), ui.HorizontalScrollbarDelegate);
            SyncScrollbar(ClojureObjectConverter.Get(scrollbar, Vertical), ui.VerticalScrollbarDelegate);

            _imageSyncer.SyncInner(ClojureObjectConverter.Get(data, UIField.Background), ui.image, true);
            // The built-in viewport mask is on only when no ViewPort config is given; a custom
            // viewport turns it off.
            ui.viewPort.mask.enabled = ClojureObjectConverter.Get(data, UIField.ViewPort) == null;
            
            // An inactive view skips the whole PostSync pass.
            ui.needPostSync = ui.isActiveAndEnabled;
        }

        protected override void PostSync(object data, ScrollView ui)
        {
            if (!ui.needPostSync)
                return;
            ConnectViewport(ClojureObjectConverter.Get(data, UIField.ViewPort), ui);
            ConnectContent(data, ui);
            ui.needPostSync = false;
        }

        /// <summary>
        /// With an ID, the first child MaskView whose ID is Clj.Equiv to it becomes the viewport,
        /// or null if none matches; without an ID, the built-in viewport is used. The assignment
        /// happens only on a change.
        /// </summary>
        private void ConnectViewport(object data, ScrollView ui)
        {
            var targetId = ClojureObjectConverter.Get(data, UIField.ID);
            var target = targetId != null
                ? ui.GetComponentsInChildren<MaskView>().FirstOrDefault(v => Clj.Equiv(targetId, v.ID))?.transform
                : ui.viewPort.transform;
            if (ui.scrollRect.viewport != target)
                ui.scrollRect.viewport = target as RectTransform;
        }

        /// <summary>
        /// With an ID, the first APrefabView under the viewport with that ID becomes content; the
        /// search also covers the viewport's own object. Without an ID, the viewport's first child
        /// is taken, so it needs at least one child.
        /// </summary>
        private void ConnectContent(object data, ScrollView ui)
        {
            var targetId = ClojureObjectConverter.Get(ClojureObjectConverter.Get(data, UIField.Content), UIField.ID);
            var target = (targetId != null 
                    ? ui.scrollRect.viewport.GetComponentsInChildren<APrefabView>().FirstOrDefault(v => Clj.Equiv(targetId, v.ID))?.transform
                    : ui.scrollRect.viewport.transform.GetChild(0)) as RectTransform;
            // HoldPrevPos defaults to true, restoring the cached position; when false,
            // ScrollPosition is used, or (0,1) if absent.
            var scrollPosition = ClojureObjectConverter.CastBool(ClojureObjectConverter.Get(data, UIField.HoldPrevPos), true)
                ? ui.CachedScrollPosition
                : DataConverter.CastVector2(ClojureObjectConverter.Get(data, UIField.ScrollPosition), Vector2.up);
            if (ui.scrollRect.content != target)
                ui.scrollRect.content = target;
            if (target != null)
            {
                // The layout is rebuilt first, so a ContentSizeFitter has sized the content before
                // the normalized position is applied.
                if (target.gameObject.activeInHierarchy && target.TryGetComponent<ContentSizeFitter>(out var _))
                    LayoutRebuilder.ForceRebuildLayoutImmediate(target);
                ui.scrollRect.normalizedPosition = scrollPosition;
            }
        }

        /// <summary>
        /// Null data leaves that axis untouched. Enable defaults to false. Visibility maps
        /// by-status to Permanent and by-content to AutoHideAndExpandViewport, and anything else,
        /// absent included, to AutoHide, matching on the keyword's name only. A disabled bar skips
        /// its images and layout.
        /// </summary>
        private void SyncScrollbar(object data, ScrollView.ScrollbarDelegate bar)
        {
            if (data == null)
                return;

            var enable = ClojureObjectConverter.CastBool(ClojureObjectConverter.Get(data, UIField.Enable), false);
            bar.SetEnabled(enable);
            var visibility = ClojureObjectConverter.Get(data, UIField.Visibility);
            bar.SetVisibility(
                (visibility != null ? ClojureObjectConverter.CastKeyword(visibility).Name : null) switch
                {
                    "by-status" => ScrollRect.ScrollbarVisibility.Permanent,
                    "by-content" => ScrollRect.ScrollbarVisibility.AutoHideAndExpandViewport,
                    _ => ScrollRect.ScrollbarVisibility.AutoHide
                });

            if (!enable) return;

            // The bar background defaults to no raycasts, while the handle defaults to catching
            // them.
            _imageSyncer.SyncInner(ClojureObjectConverter.Get(data, UIField.Background), bar.View.image, false);
            _imageSyncer.SyncInner(ClojureObjectConverter.Get(data, UIField.Handle), bar.View.handle, true);
            if (bar.View.transform is RectTransform rect)
                Nornerio.UI.Unity.Components.TransformComponents.UpdateRectTransform(rect, data, false);
        }
    }
}
