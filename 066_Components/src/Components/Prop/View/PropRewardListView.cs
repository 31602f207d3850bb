/*
 * Shows the model's items as a horizontal, paged row of showcase views, with `currentIdx` holding
 * the first visible index. `UpdateModel` accepts only models whose `EffectMode` matches
 * `supportMode`. It builds views through `itemList.Update` with `UpdateView` and `CreateView`,
 * starts a once-per-second expiry-text timer, then calls `Refresh`. `Refresh` clamps `currentIdx`,
 * syncs the scroll position and arrow buttons, and toggles which views show their prop. Scroll
 * movement, drag end and the arrow buttons all change `currentIdx` and then call `Refresh`.
 */
using System;
using System.Linq;
using UnityEngine;
using Components;
using Components.Attributes;
using Components.UI;
using Nornerio.CoreData.Prop;
using Components.Prop.Extension;
using DG.Tweening;
using UniRx;
using UnityEngine.UI;

namespace Components.Prop.View
{
    public class PropRewardListView : ModelingViewInTime<PropRewardListModel>
    {
        private const int INITIAL_IDX        = 0;

        public PropEffectMode supportMode;

        // 显示相关
        public PropAndRewardObjectConfig apprConfig;
        public Prop3DShowcaseItem rewardItemPrefab;
        public int itemShowCount             = 3;
        public ScrollRect rewardView;
        [AllowNone]
        public UIEndDragCapture dragHandler;
        public FlagView vLastBtn;
        public FlagView vNextBtn;
        public GridLayoutGroup gridLayout;
        public bool centerItems;
        public bool useEmptySlot;

        [AllowNone] public GameObject selectedFXGO;

        protected ListView<Prop3DShowcaseItem> itemList = new ListView<Prop3DShowcaseItem>();

        // 数据相关
        protected PropRewardListModel model;
        /// <summary>
        /// Counts only real data items; `RefreshCount` may add empty padding slots on top of this.
        /// </summary>
        protected int itemCount => model == null ? 0 : model.datas.SafeLength();
        private int RefreshCount
        {
            get
            {
                if (model == null)
                {
                    return 0;
                }

                var count = itemCount;
                if (useEmptySlot)
                {
                    // With `useEmptySlot`, the count is padded up to a multiple of
                    // `itemShowCount`, with at least one full page. With 3 per page: 7 items give
                    // rest 1 and 2 empties, so 9 slots; 6 items give 6; 0 items give 3 empty
                    // slots.
                    int countRemain = itemCount / itemShowCount;
                    int countRest   = itemCount % itemShowCount;
                    int deltaEmpty  = countRemain > 0 && countRest == 0 ? 0 : itemShowCount - countRest;
                    count += deltaEmpty;
                }
                return count;
            }
        }
        /// <summary>
        /// The number of index steps the row can scroll. It is negative when there is less than a
        /// page, and `ClampCurrentIdx` and `Refresh` both cope with that.
        /// </summary>
        protected int moveCount => RefreshCount - itemShowCount;
        protected int currentIdx;

        private IDisposable refreshTask;

        private void Awake()
        {
            // The prefab is a hidden template inside the layout; only its clones are shown.
            rewardItemPrefab.gameObject.SetActive(false);
            rewardView.onValueChanged.AddListener(OnScrollMoved);
            if (dragHandler != null)
            {
                dragHandler.m_EndDragEvent.AddListener(OnScrollDragEnd);
            }

            // The arrows jump a full page; `Refresh` clamps any overshoot.
            vLastBtn.SetSingleListener(() => GotoIdxByOffset(-itemShowCount));
            vNextBtn.SetSingleListener(() => GotoIdxByOffset(+itemShowCount));
        }

        protected override void UpdateModel(PropRewardListModel model, ref float timeTaken)
        {
            // 不在本模式中的时候直接返回
            if (supportMode != model.EffectMode)
            {
                // Returns before storing, so a model for another mode leaves the current model and
                // view untouched.
                return;
            }

            // 数据赋值
            this.model = model;

            // 重置
            if (!model.usePreIdx)
            {
                // With `usePreIdx` set, the scroll position from the previous model is kept.
                currentIdx = INITIAL_IDX;
            }

            // 刷新道具列表
            itemList.Update(UpdateView, RefreshCount, CreateView);

            // 刷新过期时间
            StartRefreshExpireDesc();

            // Views are reused across updates, so leftover selection highlights are cleared here.
            if (selectedFXGO != null)
            {
                selectedFXGO.SetActive(false);
            }

            foreach (var view in itemList.list)
            {
                if (view.selectedFXGO != null)
                {
                    view.selectedFXGO.SetActive(false);
                }
            }

            // 刷新显示
            Refresh();
        }

        protected Prop3DShowcaseItem CreateView()
        {
            // Clones go under the template's parent so they join the same grid layout.
            return Instantiate(rewardItemPrefab, rewardItemPrefab.transform.parent, false);
        }

