/*
 * Draws a two-level item showcase from a ShowcaseModel. UpdateView opens or closes the panel with
 * an animation, works out which main tab, sub tab and item page to show from the selected page,
 * and hands that page's items to UpdateShowcasesViews. That method wraps each item in a Lazy,
 * which instantiates and fills a cell only when its Value is first read. The tab groups are then
 * filled, the grid content is resized to its row count, the scroll mask is told how many rows fit,
 * and edge snapping is set up one frame later. _showcaseViews is shared by all of these steps and
 * is cleared on each refresh or hide.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using Components.UI.Showcase;
using Prop.SeedShowcase;
using UI.Extensions;
using UnityEngine;
using UnityEngine.UI;
using ViewComponents.Runtime.Script.Ext;
using ViewComponents.Runtime.Script.Prop.ScrollEdgeSnap;

namespace Components.Prop.View
{
    public class ShowcaseView : MonoBehaviour
    {
        [SerializeField] private TabGroupView mainTabGroupView;
        [SerializeField] private TabGroupView subTabGroupView;
        [SerializeField] private ShowcaseSingleView showcaseView;
        [SerializeField] private Transform showcaseViewParent;

        [SerializeField] private RectTransform bgRectTransform;
        [SerializeField] private ShowcaseScrollRectMask showcaseScrollRectMask;
        [SerializeField, Tooltip("单行和双行标题时展示区可显示的行数")]
        private float[] _showcaseVolumnLines = {3f, 2.7f};
        [SerializeField] ScrollEdgeSnap _edgeSnap;
        [SerializeField] private Text textTitle;
        [SerializeField] private Animator animator;

        [SerializeField] private Button restorePurchaseBtn;

        [SerializeField] private GridLayoutGroup contentLayoutGroup;

        /// <summary>
        /// The cells are created on demand, and ClearViews destroys only the ones that were
        /// actually created.
        /// </summary>
        private readonly List<Lazy<ShowcaseSingleView>> _showcaseViews = new List<Lazy<ShowcaseSingleView>>();
        private Action OnClickCloseView;
        /// <summary>
        /// Trigger hashes are computed once and reused by SetViewVisibleAnimation.
        /// </summary>
        private static readonly int Open = Animator.StringToHash("open");
        private static readonly int Close = Animator.StringToHash("close");

        public Task UpdateView<T>(ShowcaseModel<T> model, Func<ShowcaseSingleView, T, Task> updateSingleView)
            where T : class
        {
            // The animation plays only when visibility changes, unless the model forces the open
            // animation to replay.
            if (gameObject.activeSelf != model.Show || model.ForcePlayOpenAnimation)
            {
                gameObject.SetActive(model.Show);
                SetViewVisibleAnimation(model.Show);
            }

            // A hidden panel destroys all its cells and skips the rest of the update.
            if (!model.Show)
            {
                ClearViews(_showcaseViews);
                return Task.CompletedTask;
            }

            // A null CustomTitle keeps whatever title is already shown.
            textTitle.text = model.CustomTitle ?? textTitle.text;
            OnClickCloseView = model.OnClickCloseView;

            // 初始化 恢复购买按钮
            restorePurchaseBtn.onClick.RemoveAllListeners();
            // The listener reads the model's callback when clicked, and the next line hides the
            // button whenever that callback is null.
            restorePurchaseBtn.onClick.AddListener(() => model.OnClickRestorePurchase());
            restorePurchaseBtn.gameObject.SetActive(model.OnClickRestorePurchase != null);

            // 初始化分类节点
            // ★ store根节点，里面包含了所有的主标签和道具 ★
            var rootPage = model.RootItemPage;
            // With no selection the root is used, which the branch below turns into the first main
            // tab.
            var selectedPage = model.SelectedPage ?? rootPage;
            ShowcasePage<T> mainTabPage, subTabPage, showcasePageForView;
            // The selection is turned into tabs by depth: root, main tab (child of root) or sub
            // tab (grandchild of root). A selected main tab falls through to its first sub tab
            // when it has any.
            if (selectedPage.Parent == null)
            //  ★ 选中的是根节点
            {
                // A root without children shows its own items as a single main tab and hides the
                // sub tab row.
                if (selectedPage.Children.Count == 0)
                {
                    mainTabPage = rootPage;
                    subTabPage = null;
                    showcasePageForView = rootPage;
                }
                else
                {
                    //根节点第一个主标签
                    selectedPage = rootPage.Children[0];
                    mainTabPage = selectedPage;
                    //选择的单个主标签的子标签
                    if (mainTabPage.Children.Count > 0)
                    {
                        subTabPage = mainTabPage.Children[0];
                        showcasePageForView = subTabPage;
                    }
                    else
                    {
                        subTabPage = null;
                        showcasePageForView = mainTabPage;
                    }
                }
            }
            else if (selectedPage.Parent == rootPage)
            {
                mainTabPage = selectedPage;
                if (mainTabPage.Children.Count > 0)
                {
                    subTabPage = mainTabPage.Children[0];
                    showcasePageForView = subTabPage;
                }
                else
                {
                    subTabPage = null;
                    showcasePageForView = mainTabPage;
                }
            }
            else if (selectedPage.Parent.Parent == rootPage)
            {
                mainTabPage = selectedPage.Parent;
                subTabPage = selectedPage;
                showcasePageForView = selectedPage;
            }
            else
            {
                throw new Exception("不支持两层以上的节点");
            }

            // ★ 根据选择创建和生成store的Item对象 获取Item的数据
            UpdateShowcasesViews(showcasePageForView.Items, updateSingleView);

            //★ 创建主标签（1种）
            mainTabGroupView.ShowGroup(mainTabPage.Parent?.Children ?? new List<ShowcasePage<T>>() {mainTabPage},
                mainTabPage,
                model.OnSwitchPage,
                page => page.PageName);

            var showSubTabs = subTabPage != null;
            if (showSubTabs)
            {
                //★ 创建副标签（可有多种）
                subTabGroupView.gameObject.SetActive(true);
                subTabGroupView.ShowGroup(subTabPage.Parent.Children,
                    subTabPage,
                    model.OnSwitchPage,
                    page => page.PageName);
            }
            else
            {
                subTabGroupView.gameObject.SetActive(false);
            }

            RefreshLayout();

            // 商品展示区域ScrollRect可视区域，挡住超出显示区域的格子，防止格子在ScrollRect停止滚动时候出现的露头情况
            showcaseScrollRectMask.UpdateChildrenInfo(_showcaseViews,
                !showSubTabs ? _showcaseVolumnLines[0] : _showcaseVolumnLines[1], true);
            
            // Snapping waits a frame so the layout changes above are applied first.
            StartCoroutine(DelaySetupScrollSnap());
            return Task.CompletedTask;
        }

        private IEnumerator DelaySetupScrollSnap()
        {
            yield return null; // 等外观
            _edgeSnap.Setup(false);
        }

        /// <summary>
        /// Calls the close callback from the last shown model, if there is one.
        /// </summary>
        public void CloseView()
        {
            OnClickCloseView?.Invoke();
        }

        private void SetViewVisibleAnimation(bool visible)
        {
            animator.SetTrigger(visible ? Open : Close);
        }

        private void RefreshLayout()
        {
            // The height is rows times cell height, plus spacing between rows, plus top and bottom
            // padding. For example, 9 cells in 3 columns gives ceil(8.9 / 3) = 3 rows, and 10
            // cells gives ceil(9.9 / 3) = 4 rows.
            var count = _showcaseViews.Count;
            if (contentLayoutGroup.transform is RectTransform cnRt)
            {
                var col = contentLayoutGroup.constraintCount;
                var totalRow = Mathf.CeilToInt((count - 0.1f) / col); //  row的数量
                //row*peferedHeight每行商品高度, spacingY * (row - 1)两格间隔高度, padding top top垂直边距
                var centerY =  totalRow * contentLayoutGroup.cellSize.y + contentLayoutGroup.spacing.y * (totalRow - 1) +  contentLayoutGroup.padding.vertical;
                cnRt.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, centerY);
            }
            // The background is rebuilt now so it takes the new content height in this frame.
            LayoutRebuilder.ForceRebuildLayoutImmediate(bgRectTransform);
        }

        /// <summary>
        /// Null items leave the current cells in place. Otherwise the old cells are cleared, and
        /// each item gets a factory that instantiates the cell under showcaseViewParent and fills
        /// it through updateSingleView.
        /// </summary>
        private void UpdateShowcasesViews<T>(IEnumerable<T> items, Func<ShowcaseSingleView, T, Task> updateSingleView)
        {
            // 根据商店的道具数量创建商品对象
            if (items == null) return;
            ClearViews(_showcaseViews);
            
            // ShowcaseSingleView 主调用者
            foreach (var item in items)
            {
                _showcaseViews.Add(new Lazy<ShowcaseSingleView>(() =>
                {
                    var page = Instantiate(showcaseView, showcaseViewParent);
                    updateSingleView(page, item);// 使用委托data 更新上面的调用者（通过onStore 获取）
                    return page;
                }));
            }
        }

        private void ClearViews(List<Lazy<ShowcaseSingleView>> view)
        {
            foreach (var package in view)
            {
                // Reading Value on an entry that was never created would instantiate it, so only
                // created entries are destroyed.
                if (package != null && package.IsValueCreated && package.Value != null)
                    package.Value.gameObject.SafeDestroy();
            }

            view.Clear();
        }
    }
}
