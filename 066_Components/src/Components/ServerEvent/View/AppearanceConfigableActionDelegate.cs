/*
 * Lays out event action buttons on a fixed set of seat transforms and parks the rest under a stash
 * transform, paging through them when there are more buttons than seats. InitView builds one
 * button per model entry and hands them to LayoutHelper, then forces a first placement without
 * animation. LayoutHelper keeps the seat bindings, while ShowIndexHelper owns the visible window
 * (ShowFrom, ShowCount). Paging is either manual through the prev/next buttons or automatic on a
 * timer that turns back at each end. DestroyView stops the timer and destroys the buttons.
 */
using System;
using System.Linq;
using Cheers;
using DG.Tweening;
using UniRx;
using UnityEngine;
using UnityEngine.Events;
namespace Components.ServerEvent.View
{
    public class AppearanceConfigableActionDelegate : MonoBehaviour,IDirectEventViewDelegate
    {
        /// <summary>
        /// Seats. An item is placed by copying a seat's local position and scale, so the seat count
        /// is how many buttons show at once.
        /// </summary>
        [SerializeField] private Transform[] itemRoots;
        [SerializeField] private Transform stashRoot;
        [SerializeField] private Transform itemParent;
        [SerializeField] private ButtonWithPropAppearance btnPrefab;
        [SerializeField] private Components.UI.FlagView btnClose;
        [SerializeField] private SwitchMode btnSwitchMode;
        [Header("手动切换配置")]
        [SerializeField] private Components.UI.FlagView btnPrev;
        [SerializeField] private Components.UI.FlagView btnNext;
        [SerializeField] private float btnSwitchAnimSec = 1;
        [Header("自动切换配置")]
        [SerializeField] private float autoSwitchDuration = 1;
        /// <summary>
        /// Button transforms in model.Buttons order; ShowIndexHelper indices point into this array.
        /// </summary>
        private Transform[] btns;
        private LayoutHelper _layoutHelper;
        private IDisposable _btnAutoSwitcher;
        public void InitView(DirectEventViewModel model, Action onClose)
        {
            btnClose.Show(model.Closeable)
                .SetSingleListener(onClose.Invoke)
            ;
            // A null or empty button list sets up no buttons, layout or paging.
            if(model.Buttons is {Length:not 0})
            {
                btns =model.Buttons.Select(b=>CreateButton(b,onClose)).ToArray();
                // The override only runs when there are fewer buttons than seats: one button goes
                // to seat 1, two buttons go to seats 0 and 2.
                _layoutHelper = new LayoutHelper(){AnimSec = btnSwitchAnimSec}
                    .Init(itemRoots, stashRoot, btns,c => 
                        new int[][] {new [] { 1 }, new [] { 0, 2 } }[c-1]
                    ); 
                // Forced, because ShowFrom 0 already matches the first binding; the first
                // placement then snaps with no animation.
                _layoutHelper.Refresh(true);
                var exceedSeats = itemRoots.Length < btns.Length;
                var f = exceedSeats && btnSwitchMode == SwitchMode.Manual;
                btnNext.Show(f).SetSingleListener(GoNext);
                btnPrev.Show(f).SetSingleListener(GoPrev);
                if(exceedSeats && btnSwitchMode == SwitchMode.Auto)
                {
                    // The direction flips whenever a step cannot move. With 5 buttons and 3 seats,
                    // ShowFrom runs 0,1,2, stalls once, runs 1,0, stalls, and repeats.
                    _btnAutoSwitcher = Observable.Interval(TimeSpan.FromSeconds(autoSwitchDuration)).Subscribe((_) =>
                    {
                        if(!_layoutHelper.GoStep())
                        {
                            _layoutHelper.IndexHelper.Step *= -1;
                        }
                    });
                }
            }
        }
        public void DestroyView()
        {
            _btnAutoSwitcher?.Dispose();
            btns?.ForEach(b =>
            {
                Destroy(b.gameObject);
            });
            btns = null;
        }
        Transform CreateButton(DirectEventViewModel.ButtonModel model,Action onClose)
        {
            var btn = Instantiate(btnPrefab, itemParent);
            btn.UpdateView(model.Title,()=>
            {
                model.OnClick?.Invoke();
                if(model.AutoCloseEventWhenClick)
                {
                    onClose();
                }
            },model.Appearance);
            // LayoutHelper.Init stashes every button right after, which deactivates it until
            // Refresh seats it.
            btn.gameObject.SetActive(true);
            return btn.transform;
        }
        [ClickMe]
        private void GoNext()
        {
            _layoutHelper.GoNext();
        }
        [ClickMe]
        private void GoPrev()
        {
            _layoutHelper.GoPrev();
        }
        private enum SwitchMode
        {
            Auto,
            Manual
        }
        /// <summary>
        /// Visible window over TotalCount items; ShowFrom stays within 0..TotalCount-ShowCount.
        /// </summary>
        class ShowIndexHelper
        {
            public int ShowCount;
            public int TotalCount;
            public int ShowFrom;
            public int Step = 1;
            public ShowIndexHelper Init(int totalCount,int showCouunt)
            {
                // With 2 items and 3 seats, ShowCount is 2 and the window cannot move.
                ShowCount = Mathf.Min(showCouunt, totalCount);
                TotalCount = totalCount;
                ShowFrom = 0;
                return this;
            }

