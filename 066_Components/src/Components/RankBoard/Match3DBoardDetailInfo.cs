/*
 * Shows a rank board's description and its reward table, or hides itself when show is false.
 */
using System.Linq;
using Components.UI;
using UnityEngine;

namespace Components.RankBoard
{
    public class Match3DBoardDetailInfo:MonoBehaviour
    {
        [SerializeField] private FlagView rankDetailText;
        [SerializeField] private Match3DBoardDetailRewardRows rewardRows;

        public void Show(RankBoardInfo info, bool show)
        {
            gameObject.SetActive(show);
            if (!show)
            {
                return;
            }
            rankDetailText.Show(info?.description,false);
            // Each tier gets a title from its rank pair: ranks {3,3} give a single-rank title and
            // {4,10} a range title; titles and cells line up by tier index.
            var titles = info?.rewards?.Select(reward =>
                reward.ranks[0] == reward.ranks[1]
                    ? $"第{reward.ranks[0]}名"
                    : $"第{reward.ranks[0]}~{reward.ranks[1]}名").ToArray();
            var cells = info?.rewards?.Select(reward =>
            {
                var seed = reward.seed;
                // A tier without a seed yields a null row of cells.
                if (seed == null)
                {
                    return null;
                }
                return seed.rewards.Select(r => new Match3DBoardDetailCell.Model() {reward=r}).ToArray();
            }).ToArray();
            rewardRows.Show(cells,titles);
        }
        
    }
}
