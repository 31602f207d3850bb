/*
 * Fills one leaderboard row with rank, name and score.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Components.RankBoard
{
    public class RankItem : MonoBehaviour
    {
        public Text rankText;
        public Text nameText;
        public Text scoreText;

        public void UpdateUI(Rank rank)
        {
            // A null rank and a rank flagged isNotOnBoard both show the not-ranked label; only the
            // null case also blanks the name and score.
            if (rank == null)
            {
                rankText.text = "未上榜";
                nameText.text = string.Empty;
                scoreText.text = string.Empty;
            }
            else
            {
                rankText.text = rank.isNotOnBoard ? "未上榜" : rank.rank.ToString();
                nameText.text = rank.rankKey;
                scoreText.text = rank.score.ToString();
            }
        }
    }
}