            public void GoNext()
            {
                GoSteps(1);
            }
            public void GoPrev()
            {
                GoSteps(-1);
            }
            public bool GoSteps(int step = 1)
            {
                var prev = ShowFrom;
                // Clamped, not wrapped: with 5 items and 3 shown, 2 plus 1 stays 2. Returns
                // whether the start index changed.
                ShowFrom = Mathf.Clamp(ShowFrom + step,0, TotalCount - ShowCount);
                return prev != ShowFrom;
            }
            public bool GoStep()
            {
                return GoSteps(Step);
            }
        }
        class LayoutHelper
        {
            public Transform stashRoot;
            public Transform[] roots;
            public Transform[] items;
            public ShowIndexHelper IndexHelper;
            public bool Anim = true;
            public float AnimSec = 1;
            /// <summary>
            /// Per seat in use, the seat transform and the index of the item on it.
            /// </summary>
            private (Transform t, int i)[] rootBinds;
            public LayoutHelper Init(Transform[] itemRoots,Transform stashRoot,Transform[] items, Func<int, int[]> overrideBindsWhenLessThanSeats)
            {
                roots = itemRoots;
                this.items = items;
                this.stashRoot = stashRoot;
                items.ForEach(i =>MoveToStash(i,false));
                IndexHelper = new ShowIndexHelper().Init(items.Length, itemRoots.Length);
                // 当候选按钮数量小于座位数的时候，比较可能它是特殊布局，需要特殊处理下
                if(items.Length < itemRoots.Length && overrideBindsWhenLessThanSeats != null)
                {
                    // binds[i] is the seat index for item i.
                    var binds = overrideBindsWhenLessThanSeats(items.Length);
                    rootBinds = Enumerable.Range(0, items.Length)
                        .Select(i => (itemRoots[binds[i]], i))
                        .ToArray()
                    ;
                }
                else
                {
                  rootBinds = Enumerable.Range(0, Mathf.Min(itemRoots.Length, items.Length))
                      .Select(i => (itemRoots[i], i))
                      .ToArray()
                    ;
                }
                return this;
            }
            public void Refresh(bool force = false)
            {
                // If seat 0 already holds the window's first item, the window hasn't moved.
                if(rootBinds[0].i == IndexHelper.ShowFrom && !force)
                {
                    return;
                }
                var anim = Anim && !force;
                var dest = Enumerable.Range(IndexHelper.ShowFrom, IndexHelper.ShowCount).ToArray();
                // Moving from ShowFrom 0 to 1 with 3 seats stashes item 0, and items 1..3 take
                // seats 0..2.
                rootBinds.Where(b => !dest.Contains(b.i)).ForEach(b =>
                {
                    MoveToStash(items[b.i], anim);
                });
                for (var i=0;i<IndexHelper.ShowCount;i++)
                {
                    // Items coming from the stash are inactive.
                    items[dest[i]].gameObject.SetActive(true);
                    Move(items[dest[i]], rootBinds[i].t, anim,null);
                    rootBinds[i].i = dest[i];
                }
            }

            void MoveToStash(Transform target,bool anim)
            {
                Move(target, stashRoot, anim, t => t.gameObject.SetActive(false));
            }
            void Move(Transform target,Transform dest,bool anim,Action<Transform> callback)
            {
                // Killing running tweens keeps a pending stash move from later deactivating an
                // item just brought back to a seat; SetTarget below makes sequences killable this
                // way.
                target.DOKill();
                if(anim)
                {
                    DOTween.Sequence().Append(target.DOLocalMove(dest.localPosition, AnimSec))
                        .Join(target.DOScale(dest.localScale, AnimSec))
                        .AppendCallback(()=>callback?.Invoke(target))
                        .SetTarget(target)
                    ;
                }
                else
                {
                    target.localPosition = dest.localPosition;
                    target.localScale = dest.localScale;
                    callback?.Invoke(target);
                }
            }
            public void GoNext()
            {
                IndexHelper.GoNext();
                Refresh();
            }

            public void GoPrev()
            {
                IndexHelper.GoPrev();
                Refresh();
            }

            public bool GoStep()
            {
                var r =IndexHelper.GoStep();
                Refresh();
                return r;
            }

            public bool GoSteps(int step)
            {
                var r = IndexHelper.GoSteps(step);
                Refresh();
                return r;
            }
        }
    }

}
