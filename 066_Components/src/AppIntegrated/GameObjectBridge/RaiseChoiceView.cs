/*
 * Refresh walks :raise-muls and maps each entry's position to a seat through
 * RoomDataAdapter.PosToSeat. It shows multipliers on that seat's RaiseActItem via ActivateSeat,
 * which may start a delayed hide. The _hideScheduled flags persist across refreshes: once set, the
 * seat ignores further activation until an empty or missing :raise-muls resets all seats. The
 * bottom seat is moved over raiseActView's button for the same multiplier, or back to the position
 * captured in Awake. A waiting text is shown depending on whether the viewer's own position
 * matches an unresolved entry.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using clojure.lang;
using DG.Tweening;
using Nornerio.ClojureTool;
using UnityEngine;
using ViewComponents.Async;
using Common;
using Clojure = Nornerio.ClojureTool.Clj;

namespace AppIntegrated.GameObjectBridge
{
    /// <summary>
    /// 补倍/翻倍决策按钮视图。
    /// data: {:clear bool, :raise-muls {[seat-n pos] {:muls [cur next] :result long}}}
    ///   - 有结果（:result 非 nil）：hideDelay 秒后隐藏。
    ///   - 无结果且 :muls 的第二项为 nil：该座位按钮隐藏。
    /// </summary>
    public class RaiseChoiceView : MonoBehaviour, IGameObjectView
    {
        private static readonly Keyword KeyActive = Clojure.Keyword("active");
        private static readonly Keyword KeyClear = Clojure.Keyword("clear");
        private static readonly Keyword KeyRaiseMuls = Clojure.Keyword("raise-muls");
        private static readonly Keyword KeyMuls = Clojure.Keyword("muls");
        private static readonly Keyword KeyResult = Clojure.Keyword("result");

        /// <summary>
        /// This is the only seat whose item is repositioned by ActivateSeat.
        /// </summary>
        private const string BottomSeat = "bottom";

        [Serializable]
        public class SeatItem
        {
            public string seat;
            public RaiseActItem item;
        }

        public SeatItem[] seatItems;

        /// <summary>下注/加倍按钮视图，用于底部按钮位置计算</summary>
        public RaiseActView raiseActView;

        /// <summary>
        /// The delay is in seconds between ScheduleHide being called and the seat being hidden.
        /// </summary>
        public float hideDelay = 3f;

        /// <summary>每个 seat 是否已安排隐藏（保证只触发一次 ScheduleHide）</summary>
        private bool[] _hideScheduled;

        /// <summary>已触发展示效果的座位</summary>
        private bool[] _effectTriggered;

        /// <summary>等待文字</summary>
        public GameObject goWaitingText;

        /// <summary>底部按钮的原始位置（无附加按钮时恢复）</summary>
        private Vector3? _bottomOriginalPos;

        /// <summary>
        /// Captures the bottom item's position before any alignment moves it, so ActivateSeat can
        /// restore it.
        /// </summary>
        private void Awake()
        {
            var bottom = seatItems?.FirstOrDefault(s => s.seat == BottomSeat);
            if (bottom != null && bottom.item != null)
            {
                _bottomOriginalPos = bottom.item.transform.position;
            }
        }

        /// <summary>
        /// The flag arrays are sized once from seatItems on the first call, so seatItems is
        /// expected to keep its length afterwards.
        /// </summary>
        public Task Refresh(object data)
        {
            if (_hideScheduled == null)
            {
                _hideScheduled = new bool[seatItems.Length];
            }
            if (_effectTriggered == null)
            {
                _effectTriggered = new bool[seatItems.Length];
            }

            var muls = ClojureObjectConverter.CastMap(ClojureObjectConverter.Get(data, KeyRaiseMuls));
            // An empty or missing map acts as the full reset. It hides every seat, resets the fly
            // effects, clears both flag arrays so seats can be shown again, and hides the waiting
            // text.
            if (muls == null || muls.count() == 0)
            {
                for (int i = 0; i < seatItems.Length; i++)
                {
                    seatItems[i].item.gameObject.SetActive(false);
                    ResetFlyFx(seatItems[i].item.goFlyFx);
                    _hideScheduled[i] = false;
                    _effectTriggered[i] = false;
                }
                goWaitingText.SetActive(false);
                return Task.CompletedTask;
            }

            var clear = ClojureObjectConverter.CastBool(ClojureObjectConverter.Get(data, KeyClear), false);

            // seat-n 转换要一次
            var posToSeat = RoomDataAdapter.PosToSeat;

            // 当前帧的状态
            int firstSeatN = RoomDataAdapter.FirstPersonPos;
            // Marks the seats shown during this call; the final loop hides every seat not marked.
            bool[] activated = new bool[seatItems.Length];
            long? firstMuls = null;
            // Ends up holding the first key element of the last entry iterated, which picks the
            // seat for firstMuls.
            int remainPos = -1;
            bool hasResult = false;
            // Starts true and turns false as soon as any entry lacks :result, so it means that
            // every entry has a result.
            bool hasNonNullMuls = true;
            // showWaitingText：是否显示等待文字
            bool showWaitingText = false;

            foreach (var entryObj in muls)
            {
                var entry = (IMapEntry)entryObj;
                // Each key is a vector [seat-n pos]. The first element goes to remainPos and the
                // second to pos, and each read passes 0 as the fallback.
                var keyArr = ClojureObjectConverter.CastEnumerable(entry.key()).GetEnumerator();
                keyArr.MoveNext();
                remainPos = (int)ClojureObjectConverter.CastLong(keyArr.Current, 0);
                keyArr.MoveNext();
                int pos = (int)ClojureObjectConverter.CastLong(keyArr.Current, 0);
                var entryMap = ClojureObjectConverter.CastMap(entry.val());
                var currentValObj = ClojureObjectConverter.Get(entryMap, KeyResult);
                var hasResultForEntry = currentValObj != null;
                var entryMuls = ClojureObjectConverter.CastEnumerable(ClojureObjectConverter.Get(entryMap, KeyMuls)).ToArray();
                // :muls is read as [cur next], and either element may be nil, which becomes a null
                // long.
                var cur = entryMuls[0];
                var next = entryMuls[1];

                var curLong = cur == null ? (long?)null : ClojureObjectConverter.CastLong(cur);
                var nextLong = next == null ? (long?)null : ClojureObjectConverter.CastLong(next);

                // firstMuls：取第一项的 cur
                if (!firstMuls.HasValue)
                {
                    // Assigned from each entry until one has a non-nil cur, so it holds the first
                    // non-nil cur in iteration order.
                    firstMuls = curLong;
                }

                // 任一项有结果即 hasResult；任一项无结果则 hasNonNullMuls 为 false
                if (hasResultForEntry)
                {
                    hasResult = true;
                }
                else
                {
                    hasNonNullMuls = false;
                }

                // 有下一步倍数时激活对应座位
                if (nextLong.HasValue)
                {
                    // Shows next on the entry's seat. A hide is scheduled when the entry has a
                    // result, when clear is set, or when next is 0. For example, next 2 with no
                    // result and clear false stays visible with no timer.
                    ActivateSeat(posToSeat(pos), nextLong.Value, hasResultForEntry, activated, hasResultForEntry || clear || nextLong.Value == 0);
                }

                // Checked for each unresolved entry until one turns the waiting text on.
                if (!hasResultForEntry && !showWaitingText)
                {
                    long? firstMulsCur;
                    long? firstMulsNext;
                    // Compares the viewer's position with the entry's first key element. For
                    // example, with firstSeatN 1, remainPos 2, cur nil and next 4, the first
                    // branch applies and the text is shown. When the positions match, the text is
                    // shown only if cur is set and next is nil.
                    if (firstSeatN != remainPos)
                    {
                        // 非首家视角：该家参与了有下一步倍数
                        firstMulsNext = nextLong;
                        firstMulsCur = curLong;
                    }
                    else
                    {
                        // 首家视角：该家参与了没下一步倍数
                        firstMulsNext = curLong;
                        firstMulsCur = nextLong;
                    }
                    showWaitingText = firstMulsNext.HasValue && !firstMulsCur.HasValue;
                }
            }

            // 显示 cur 倍数
            if (firstMuls.HasValue)
            {
                // Puts the first cur on the seat of the last entry's first key element. A hide is
                // scheduled when all entries have results, when clear is set, or when the value is
                // 0.
                ActivateSeat(posToSeat(remainPos), firstMuls.Value, hasResult, activated, hasNonNullMuls || clear || firstMuls.Value == 0);
            }

            goWaitingText.SetActive(!clear && showWaitingText); // clear 时强制不显示

            // 未本帧激活且未安排隐藏：确保隐藏
            for (int i = 0; i < seatItems.Length; i++)
            {
                // Seats with a pending hide are left to their timer rather than hidden at once.
                if (!activated[i] && !_hideScheduled[i])
                {
                    seatItems[i].item.gameObject.SetActive(false);
                }
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Does nothing for a null seat, a seat name absent from seatItems, or a seat whose hide is
        /// already scheduled. That seat therefore keeps its current look until the timer hides it.
        /// </summary>
        private void ActivateSeat(Keyword seat, long mul, bool hasResult, bool[] activated, bool shouldHide = true)
        {
            if (seat == null)
            {
                return;
            }

            int idx = Array.FindIndex(seatItems, s => s.seat == seat.Name);
            if (idx < 0)
            {
                return;
            }

            if (_hideScheduled[idx])
            {
                return;
            }

            var si = seatItems[idx];

            // 底部按钮：对齐到对应倍数按钮的位置
            if (si.seat == BottomSeat)
            {
                // The bottom item goes over the raiseActView button for the same multiplier. If
                // there is none, it returns to the position saved in Awake.
                if (raiseActView != null && raiseActView.TryGetButtonWorldPosition(mul, out var worldPos))
                {
                    si.item.transform.position = worldPos;
                }
                else if (_bottomOriginalPos.HasValue)
                {
                    si.item.transform.position = _bottomOriginalPos.Value;
                }
            }

            // A zero multiplier uses noRaiseMat and never lights goActiveFx.
            bool notRaise = mul == 0;
            si.item.txtName.text = RaiseActView.FormatText(mul);
            si.item.meshRenderer.sharedMaterial = notRaise ? noRaiseMat : raiseMat;
            bool prevActive = si.item.gameObject.activeSelf;
            si.item.gameObject.SetActive(true);
            // The Pressed trigger fires only when the item goes from inactive to active, so
            // repeated refreshes do not replay it.
            if (!prevActive)
            {
                si.item.animator.SetTrigger(RaiseActItem.Pressed);
            }
            si.item.goActiveFx.SetActive(hasResult && !notRaise);
            activated[idx] = true;
            if (shouldHide)
            {
                ScheduleHide(idx);
            }
        }

        /// <summary>
        /// Tweens on the transform are killed first so that a running tween cannot move it after
        /// the reset.
        /// </summary>
        private static void ResetFlyFx(GameObject flyFx)
        {
            flyFx.transform.DOKill();
            flyFx.transform.localPosition = Vector3.zero;
            flyFx.SetActive(false);
        }

        /// <summary>
        /// The flag is set before the await, so later ActivateSeat calls in the same refresh
        /// already return early. It stays set after the hide until an empty :raise-muls clears it.
        /// </summary>
        private async void ScheduleHide(int idx)
        {
            _hideScheduled[idx] = true;
            await new WaitForSeconds(hideDelay);
            seatItems[idx].item.gameObject.SetActive(false);
        }
        
        /// <summary>
        /// Applied to items with a nonzero multiplier; noRaiseMat is applied to zero.
        /// </summary>
        public Material raiseMat;
        public Material noRaiseMat;
    }
}
