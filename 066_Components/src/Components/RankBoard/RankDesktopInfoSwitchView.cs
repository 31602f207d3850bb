/*
 * Drives a rank-board desktop panel. Show stores a view model and routes the previous and next
 * buttons, drag gestures, and single and double taps to that model's callbacks. It then paints the
 * page tabs, schedules a refresh for when the event's show time ends, and starts a timer that
 * marks the current rank as read. Every handler reads _model, so Show must run before any input
 * arrives. The static readRankIds set is shared by all instances and stops tabs pulsing when the
 * rank on their side has already been read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Components.Attributes;
using Components.EditorExtension;
using Components.ServerEvent.View;
using Components.Topic;
using Components.UI;
using Components.Utils;
using DG.Tweening;
using ViewComponents.Async;
using UnityEngine;
using UnityEngine.UI;
using CancellationToken = System.Threading.CancellationToken;
using Button = UnityEngine.UI.Button;
using Components.Audio;
using Components.DataCenter;
using ActionTopic = Components.Topic.ActionTopic;
namespace Components.RankBoard {
    
    public class RankDesktopInfoSwitchView : MonoBehaviour {
        static string TAG = "#RankDesktopInfoDragView#";
        static readonly WaitForSeconds WaitOneSecond = new WaitForSeconds(1);
        static readonly int Revert = Animator.StringToHash("revert");
        static readonly int Shake = Animator.StringToHash("shake");
        /// <summary>
        /// Holds rank ids that stayed on screen for minReadTime. It is static, so it lasts across
        /// panels, and the shown code only ever adds to it.
        /// </summary>
        static HashSet<string> readRankIds = new HashSet<string>();

        [SerializeField, AllowNone, ShowAs("前一个赛事")] FlagView btnPrevious;
        [SerializeField, AllowNone, ShowAs("后一个赛事")] FlagView btnNext;
        [SerializeField, ShowAs("页签列表")] FlagView[] tabs;
        [SerializeField, ShowAs("当前页签材质")] Material currentTabMaterial;
        [SerializeField, ShowAs("其他页签材质")] Material otherTabMaterial;
        [SerializeField, AllowNone, ShowAs("拖拽控件")] ColliderDragger colliderDragger;
        
        [SerializeField, ShowAs("标签原大小")] Vector3 originalTabScale;
        [SerializeField, ShowAs("标签放大后大小")] Vector3 enlargeTabScale;
        [SerializeField, ShowAs("标签放大时间")] float enlargeTime;
        [SerializeField, ShowAs("标签恢复时间")] float recoverTime;
        [SerializeField, ShowAs("标签动画间隔时间")] float intervalTime;
        [SerializeField, ShowAs("标记为已读所需时间")] float minReadTime;
        
        [SerializeField, ShowAs("双击切换控件")] UIDoubleTapCapture btnSwitchView;
        [SerializeField, ShowAs("双击提示")] GameObject draggerTipGO;
        
        [SerializeField, ShowAs("动画节点")] private Animator animator;
        
        [SerializeField, ShowAs("翻页音效")] private AudioClip flipAudioClip;
        [SerializeField, ShowAs("翻不动页音效")] private AudioClip cantFlipAudioClip;
        [SerializeField] private string tipID;
        [SerializeField] private int tipTimes; //高亮提示展示几次
        
        RankEventDesktopViewModel _model; //保存model，用于点击事件回调
        CancellationTokenSource _autoRefreshCancellationTokenSource; //赛事结束时自动刷新tab内容
        CancellationTokenSource _setShownCancellationTokenSource; //记录一个计时器，设置当前tab已读，用于是不是显示红点判断
        Coroutine updateTimeCoroutine;
        
        /// <summary>
        /// Set when a drag starts and cleared on the first drag update, so each drag turns at most
        /// one page.
        /// </summary>
        private bool _waitForDragging;

        public RankDesktopInfoSwitchView Show(RankEventDesktopViewModel model) {
            _model = model;
            
            if (btnPrevious != null) {
                // The button is shown only when the model can go back. A click flips the page and
                // publishes a click topic without awaiting it.
                btnPrevious.Show(model.OnPrevious != null).SetSingleListener(() => {
                    OnPrevious(); _ = App.Topics.Publish(
                        ExtendGlobalDataCenter.BuildActionClickTopic(
                            App.database, ActionTopic.ClickId.ClickTableBoardPrevious));
                });
            }
            
            if (btnNext != null) {
                btnNext.Show(model.OnNext != null).SetSingleListener(() => {
                    OnNext();_ = App.Topics.Publish(
                        ExtendGlobalDataCenter.BuildActionClickTopic(
                            App.database, ActionTopic.ClickId.ClickTableBoardNext));
                });;
            }

            if (colliderDragger != null) {
                colliderDragger.Refresh(true, OnStartDrag, OnDragging, OnStopDrag, OnPreStartDrag, OnClick);
            }

            if (draggerTipGO != null) {
                // The tip shows while the recorded highlight count for tipID is below tipTimes and
                // at least one flip direction exists. HideTipGO raises that count each time a
                // visible tip is dismissed.
                var showTipGo = App.gameArchive.GetHighlightShowTimes(tipID) < this.tipTimes && (model.OnPrevious != null || model.OnNext != null);
                draggerTipGO.SetActive(showTipGo);                
            }

            if (btnSwitchView != null) {
                // The first callback handles a double tap and the second a single tap, and each
                // one publishes its own click topic.
                btnSwitchView.SetCallback(() => {OnDoubleClick(); _ = App.Topics.Publish(
                    ExtendGlobalDataCenter.BuildActionClickTopic(
                        App.database, ActionTopic.ClickId.ClickTableBoardTwice));}, () => {OnClick();_ = App.Topics.Publish(
                    ExtendGlobalDataCenter.BuildActionClickTopic(
                        App.database, ActionTopic.ClickId.ClickTableBoard));}, null);
            }
            
            // These calls read the new model, and the last two first cancel timers left over from
            // an earlier Show.
            SetTabMaterials(model);
            SetAutoRefresh(model);
            SetReadRankId(model);

            return this;
        }

        /// <summary>
        /// 设置tabs的材质，即添加上蓝圈蓝点效果
        /// </summary>
        /// <param name="model"></param>
        void SetTabMaterials(RankEventDesktopViewModel model) {
            var index = model.CurrentPage;
            // With 5 tabs and 8 pages: page 0 stays on tab 0, the last page (7) maps to tab 4, and
            // page 5 maps to Min(5, 3) = 3. Middle pages therefore rest on the second-to-last tab.
            if (index > 0 && model.TotalPage > tabs.Length && tabs.Length > 2) { //对于超出5页的至少是6页，而实际只有5个tab的情况。
                index = model.CurrentPage == model.TotalPage - 1 ? tabs.Length-1 : Mathf.Min(model.CurrentPage, tabs.Length-2);
            }
            for (var i = 0; i < tabs.Length; i++) {
                // Tabs appear only for existing pages, and only when there is more than one page.
                // Any tab left of the current one flips back a single page, any tab right of it
                // flips forward a single page, and the current tab does nothing.
                tabs[i].Show(i < model.TotalPage && model.TotalPage != 1).Show(i == index ? currentTabMaterial : otherTabMaterial).SetSingleListener(i < index ? OnPrevious : i > index ? OnNext : () => { });
                var tabTR = tabs[i].transform;
                tabTR.DOKill(); //因为刷新的时候，但tab不是一个物体，需要重新对动画排序
                if (i != index) {
                    // Every non-current tab pulses forever unless the neighbouring rank on its
                    // side, PrevRankId or NextRankId, is already in readRankIds. All tabs on one
                    // side share that one check.
                    if (!(i < index && readRankIds.Contains(model.PrevRankId)) &&
                        !(i > index && readRankIds.Contains(model.NextRankId))) {
                        _ = DOTween.Sequence()
                            .Append(tabTR.DOScale(enlargeTabScale, enlargeTime))
                            .Append(tabTR.DOScale(originalTabScale, recoverTime))
                            .AppendInterval(intervalTime)
                            .OnKill(() => { tabTR.localScale = originalTabScale; })
                            .SetLoops(-1).SetId(tabTR); //确保每次动画执行结束后相同
                    }
                }
            }
        }
        
        void SetAutoRefresh(RankEventDesktopViewModel model) {
            // Dropping the old timer keeps a repeated Show from firing a stale OnShowEnd.
            _autoRefreshCancellationTokenSource?.Cancel();
            _autoRefreshCancellationTokenSource = null;
            // A refresh is scheduled only when there is a callback and an end time that is still
            // in the future, both in server milliseconds.
            if (model.OnShowEnd != null && model.info?.showEndTime is { } &&
                model.info?.showEndTime > App.database.NowMsInPropSvr) {
                _autoRefreshCancellationTokenSource = new CancellationTokenSource();
                AutoRefresh(model.OnShowEnd, model.info.showEndTime - App.database.NowMsInPropSvr,
                    _autoRefreshCancellationTokenSource);
            }
        }

        async void SetReadRankId(RankEventDesktopViewModel model) {
            // A rank already read needs no timer. Otherwise any pending read timer for an earlier
            // rank is cancelled first.
            if (!readRankIds.Contains(model.info.rankId)) {
                _setShownCancellationTokenSource?.Cancel();
                _setShownCancellationTokenSource = null;
                _setShownCancellationTokenSource = new CancellationTokenSource();
                // The local copy keeps this call checking its own source even after a later Show
                // replaces the field.
                var cancellationTokenSource = _setShownCancellationTokenSource;
                await new InterruptibleWaitForSeconds(minReadTime, _setShownCancellationTokenSource.Token);
                // Cancellation means the panel moved to another rank before minReadTime passed, so
                // this rank stays unread.
                if (cancellationTokenSource.IsCancellationRequested)
                    return;
                readRankIds.Add(model.info.rankId);
            }
        }
        
        async void AutoRefresh(Action modelOnShowEnd, long countdownMs, CancellationTokenSource cancellationTokenSource) {
            // For countdownMs = 60000 the wait is 60000 / 1000 + 5 = 65 seconds.
            await new InterruptibleWaitForSeconds(countdownMs / 1000f + 5, cancellationTokenSource.Token); //倒计时结束后多5秒再刷新，以免时间不一致
            // A newer Show cancelled this source, so its refresh is dropped.
            if (cancellationTokenSource.IsCancellationRequested)
                return;
            modelOnShowEnd?.Invoke();
        }
        
        private void HideTipGO()
        {
            // The count is raised only when the tip is actually visible, so each display is
            // counted once.
            if (draggerTipGO != null && draggerTipGO.activeSelf)
            {
                draggerTipGO.SetActive(false);
                App.gameArchive.AddHighlightShowTimes(tipID);
            }
        }

        void OnStartDrag() {
            _waitForDragging = true;
        }
        
        void OnPreStartDrag() {
        }
        
        void OnDragging(Vector3 delta) {
            if (_waitForDragging) {
                _waitForDragging = false;
                // A negative x moves to the next page, and any other delta, including zero, moves
                // to the previous one.
                if (delta.x < 0) {
                    // When that direction is unavailable, the shake animation and the can't-flip
                    // sound play, and the tip and drag topic are skipped. This branch needs an
                    // animator.
                    if (_model.OnNext == null && animator != null) {
                        animator.SetTrigger(Shake);
                        App.audioPlayer.PlayOneShot(cantFlipAudioClip);
                        return;
                    }
                    OnNext();
                } else {
                    if (_model.OnPrevious == null && animator != null) {
                        animator.SetTrigger(Shake);
                        App.audioPlayer.PlayOneShot(cantFlipAudioClip);
                        return;
                    }
                    OnPrevious();
                }
                // Reached after a flip attempt, so the tip is dismissed and the drag is reported.
                HideTipGO();
                _ = App.Topics.Publish(ExtendGlobalDataCenter.BuildActionClickTopic(App.database, ActionTopic.ClickId.ClickTableBoardDrag));
            }
        }

        void OnStopDrag(Vector3 delta) {
        }

        void OnClick() {
            // A single tap only forwards to the model. It neither flips nor hides the tip.
            _model.onClick?.Invoke();
        }
        
        void OnNext() {
            if (_model.OnNext == null)
                return;
            _model.OnNext();
            // Only forward flips play the revert animation.
            animator.SetTrigger(Revert);
            HideTipGO();
            App.audioPlayer.PlayOneShot(flipAudioClip);
        }

        void OnPrevious() {
            if (_model.OnPrevious == null)
                return;
            _model.OnPrevious();
            HideTipGO();
            App.audioPlayer.PlayOneShot(flipAudioClip);
        }

        void OnDoubleClick() {
            if (_model.OnDoubleClick == null)
                return;
            _model.OnDoubleClick();
            HideTipGO();
            App.audioPlayer.PlayOneShot(flipAudioClip);
        }

        /// <summary>
        /// Hides every tab and kills its pulse sequence, whose kill callback restores the tab's
        /// original scale.
        /// </summary>
        public void Hide() {
            foreach (var flagView in tabs) {
                flagView.Show(false);
                flagView.transform.DOKill();
            }
        }
    }
}
