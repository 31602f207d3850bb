/*
 * Shows one chair set chosen by player count and plays a slide-in tween on a single chair.
 * UpdateModel activates the set at index playerCount - 3 and hides the others. GetChairBySeatType
 * then finds the first active set and counts only its active chairs. It maps the seat number onto
 * those chairs, mirroring the order when seating is anticlockwise. PlayMoveForwardAnim finishes
 * any running tween on that chair's first child, then, unless told only to finish, slides the
 * child in from an offset.
 */
using System.Linq;
using Components.EditorExtension;
using UnityEngine;
using DG.Tweening;

namespace Components.PlayerInfo
{
    public class ChairsView : ModelingViewInTime<PlayerSeatModel>
    {
        //选座椅
        [SerializeField]
        GameObject[] chairsSets;
        [Header("向前移动动画")]

        //选座椅动画
        [SerializeField, ShowAs("距离")]
        Vector3 joinRoomAnim_FromMove;
        [SerializeField, ShowAs("延时")]
        float joinRoomAnim_Delay;
        [SerializeField, ShowAs("时长")]
        float joinRoomAnim_Duration;

        protected override void UpdateModel(PlayerSeatModel model, ref float timeTaken)
        {
            // Three players give index 0 and four give index 1; a count whose index matches no set
            // leaves every set inactive.
            int selectIndex = model.playerCount - 3;
            chairsSets.ForEach((go, inx) => {
                    go.SetActive(inx == selectIndex);
            });
        }

        GameObject GetChairBySeatType(int seatType, bool isClockwise)
        {
            var chairsSet = chairsSets.FirstOrDefault(x => x.activeSelf);
            if (!chairsSet) return null;

            int childCount = GetActiveChildCount(chairsSet.transform);

            // Mirrors anticlockwise seats: with 4 active chairs, seat 1 becomes 3 and seat 3
            // becomes 1, while seat 0 stays 0.
            if (!isClockwise && seatType > 0)
                seatType = childCount - seatType;

            int currentIndex = 0;
            // Inactive chairs are skipped without advancing the index, and a seat number at or
            // beyond the active count falls through to null.
            foreach (Transform child in chairsSet.transform)
            {
                if (child.gameObject.activeSelf)
                {
                    if (currentIndex == seatType)
                        return child.gameObject;
                    currentIndex++;
                }
            }

            return null;
        }


        int GetActiveChildCount(Transform parent)
        {
            int count = 0;
            foreach (Transform child in parent)
                if (child.gameObject.activeSelf) count++;
            return count;
        }

        public void PlayMoveForwardAnim(int seatType, bool forceComplete = false, bool isChairClockwise = true)
        {
            var chair = GetChairBySeatType(seatType, isChairClockwise);
            if (!chair) return;

            var seatRecord = chair.transform.GetChild(0);
            // The tween's id is the child itself, so this jumps any earlier slide to its end
            // before a new one starts, instead of starting from a mid-slide position.
            DOTween.Complete(seatRecord);
            if (forceComplete) return;

            // With From(), the child starts at the configured offset and moves back to its current
            // local position.
            seatRecord.DOLocalMove(joinRoomAnim_FromMove, joinRoomAnim_Duration)
            .From()
            .SetDelay(joinRoomAnim_Delay)
            .SetId(seatRecord);

        }
    }
}