        /// <summary>
        /// There is one shared effect object. It is reparented onto the clicked view, and switching
        /// it off then on restarts it there.
        /// </summary>
        protected void PlaySelectedEff(Prop3DShowcaseItem view)
        {
            if (selectedFXGO != null)
            {
                selectedFXGO.SetActive(false);
                selectedFXGO.transform.SetParent(view.transform, false);
                selectedFXGO.SetActive(true);
            }
        }

        protected void UpdateView(Prop3DShowcaseItem view, int idx)
        {
            view.Reset();
            // Indices at or beyond `itemCount` are padding slots and stay reset and empty.
            if (idx >= itemCount)
            {
                return;
            }

            var item = model.datas[idx];
            view.vName.Show(true);
            view.propRoot.gameObject.SetActive(true);

            // The handler captures this view and item. It clears the per-view highlight on every
            // view, then turns on only the clicked one's.
            view.SetClick(() => { 
                PlaySelectedEff(view);
                model.clickItemCall?.Invoke(item);
                foreach (var v in itemList.list)
                {
                    if (v.selectedFXGO != null)
                    {
                        v.selectedFXGO.SetActive(false);
                    }
                }

                if (view.selectedFXGO != null)
                {
                    view.selectedFXGO.SetActive(true);
                }
            });

            FlagView vPropRewardValidDuration = view.vPropRewardValidDuration;

            if (item is PropItem)
            {
                var customItem = item as PropItem;
                view.vName.Show(customItem.prop.name);
                view.ShowPropQuantity(customItem.count);

                view.prop = apprConfig.CreateProp(customItem.prop, view.propRoot);

                // True when `idx` falls inside the current page. For example, with `currentIdx` 3
                // and 3 per page, indices 3 to 5 qualify.
                bool isActive = currentIdx <= idx && idx < currentIdx + itemShowCount;
                // 当道具是新发放的时候，显示“新”的字样在图标右上角
                view.UpdateBrandNewEffectVisible(isActive && customItem.isBrandNewProp);

                view.UpdateUseFailedEffectVisible(isActive && customItem.isUseFailedProp);

                // The lock shows when the prop cannot be used now; the second argument tells
                // whether the prop has a limit.
                var show = !PropUseCtrler.IsValidToUse(customItem.prop);
                view.ShowLock(show, customItem.prop.limit != null);
            }
            else if (item is RewardItem)
            {
                // 展示奖励信息：图标以及奖励名称。
                var customItem = item as RewardItem;
                view.vName.Show(customItem.reward.GetName());
                if (vPropRewardValidDuration)
                {
                    UpdateExpireDescription(vPropRewardValidDuration, customItem.reward);
                }
                if (view.vWeight)
                {
                    // The weight is shown only when it lies strictly between 0 and 1, as a
                    // whole-number percentage, so 0.25 shows 25%.
                    view.vWeight
                        .Show(customItem.weight > 0 && customItem.weight < 1)
                        .Show($"概率: {customItem.weight:P0}");
                }
                view.prop = apprConfig.CreateReward(customItem.reward, view.propRoot);
            }
            else if (item is SelectableRewardItem)
            {
                // 对于可选奖励，因为还没有确定到底用户选了哪个，因此只能展示以及选奖依据：
            	var customItem = item as SelectableRewardItem;
            	// The first reward of the option supplies the displayed name in both branches.
            	view.vName.Show(customItem.option.rewards[0].GetName());
                if (customItem.option.rewards.Length == 1)
                {
                    // 如果本次加入的为单个奖励，直接展示对应图标以及名字。
                    if (vPropRewardValidDuration)
                    {
                        UpdateExpireDescription(vPropRewardValidDuration, customItem.option.rewards[0]);
                    }
                    view.prop = apprConfig.CreateReward(customItem.option.rewards[0], view.propRoot);
                }
                else
                {
                    // 如果是多个奖励，则使用对应的组合图。
                    view.UpdateMulProp(customItem.option.rewards.Select(x => new RewardItem() { reward = x, weight = 1 }));
                }
            }
        }

        private void StartRefreshExpireDesc()
        {
            // Disposing the old subscription first keeps a single timer running per view.
            refreshTask?.Dispose();
            // `Timer(1s).Repeat()` fires every second and re-walks every view; only reward entries
            // get their text updated.
            refreshTask = Observable.Timer(TimeSpan.FromSeconds(1)).Repeat().Subscribe(_ =>
            {
                itemList.Update((view, idx) =>
                {
                    // Padding slots past the data are skipped.
                    if (idx >= model.datas.Length)
                    {
                        return;
                    }

                    var item = model.datas[idx];
                    if (!(item is RewardItem) && !(item is SelectableRewardItem))
                    {
                        return;
                    }

                    FlagView vPropRewardValidDuration = view.vPropRewardValidDuration;
                    // One reward view without an active duration label stops the whole timer, not
                    // just this view.
                    if (vPropRewardValidDuration == null || !vPropRewardValidDuration.isActiveAndEnabled)
                    {
                        // 没人用
                        refreshTask?.Dispose();
                        return;
                    }

                    var customRewardItem = item as RewardItem;
                    if (customRewardItem != null)
                    {
                        UpdateExpireDescription(vPropRewardValidDuration, customRewardItem.reward);
                    }
                    else
                    {
                        var customSelectableRewardItem = item as SelectableRewardItem;
                        UpdateExpireDescription(vPropRewardValidDuration, customSelectableRewardItem.option.rewards[0]);
                    }
                }, RefreshCount, CreateView);
            });
        }

