/*
 * Lays out a record item's action buttons: the first configs go into the main row and the rest
 * into a "more" panel opened by a button. A view is picked from the built-in ops by bindId, then
 * from unused custom views, then made from the prefab, and new prefab views join the custom pool
 * for later calls. Init may run again; it hides every pooled view and destroys the clones of the
 * last run first. A static field shared by all instances keeps at most one more panel open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Home
{
    public class GameRecordItemOps : MonoBehaviour
    {

        [SerializeField]
        private List<RecordItemOpView> internalOps;
        [SerializeField]
        private List<RecordItemOpView> customOps;
        [SerializeField]
        private RecordItemOpView opPrefab;
        [SerializeField]
        private Transform opsRoot;
        [SerializeField]
        private Transform moreOpsRoot;
        [SerializeField]
        private GameObject openMoreBtn;

        [SerializeField]
        [Tooltip("更多区域是否显示所有按钮，默认只显示多余的按钮")]
        private bool showAllOpsOnMore;
        [SerializeField]
        [Tooltip("是否显示按钮文本，默认显示")]
        private bool showBtnText = true;

        /// <summary>
        /// Copies of built-in ops made for the more panel when it shows all configs; they are
        /// destroyed on the next Init.
        /// </summary>
        private readonly List<RecordItemOpView> internalOpsClones = new List<RecordItemOpView>();
        /// <summary>
        /// Shared by every instance, so opening one item's more panel closes another's.
        /// </summary>
        private static GameObject s_showingMoreOpsRoot;

        private Action<object> onClickOp;

        public void Init(RecordItemOpConfig[] configs, Action<object> onClickOp, int outerCount = 2)
        {
            // The counter walks customOps from last to first and TakeCustom returns null once it
            // passes zero; the row and the more panel share it, so one call never hands the same
            // custom view to both.
            var index = customOps.Count - 1;
            this.onClickOp = onClickOp;
            RecordItemOpView TakeCustom() => index < 0 ? null : customOps[index--];
            RecordItemOpView FindOrTake(RecordItemOpConfig config)
            {
                var builtInOp = internalOps.FirstOrDefault(i => i.bindId == config.Id);
                if (builtInOp != null) return builtInOp;
                return TakeCustom();
            }

            foreach (var op in internalOps.Concat(customOps))
                op.gameObject.SetActive(false);
            foreach (var op in internalOpsClones)
                if (op != null) Destroy(op.gameObject);
            internalOpsClones.Clear();

            // With outerCount 2, three configs all go in the row with no more button, while four
            // put two in the row and the rest, or all four when showAllOpsOnMore is set, in the
            // more panel.
            var innerCount = configs.Length <= (outerCount + 1) ? configs.Length : outerCount;
            InitViews(configs[..innerCount], opsRoot, FindOrTake, showBtnText);

            var hasMore = configs.Length > innerCount;

            openMoreBtn.SetActive(hasMore);
            moreOpsRoot.gameObject.SetActive(false);

            if (!hasMore)
                return;

            if (showAllOpsOnMore)
            {
                // Built-in ops are cloned here because the originals are already placed in the
                // row. Custom configs take an unused custom view, or a new prefab view if none is left.
                InitViews(configs, moreOpsRoot, config =>
                {
                    var builtInOp = internalOps.FirstOrDefault(i => i.bindId == config.Id);
                    if (builtInOp != null)
                    {
                        var view = Instantiate(builtInOp);
                        internalOpsClones.Add(view);
                        return view;
                    }
                    return TakeCustom();
                });
            }
            else
            {
                // No showBtnText is passed for the more panel, so its buttons always show text.
                InitViews(configs[innerCount..], moreOpsRoot, FindOrTake);
            }
        }

        public void ToggleMoreOps()
        {
            if (s_showingMoreOpsRoot != null && s_showingMoreOpsRoot != moreOpsRoot.gameObject)
                s_showingMoreOpsRoot.SetActive(false);

            var isActive = moreOpsRoot.gameObject.activeSelf;
            moreOpsRoot.gameObject.SetActive(!isActive);
            s_showingMoreOpsRoot = isActive ? null : moreOpsRoot.gameObject;
        }

        private void InitViews(Span<RecordItemOpConfig> configs, Transform root,
            Func<RecordItemOpConfig, RecordItemOpView> finder, bool showBtnText = true,
            Action<RecordItemOpView> initor = null)
        {
            foreach (var config in configs)
            {
                var view = finder(config);
                if (view == null)
                {
                    // The new view is appended past the counter's start, so it is reused only on a
                    // later Init, which hides it first.
                    view = Instantiate(opPrefab);
                    customOps.Add(view);
                }

                // Passing false keeps the view's local layout under the new parent, and moving it
                // to the last sibling orders the views as the configs are ordered.
                view.transform.SetParent(root, false);
                view.transform.SetAsLastSibling();
                view.Show(config, onClickOp, showBtnText);
                initor?.Invoke(view);
            }
        }
    }
}
