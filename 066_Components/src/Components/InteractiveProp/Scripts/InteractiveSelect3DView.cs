/*
 * Lets the player pick a target seat around the table and draws a Bezier line from sender to
 * receiver on a LineRenderer. Each update first clears all selectors and the line. It then either
 * shows clickable selectors for a manual choice or, when both seats are given, finds their
 * selectors and confirms at once. Selectors are scene objects for each table shape, and their
 * userName and index are rewritten from the room's avatars on every update. The shared curve
 * helper is passed to onConfirmSelect as the path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common;
using Components.EditorExtension;
using Components.ServerEvent.View;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using NaughtyBezierCurves;
using UnityEngine;

namespace Components.InteractiveProp.Scripts
{
    public class InteractiveSelect3DView : ModelingView<InteractiveSelect3DView.Model>
    {
        [SerializeField] private LineRenderer           _line;
        [SerializeField, ShowAs("画线最小点距")] private float               _drawLineGap;
        [SerializeField, ShowAs("从触碰区抬起后视为点击的阈值")] private float      _selectorDragToClickThreshold;
        [SerializeField, Header("圆桌")] private List<InteractiveSelectorCmpRef> _roundTableSelectors;
        [SerializeField, Header("方桌")] private List<InteractiveSelectorCmpRef> _squareTableSelectors;
        [SerializeField] private InteractiveSelectorCmpRef _selfSelectorRound;
        [SerializeField] private InteractiveSelectorCmpRef _selfSelectorSquare;
        [SerializeField] private BezierCurve3D _curveHelper;

        public override Task UpdateView(Model model)
        {
            // Both table layouts are cleared, so a change of table type leaves no stale selector
            // visible.
            Clear();
            DisableLine();
            if (!model.isShow)
            {
                return Task.CompletedTask;
            }

            var validSelectors = GetValidSelectors();
            // A negative seat on either side, which is the Model default, means the local player
            // chooses; only two non-negative seats take the automatic path.
            if (model.fromUser < 0 || model.toUser < 0) // 手动选择
            {
                // GetValidSelectors puts the self selector first and stamps it with the current
                // user name, which is what this lookup matches.
                var selfSelector = validSelectors.FirstOrDefault(s => s.userName == App.database.CurrentUsername);
                ShowSelector(selfSelector, validSelectors, model);
            }
            else // 自动选择
            {
                // Seat numbers are matched against each selector's seat index; a seat without a
                // valid avatar yields null and is caught by the null check.
                var from = validSelectors.FirstOrDefault(s => s.index == model.fromUser);
                var to = validSelectors.FirstOrDefault(s => s.index == model.toUser);
                if (from == null || to == null)
                {
                    return Task.CompletedTask;
                }
                ShowAutoSelect(from, to, model.toUser, model);
            }

            return Task.CompletedTask;
        }

        private void ShowAutoSelect(InteractiveSelectorCmpRef from, InteractiveSelectorCmpRef to, int toIndex,
            Model model)
        {
            // Draws the line and confirms at once, with an empty user name because the seats were
            // given rather than picked.
            ShowLine(new List<BezierPoint3D> { from.sendPoint, to.receivePoint });
            model.onConfirmSelect(_curveHelper, string.Empty, toIndex);
        }

        /// <summary>
        /// Builds the list for the current table type: the self selector at view seat 0, then one
        /// selector for each valid avatar from seat 1 upward, matched by angle index. For example,
        /// avatars at seats 0 to 3 with seat 2 invalid give seats 0, 1 and 3. First throws if no
        /// selector has a seat's angle index.
        /// </summary>
        private List<InteractiveSelectorCmpRef> GetValidSelectors()
        {
            var avatars = RoomPlayerAvatar.GetInstance(false).Avatars;
            var selfViewSeat = 0;
            var isRound = TableUtils.CurTableType == TableType.Round;
            var selectors = isRound ? _roundTableSelectors : _squareTableSelectors;
            var selfSelector = (isRound ? _selfSelectorRound : _selfSelectorSquare);
            // The selectors are shared scene objects, so their userName and index are overwritten
            // on each call; Clear later blanks the names.
            selfSelector.userName = App.database.CurrentUsername;
            selfSelector.index = selfViewSeat;
            var validSelectors = new List<InteractiveSelectorCmpRef> { selfSelector };
            for (var i = selfViewSeat + 1; i < avatars.Count; i++)
            {
                var avatar = avatars[i];
                if (!avatar.isValid)
                {
                    continue;
                }

                var angleIdx = TableUtils.ViewSeatToAngleIdx(i);
                var selector = selectors.First(s => s.angleIdx == angleIdx);
                selector.userName = avatar.UserName;
                selector.index = i;
                validSelectors.Add(selector);
            }

            return validSelectors;
        }

        // 手动选择
        private void ShowSelector(InteractiveSelectorCmpRef self, List<InteractiveSelectorCmpRef> selectors, Model model)
        {
            // Every valid selector, the player's own included, becomes clickable.
            selectors.ForEach(s =>
            {
                s.gameObject.SetActive(true);
                // Press handler: it previews the line to the pressed seat, or hides it when the
                // player presses their own seat, and highlights only that selector.
                s.btn.Refresh(true, () =>
                {
                    if (s != self)
                    {
                        ShowLine(new List<BezierPoint3D> { self.sendPoint, s.receivePoint });
                    }
                    else
                    {
                        // Hiding clears the curve's key points, so confirming one's own seat hands
                        // over an empty curve, which FlyDesktopEffect treats as no target.
                        HideLine();
                    }

                    ShowSelectEffect(selectors, s);
                }, null, move =>
                {
                    // Release handler: a release after dragging farther than the threshold counts
                    // as a drag, not a click, and confirms nothing.
                    if (move.magnitude > _selectorDragToClickThreshold)
                    {
                        return;
                    }

                    model.onConfirmSelect(_curveHelper, s.userName, s.index);
                    // Clear hides the selectors but leaves the line and the curve in place for the
                    // send animation.
                    Clear();
                });
            });
        }

        private void HideLine()
        {
            _curveHelper.KeyPoints.Clear();
            DisableLine();
        }

        private void ShowLine(List<BezierPoint3D> points)
        {
            _curveHelper.KeyPoints.Clear();
            _line.enabled = true;
            _curveHelper.KeyPoints.AddRange(points);
            // The number of samples follows the curve length. A length of 2.0 with a 0.5 gap gives
            // 4 points, sampled at t = 0, 0.25, 0.5 and 0.75.
            var count = Mathf.CeilToInt(_curveHelper.GetApproximateLength() / _drawLineGap);
            var positions = new Vector3[count];
            for (var i = 0; i < count; i++)
            {
                positions[i] = _curveHelper.GetPoint(((float)i / count));
            }

            _line.positionCount = count;
            _line.SetPositions(positions);
        }

        private void ShowSelectEffect(List<InteractiveSelectorCmpRef> selectors, InteractiveSelectorCmpRef selector)
        {
            selector.selectEffect.SetActive(true);
            selectors.Where(s => s != selector).ForEach(s => { s.selectEffect.SetActive(false); });
        }

        private void DisableLine()
        {
            _line.enabled = false;
        }

        /// <summary>
        /// Resets every selector of both table shapes, including both self selectors, and blanks
        /// their names; index is left unchanged.
        /// </summary>
        private void Clear()
        {
            void ClearSelectors(List<InteractiveSelectorCmpRef> selectors)
            {
                selectors.ForEach(s =>
                {
                    s.gameObject.SetActive(false);
                    s.btn.Refresh(false);
                    s.selectEffect.SetActive(false);
                    s.userName = string.Empty;
                });
            }

            ClearSelectors(new List<InteractiveSelectorCmpRef> { _selfSelectorRound, _selfSelectorSquare });
            ClearSelectors(_roundTableSelectors);
            ClearSelectors(_squareTableSelectors);
        }

        [Serializable]
        public class Model
        {
            public bool isShow;
            /// <summary>
            /// Receives the shared curve, the chosen user name (empty in automatic mode) and the
            /// chosen seat index.
            /// </summary>
            public Action<BezierCurve3D, string, int> onConfirmSelect;
            
            public int fromUser = -1; // 不考虑索引0的情况
            public int toUser = -1;
        }
    }

    /// <summary>
    /// Scene-side handles for one seat: its click area, the send and receive points for the curve,
    /// and its highlight.
    /// </summary>
    public class InteractiveSelectorCmpRef : MonoBehaviour
    {
        /// <summary>
        /// Compared with TableUtils.ViewSeatToAngleIdx to map a view seat to this selector.
        /// </summary>
        public int angleIdx; // 桌面相对顶桌逆时针偏移角度
        public ColliderDragger btn;
        public BezierPoint3D receivePoint;
        public BezierPoint3D sendPoint;
        public GameObject selectEffect;
        /// <summary>
        /// Written by GetValidSelectors on every update and blanked by Clear.
        /// </summary>
        public string userName;
        public int index; // 用于自动选择
    }
}