        private void UpdateExpireDescription(FlagView view, PropertyReward reward)
        {
            view.Show(true).Show(reward.GetPropRewardValidPeriodDesc());
        }

        protected virtual void OnScrollMoved(Vector2 pos)
        {
            // Maps the normalized x position to a page start by rounding. For example, with
            // `moveCount` 4 and x 0.6, 2.4 rounds to 2.
            var idx = (int) Math.Round(rewardView.normalizedPosition.x * moveCount);
            currentIdx = idx;
            Refresh();
        }

        protected virtual void OnScrollDragEnd()
        {
            // A zero offset snaps the scroll back onto the nearest whole index through `Refresh`.
            GotoIdxByOffset(0);
        }

        public void Refresh()
        {
            // With nothing to show, the timer is stopped and the whole list is hidden.
            if (model == null || !model.isShow || model.datas.SafeLength() == 0)
            {// 没有数据，则直接返回。
                refreshTask?.Dispose();
                gameObject.SetActive(false);
                return;
            }
            
            gameObject.SetActive(true);
            
            // 维护currentIdx到合法值
            ClampCurrentIdx();

            // 设置当前显示位置
            if (moveCount != 0)
            {
            	// For example, `currentIdx` 2 with `moveCount` 4 gives 0.5.
            	float pct = (float) currentIdx / moveCount;
            	rewardView.normalizedPosition = rewardView.normalizedPosition.WithNewX(pct); 
            }
            else
            {
                // There is no scroll range, so the row is pinned to the left.
                rewardView.normalizedPosition = rewardView.normalizedPosition.WithNewX(0);
            }

            // 设置左右按钮
            int lIdx = currentIdx - 1;
            int rIdx = currentIdx + 1;
            // The left arrow appears when `currentIdx` > 0, and the right arrow when `currentIdx`
            // < `moveCount`.
            vLastBtn.Show(lIdx >= 0);
            vNextBtn.Show(rIdx <= moveCount);

            // 刷新列表可见性
            for (int i = 0; i < itemCount; i++)
            {
                // Only real items are toggled; padding slots have no prop to show.
                bool show = currentIdx <= i && i <= currentIdx + itemShowCount - 1;
                itemList.list[i].SwitchPropGO(show);
            }
            
            // A short row is centered only when `centerItems` is set; otherwise any earlier
            // padding is reset.
            if (itemCount < itemShowCount && centerItems)
            {
            	Center(itemCount);
            }
            else
            {
                gridLayout.padding.left = 0;
            }
            
            // 强制触发 奖励半排大小刷新
            this.gameObject.SetActive(false);
            this.gameObject.SetActive(true);
        }

        /// <summary>
        /// Sets the left padding to half the unused page width. For example, 3 per page, 1 item,
        /// cell 100 and spacing 20 give (2 × 120) / 2 = 120.
        /// </summary>
        private void Center(int itemCount)
        {
        	float singleWidth = gridLayout.cellSize.x;
        	float spacingWidth = gridLayout.spacing.x;
        	
        	float delta = (itemShowCount - itemCount) * (singleWidth + spacingWidth) / 2;
        	gridLayout.padding.left = (int)delta;
        }

        /// <summary>
        /// No clamping happens here; `Refresh` calls `ClampCurrentIdx`.
        /// </summary>
        private void GotoIdxByOffset(int offset)
        {
            currentIdx += offset;
            Refresh();
        }

        /// <summary>
        /// Keeps `currentIdx` within [0, max(0, `moveCount`)], so the arrows and scroll rounding
        /// may overshoot freely.
        /// </summary>
        private void ClampCurrentIdx()
        {
            int leftMaxIdx  = INITIAL_IDX;
            // The right limit is the last window start, never below the left limit. For example,
            // 7 items with 3 per page gives 4, or 6 with useEmptySlot (padded to 9); 6 items gives 3.
            int rightMaxIdx = Math.Max(leftMaxIdx, moveCount);
            if (currentIdx < leftMaxIdx)
            {
                currentIdx = leftMaxIdx;
            }

            if (currentIdx > rightMaxIdx)
            {
                currentIdx = rightMaxIdx;
            }
        }
    }
}
