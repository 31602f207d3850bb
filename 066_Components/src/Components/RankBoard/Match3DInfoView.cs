/*
 * Shows a rank board's name and wrapped description, with one reward-list view per ranked reward
 * laid out downward below it. UpdateView must run UpdateInfo before SetFirstRewardPosition, so the
 * line count used is that of the new text. UpdateRewards then places views from that position. As
 * an IPaperDragged, it reports a drag range for the draggable paper and, on each position update,
 * shows only the elements that fit fully inside the given range.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Components.Prop.Fonts._3DText;
using DG.Tweening;
using Nornerio.Bamboo.Utils;
using Nornerio.CoreData.Prop;
using Nornerio.UI;
using UnityEngine;
using UnityEngine.Assertions;

namespace Components.RankBoard {
    public class Match3DInfoView : ModelingView<Match3DDetailView.Model>, IPaperDragged {
        [SerializeField] private string defaultString = string.Empty;
        [SerializeField] private float initActiveRewardBottomPositionY = -0.45f;
        [SerializeField] private float lineHeight = 0.092f;
        [SerializeField] private float topPositionY = 0.35f;
        [SerializeField] private float firstRewardMargin = 0.09f;
        [SerializeField] private TextMesh rankNameText;
        [SerializeField] private TextMeshLinesWrapper describeTextWrapper;
        [SerializeField] private Match3DInfoRewardListView rewardListPrefab;
        [SerializeField] private GameObject rewardRoot;
        [SerializeField] private float rewardHeight = 0.25f;
        [SerializeField] private float rewardListBottomMargin = 0.03f;
        [SerializeField] private GameObject draggedPaper;
        [SerializeField] private GameObject describeGO;

        private Vector3 _firstRewardPosition;
        private List<Match3DInfoRewardListView> _rewardGOList = new List<Match3DInfoRewardListView>();
        /// <summary>
        /// Each UpdateRewards call increments this, so a call whose seed loading finishes after a
        /// newer call can tell it is stale.
        /// </summary>
        private int _rewardsVersion;

        public override Task UpdateView(Match3DDetailView.Model model) {
            UpdateInfo(model.rankBoardData?.info);
            SetFirstRewardPosition();
            UpdateRewards(model.rankBoardData?.info?.rewards, model.getSeed);

            return Task.CompletedTask;
        }

        private void UpdateInfo(RankBoardInfo info) {
            if (info != null && info.rankName != null &&
                RankBoardUtil.ParsePeriodRankName(info.rankName, out var periodRankName, out var _)) {
                rankNameText.text = periodRankName;
            }
            else {
                rankNameText.text = info?.rankName;
            }

            describeTextWrapper.SetTextMeshWithWrap(info?.description ?? defaultString);
        }

        private void SetFirstRewardPosition() {
            var lines = describeTextWrapper.Lines;
            // The list starts below the wrapped description. With 3 lines and the defaults, y =
            // 0.35 - 3 * 0.092 - 0.09 = -0.016.
            var y = topPositionY - lines * lineHeight - firstRewardMargin;
            _firstRewardPosition = new Vector3(0, y);
        }
        
        private async void UpdateRewards(RankReward[] rewardArray, System.Func<string, Task<PropertySeed>> getSeed) {
            var version = ++_rewardsVersion;
            foreach (var reward in _rewardGOList) {
                Destroy(reward.gameObject);
            }
            
            _rewardGOList = new List<Match3DInfoRewardListView>();
            
            // Only rewards with a seed id are kept; a null or empty result ends the call with no
            // views.
            var rewards = rewardArray?.Where(x => x.seedId != null).ToArray();
            
            if (rewards.SafeLength() <= 0) {
                return;
            }
            var currentPosition = _firstRewardPosition;
            // Seeds are fetched in parallel. Task.WhenAll returns them in the order of the
            // rewards, so seeds[i] belongs to rewards[i].
            var seeds = await Task.WhenAll(rewards.Select(x => getSeed(x.seedId)).ToArray());
            // A newer UpdateRewards call has started meanwhile, so this one adds nothing and
            // leaves the layout to the newest call.
            if (version != _rewardsVersion) {
                return;
            }

            for (var i = 0; i < rewards.SafeLength(); i++) {
                var reward = rewards[i];
                reward.seed = seeds[i];
                var rewardListView = Instantiate(rewardListPrefab, rewardRoot.transform);
                // ranks[0] and ranks[1] become the Min and Max shown by the list view. The seed's
                // rewards pass through Match3DBoardView.SortSingleRankRewards first.
                rewardListView.UpdateView(new Match3DInfoRewardListView.Model {
                    rankRange = new ViewComponents.Data.IntRange((int)reward.ranks[0], (int)reward.ranks[1]),
                    rewards = Match3DBoardView.SortSingleRankRewards(reward.seed.rewards)
                });
                // Views that start below initActiveRewardBottomPositionY begin hidden. Starting
                // from -0.016 with height 0.25, the third view sits at -0.516 and starts inactive.
                if (currentPosition.y < initActiveRewardBottomPositionY) {
                    rewardListView.gameObject.SetActive(false);
                }

                rewardListView.transform.localPosition = currentPosition;
                _rewardGOList.Add(rewardListView);
                currentPosition = new Vector3(currentPosition.x, currentPosition.y - rewardHeight, currentPosition.z);
            }
        }

        public GameObject DraggedGO() {
            return draggedPaper;
        }

        public AxisType ActiveAxis() {
            return AxisType.Y;
        }

        /// <summary>
        /// The upper end is the list height, minus the first view's centre offset, plus the bottom
        /// margin. For example, 3 views from -0.016 give 0.75 + 0.016 - 0.125 + 0.03 = 0.671.
        /// </summary>
        public float[] ActiveAxisRange() {
            return new[] {
                0,
                rewardHeight * _rewardGOList.Count // 物体数*单个物体高度
                - _firstRewardPosition.y - rewardHeight / 2 + // 第一个物体的中心点y
                rewardListBottomMargin // 底部边距
            };
        }

        /// <summary>
        /// An element is shown only when it lies wholly between paperActiveAxisRange[1] below and
        /// paperActiveAxisRange[0] above, after adding the paper's current y. The description's
        /// extent is its line count plus one line, and each reward view is judged by its centre
        /// plus or minus half of rewardHeight.
        /// </summary>
        public void UpdatePosition(float[] paperActiveAxisRange) {
            var dragY = DraggedGO().transform.localPosition.y;
            var tempY = dragY + describeGO.transform.localPosition.y + paperActiveAxisRange[0];
            var lines = describeTextWrapper.Lines + 1;
            describeGO.SetActive(paperActiveAxisRange[1] <= tempY - lines * lineHeight && tempY <= paperActiveAxisRange[0]);
            for (var i = 0; i < _rewardGOList.Count; i++) {
                var reward = _rewardGOList[i];
                tempY = dragY + reward.transform.localPosition.y;
                var height = rewardHeight / 2;
                reward.gameObject.SetActive(paperActiveAxisRange[1] <= tempY - height && tempY + height <= paperActiveAxisRange[0]);
            }
        }
    }
}
