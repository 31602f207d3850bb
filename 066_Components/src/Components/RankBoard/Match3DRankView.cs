/*
 * Shows a rank board: its name, a live start or end countdown, total users, snapshot time, a
 * vertical list of top-rank rows, and the player's own rank with a surpass percentage. UpdateView
 * runs UpdateInfo, UpdateBoard and UpdateMyRank in that order. UpdateInfo owns the countdown
 * coroutine and restarts it on each update, while UpdateBoard destroys and rebuilds the row views.
 * As an IPaperDragged, it reports a drag range from the row count and toggles rows and the
 * description block by whether they lie fully inside the visible range.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Serialization;

namespace Components.RankBoard {
    public class Match3DRankView : ModelingView<Match3DDetailView.Model>, IPaperDragged {
        [SerializeField] private float surpassPercentShowThre = 0.5f;
        [SerializeField] private Match3DRankTopRankView rankPrefab;
        [SerializeField] private Transform rankGOParent;
        [SerializeField] private Vector3 firstRankPosition = new Vector3(-0.024f, //
            0.13f, //
            -0.02f);
        [SerializeField] private float rankHeight = 0.18f;
        [SerializeField] private TextMesh rankNameText;
        [SerializeField] private TextMesh timeHeadText;
        [SerializeField] private TextMesh timeText;
        [SerializeField] private TextMesh totalUsersText;
        [SerializeField] private float describeHeight = 0.35f;
        [SerializeField] private TextMesh snapshotTimeText;
        [SerializeField] private float initActiveRankBottomPositionY = -0.45f;
        [SerializeField] private GameObject myRankGO;
        [SerializeField] private GameObject draggedPaper;
        [FormerlySerializedAs("myRankRankText")] [SerializeField] private TextMesh myRankKeyText;
        [FormerlySerializedAs("myRankNameText")] [SerializeField] private TextMesh myRankRankText;
        [SerializeField] private TextMesh myRankScoreText;
        [SerializeField] private GameObject surpassPercentGO;
        [SerializeField] private TextMesh surpassPercentText;
        [SerializeField] private GameObject describeGO;
        [SerializeField] private float rankListBottomMargin = 0.03f;

        private List<Match3DRankTopRankView> _rankGOList = new List<Match3DRankTopRankView>();
        /// <summary>
        /// Kept so the next UpdateInfo can stop this countdown before starting another; otherwise
        /// two coroutines would write the same time texts.
        /// </summary>
        private Coroutine _updateTimeCo;

        public override Task UpdateView(Match3DDetailView.Model model) {
            UpdateInfo(model.rankBoardData?.info, model.currentTime);
            UpdateBoard(model.rankBoardData?.board);
            UpdateMyRank(model);
            return Task.CompletedTask;
        }

        private void UpdateInfo(RankBoardInfo info, long currentTime) {
            if (info != null && info.rankName != null &&
                RankBoardUtil.ParsePeriodRankName(info.rankName, out var periodRankName, out var _)) {
                rankNameText.text = periodRankName;
            }
            else {
                rankNameText.text = info?.rankName;
            }

            if (_updateTimeCo != null) {
                StopCoroutine(_updateTimeCo);
            }

            if (info != null) {
                _updateTimeCo =
                    StartCoroutine(UpdateTimeCo(info.startTime, info.endTime, currentTime, info.rankStatus));
            }
        }

        
        /// <summary>
        /// The local current advances by 1000 after each one-second wait, so times count 1000 units
        /// per second. The countdown runs from the currentTime passed in and is never
        /// resynchronised.
        /// </summary>
        private IEnumerator UpdateTimeCo(long start, long end, long current, RankStatus status) {
            timeText.text = "";

            // Start-failed, hidden and over statuses show a fixed header and end at once. Waiting,
            // matching and any other status fall through to the countdown, whose first pass
            // replaces the header set here.
            switch (status) {
                case RankStatus.Waiting:
                    timeHeadText.text = "比赛即将开始";
                    break;

                case RankStatus.Matching:
                    timeHeadText.text = "比赛进行中";
                    break;

                case RankStatus.StartFail:
                    timeHeadText.text = "开赛失败";
                    yield break;

                case RankStatus.Hide:
                case RankStatus.Over:
                    timeHeadText.text = "比赛已结束";
                    yield break;
            }
            
            
            // Without a start before the end there is no countdown, and the header from the switch
            // stays.
            if (!(start < end)) yield break;
            while (true) {
                if (current < start) {
                    timeHeadText.text = "距离开始：";
                    var leftTimeStr = TimeUtility.ToTimeString(start - current, 4, null);
                    // An empty result from ToTimeString is replaced with a zero-seconds text, so
                    // the field is not left blank.
                    if(leftTimeStr == "") leftTimeStr = "0秒";
                    timeText.text = leftTimeStr;
                }
                else if (current < end) {
                    timeHeadText.text = "距离结束：";
                    var leftTimeStr = TimeUtility.ToTimeString(end - current, 4, null);
                    if(leftTimeStr == "") leftTimeStr = "0秒";
                    timeText.text = leftTimeStr;
                }
                else {
                    timeHeadText.text = "比赛已结束";
                    timeText.text = "";
                    yield break;
                }

                // Example: with start 5000 units ahead of current, the time to start shows for
                // five ticks. After that, current reaches start and the header switches to the
                // time to end.
                yield return new WaitForSeconds(1);
                current += 1000;
            }
        }

        private void UpdateBoard(TopRanks board) {
            totalUsersText.text = board?.totalUsers.ToString();
            // The snapshot time is shown only when the board has at least one top-rank entry;
            // otherwise the text is set to null.
            snapshotTimeText.text = board != null && board.topBoard.SafeLength() > 0
                ? TimeUtility.ToDateString(board.snapshotAt, "MM月dd日HH时mm分ss秒")
                : null;

            foreach (var go in _rankGOList) {
                Destroy(go.gameObject);
            }

            _rankGOList = new List<Match3DRankTopRankView>();

            var position = firstRankPosition;
            // Rows step down by rankHeight from firstRankPosition. With the defaults, y runs 0.13,
            // -0.05, -0.23, -0.41, -0.59, and CreateRank starts the fifth row hidden because it is
            // below -0.45.
            if (board != null)
                for (var i = 0; i < board.topBoard.SafeLength(); i++) {
                    CreateRank(board.topBoard[i], position, i);
                    position = new Vector3(position.x, position.y - rankHeight, position.z);
                }
        }

        private void CreateRank(Rank rank, Vector3 position, int index) {
            var rankView = Instantiate(rankPrefab, rankGOParent);
            rankView.UpdateView(rank);
            if (position.y < initActiveRankBottomPositionY) {
                rankView.gameObject.SetActive(false);
            }

            rankView.transform.localPosition = position;
            _rankGOList.Add(rankView);
        }

        private void UpdateMyRank(Match3DDetailView.Model model) {
            // The own-rank block is visible only for signed players, and its texts are refreshed
            // only when myRank data also exists.
            myRankGO.SetActive(model.signed);
            var myRank = model.rankBoardData?.myRank;
            if (model.signed && myRank != null) {
                myRankKeyText.text = myRank.rankKey;
                myRankRankText.text = myRank.isNotOnBoard ? "未上榜" : myRank.rank.ToString();
                myRankScoreText.text = myRank.score.ToString();
            }

            // The percentage is considered only for a signed player who is on the board, and is
            // then shown only above surpassPercentShowThre.
            var percentShow = model.signed && myRank != null && !myRank.isNotOnBoard;
            surpassPercentGO.SetActive(percentShow);

            if (percentShow && model.rankBoardData != null) {
                // This is the share of users ranked below the player, computed in float to avoid
                // integer division. Rank 10 of 100 gives 0.9, shown as 90% after rounding to one
                // decimal. Rank 60 of 100 gives 0.4, which is under the 0.5 default, so it is
                // hidden.
                var percent = 1.0f - (float)myRank.rank / model.rankBoardData.board.totalUsers;
                if (percent > surpassPercentShowThre && percent <= 1) {
                    surpassPercentGO.SetActive(true);
                    surpassPercentText.text = System.Math.Round(percent * 100.0f, 1) + "%";
                }
                else {
                    surpassPercentGO.SetActive(false);
                }
            }
        }

        public GameObject DraggedGO() {
            return draggedPaper;
        }

        public AxisType ActiveAxis() {
            return AxisType.Y;
        }

        /// <summary>
        /// With 5 rows and the defaults, the upper end is 0.9 - 0.13 - 0.09 + 0.03 = 0.71.
        /// </summary>
        public float[] ActiveAxisRange() {
            return new[] {
                0,
                rankHeight * _rankGOList.Count // 物体数*单个物体高度
                - firstRankPosition.y - rankHeight / 2 + // 第一个物体的中心点y
                rankListBottomMargin // 底部边距
            };
        }

        public void UpdatePosition(float[] paperActiveAxisRange) {
            var dragY = DraggedGO().transform.localPosition.y;
            var tempY = dragY + describeGO.transform.localPosition.y + paperActiveAxisRange[0];
            // Unlike the rows, the description block uses the fixed describeHeight as its extent.
            describeGO.SetActive(paperActiveAxisRange[1] <= tempY - describeHeight && tempY <= paperActiveAxisRange[0]);
            for (var i = 0; i < _rankGOList.Count; i++) {
                var rank = _rankGOList[i];
                tempY = dragY + rank.transform.localPosition.y;
                var height = rankHeight / 2;
                rank.gameObject.SetActive(paperActiveAxisRange[1] <= tempY - height && tempY + height <= paperActiveAxisRange[0]);
            }
        }
    }
}
