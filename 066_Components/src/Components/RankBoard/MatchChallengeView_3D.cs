/*
 * Pages rank-board covers and turns drag gestures into a page-flip animation. MatchCoverPage shows
 * one page of cover models at a time, rebuilding either the front or the back set of roots and
 * alternating sides on each page change. MatchCoversFlipHandler receives drag callbacks from a
 * ColliderDragger and rotates the cover, flip and anti-flip roots about x to follow the drag. Once
 * the angle passes a threshold, it calls ChangePage on its MatchCoverPage. SetPage must be called
 * before any drag or Flip, since both read that page.
 */
using System;
using Components.ServerEvent.View;
using Components.UI;
using ViewComponents.Data;
using DG.Tweening;
using Nornerio.Bamboo.Utils;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Components.RankBoard {
    [Serializable]
    public class MatchCoverPage {
        [SerializeField] private Match3DCoverView coverPrefab;

        [SerializeField] private Transform[] frontRoots;
        [SerializeField] private Transform[] backRoots;

        [SerializeField] private FlagView vNext;
        [SerializeField] private FlagView vLast;

        private ListView<Match3DCoverView> _frontPage = new ListView<Match3DCoverView>();

        private ListView<Match3DCoverView> _backPage = new ListView<Match3DCoverView>();
        
        private bool _isFrontShow = true;

        private Match3DCoverView.Model[] _data = new Match3DCoverView.Model[0];
        private int _indexStart = 0;
        //已经选中的match view 模型
        private MatchViewModel _selected;

        public void RefreshData(Match3DCoverView.Model[] data) {
            // A different array reference restarts paging at index 0; the same array only
            // re-renders the current page.
            if (_data != data) {
                _indexStart = 0;
                _data = data;
            }

            RefreshPage(_data, _indexStart, _isFrontShow);
        }
        
        public void SetSelected(MatchViewModel model) {
            _selected = model;
        }

        private void RefreshPage(Match3DCoverView.Model[] data, int indexStart, bool isFront) {
            var targetList = isFront ? _frontPage : _backPage;
            var roots = isFront ? frontRoots : backRoots;

            // This is the number of views on the page, clamped to the roots available. For
            // example, 10 items from start 8 with 4 roots gives 2.
            var viewCount = Mathf.Clamp(data.Length - indexStart, 0, roots.Length);
            
            targetList.Update((view, index) => { //
                view.UpdateView(data[index + indexStart]);
            }, viewCount, index => { //
                return UnityEngine.Object.Instantiate(coverPrefab, roots[index]);
            });

            vNext.Show(CanChangePage(true));
            vLast.Show(CanChangePage(false));
        }

        private int PageItemCount => frontRoots.Length;

        private int GetNewIndex(bool isNext) {
            var offset = isNext ? PageItemCount : -PageItemCount;
            return _indexStart + offset;
        }

        /// <summary>
        /// The target page must start inside the data. With 4 covers per page and 10 items at start
        /// 8, next asks for 12 and fails, while previous asks for 4 and succeeds.
        /// </summary>
        public bool CanChangePage(bool isNext) {
            var newIndex = GetNewIndex(isNext);
            if (newIndex < 0 || newIndex >= _data.Length) {
                return false;
            }

            return true;
        }
        
        public void ChangePage(bool isNext) {
            if (!CanChangePage(isNext)) {
                throw new Exception("不能翻页");
            }

            var newIndex = GetNewIndex(isNext);
            // The new page is drawn on the side not currently showing, and that side then becomes
            // the shown one.
            var isFront = !_isFrontShow;
            _indexStart = newIndex;
            RefreshPage(_data, newIndex, isFront);
            _isFrontShow = isFront;
            
            // Changing page also fires the click handler of the new page's first cover, passing
            // that cover's data.
            _data[newIndex].onClickCover(_data[newIndex].data);
        }

        public int SelectedIndexInPage {
            get {
                if (_data == null) {
                    return -1;
                }
                
                var viewCount = Mathf.Clamp(_data.Length - _indexStart, 0, PageItemCount);
                // Searches only the current page window and converts the result to a position
                // within the page. When no cover matches the selected rankId the result is
                // negative, so Flip gives no cover the selected offset.
                return Array.FindIndex(_data, _indexStart, viewCount, d => d.data.rawData.info.rankId == _selected?.rawData?.info.rankId) - _indexStart;
            }
        }
    }

    [Serializable]
    public class MatchCoversFlipHandler  
    {
        [SerializeField] private Transform[] flipCoverRoots;
        [SerializeField] private Transform[] flipRoots;
        [SerializeField] private Transform[] antiFlipRoots;
        [SerializeField] private ColliderDragger colliderDragger;
        [SerializeField] private float flipScaleToCover = -100;
        [SerializeField] private float angleCannotFlip = 30;
        [SerializeField] private float angleTrigChangePage = 60;
        [SerializeField] private int angleSelectedOffset = -20;
        [SerializeField] private float tFlipAnim;
        [SerializeField] private float tReset;

        [SerializeField] private AudioClip flipSuccessAudioClip;
        
        [SerializeField] private AudioClip flipFailAudioClip;
        

        private MatchCoverPage _matchCoverPage;

        private bool _isTriggerAnim;
        private const string Tag = nameof(MatchCoversFlipHandler);

        private float _currentAngle = 0;
        /// <summary>
        /// _stableAngle is the resting angle after completed flips and moves by 180 per page.
        /// _currentAngle is the last angle applied and is where tweens start.
        /// </summary>
        private float _stableAngle = 0;

        public void Init() 
        {
            colliderDragger.Refresh(true, OnStartDrag, OnDragging, OnStopDrag);
        }

        public void SetPage(MatchCoverPage matchCoverPage) {
            _matchCoverPage = matchCoverPage;
        }

        /// <summary>
        /// With flipScaleToCover at -100, dragging up by 0.5 gives -50 degrees, which counts toward
        /// the next page.
        /// </summary>
        private float GetDeltaAngle(Vector3 delta) {
            //drag mouse
            return (delta.y) * flipScaleToCover;
        }

        private void OnStartDrag() {
            _isTriggerAnim = false;
        }

        private void OnDragging(Vector3 delta) {
            // Only one page change happens per drag. Once a flip triggers, the rest of the drag is
            // ignored until OnStartDrag clears the flag.
            if (_isTriggerAnim) {
                return;
            }
            
            // Tweens carry this handler as their id, so this stops any running reset or flip tween
            // before the drag takes over the angle.
            DOTween.Kill(this);

            var angel = GetDeltaAngle(delta);
            var absAngel = Mathf.Abs(angel);
            if (absAngel > angleCannotFlip) {
                var isNext = angel < 0;
                if (!_matchCoverPage.CanChangePage(isNext)) {
                    // There is no page in that direction, so the cover can only tilt up to
                    // angleCannotFlip.
                    angel = Mathf.Clamp(angel, -angleCannotFlip, angleCannotFlip);
                }
                else {
                    // Past angleTrigChangePage the page changes and the cover animates to the new
                    // resting angle. For example, -70 with the defaults moves _stableAngle from 0
                    // to -180.
                    if (absAngel > angleTrigChangePage) {
                        _matchCoverPage.ChangePage(isNext);
                        _isTriggerAnim = true;
                        _stableAngle += isNext ? -180 : 180;

                        DOTween.To(Flip, _currentAngle, _stableAngle, tFlipAnim).SetId(this);
                        App.audioPlayer.PlayOneShot(flipSuccessAudioClip);
                        global::GA.Report(global::GADesigns.MatchSlideCovers);
                        return;
                    }
                }
            }
            Flip(_stableAngle + angel);
        }

        private void OnStopDrag(Vector3 delta) {
            // Releasing without a triggered flip tweens back to the resting angle and plays the
            // fail sound.
            if (!_isTriggerAnim) {
                DOTween.Kill(this);
                DOTween.To(Flip, _currentAngle, _stableAngle, tReset).SetId(this);
                App.audioPlayer.PlayOneShot(flipFailAudioClip);
            }
        }

        public void Flip(float angle) {
            _currentAngle = angle;
            var selectedIndex = _matchCoverPage.SelectedIndexInPage;
            for (var i = 0; i < flipCoverRoots.Length; i++) {
                // The selected cover in the page gets an extra tilt of angleSelectedOffset.
                var temp = i == selectedIndex ? angleSelectedOffset : 0;
                flipCoverRoots[i].localEulerAngles = new Vector3(angle + temp, 0, 0);
            }

            foreach (var root in flipRoots) {
                root.localEulerAngles = new Vector3(angle, 0, 0);
            }

            foreach (var root in antiFlipRoots) {
                root.localEulerAngles = new Vector3(-angle, 0, 0);
            }
        }
        

        /// <summary>
        /// Reapplies the current angle, so the selected-cover offset follows a changed selection.
        /// </summary>
        public void Refresh() {
            Flip(_currentAngle);
        }
    }
}
