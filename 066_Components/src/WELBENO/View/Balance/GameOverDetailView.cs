/*
 * Fills the game-over detail panel from the outcome type and the two team scores. A normal win
 * shows the score block, with the higher score as the winner's and the lower as the loser's. Any
 * other outcome hides that block and shows a text tag instead, set by SetGameOverTagTip.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

namespace WELBENO.View.Balance
{
    /// <summary>
    /// 游戏结束除了谁上游还有更小比率的动画
    /// </summary>
    public partial class GameOverDetailView : MonoBehaviour
    {
        [SerializeField]
        Text gameOverTag;
        [SerializeField]
        GameObject TeamScoreDetail;
        [SerializeField]
        Text winTeamScoreText;
        [SerializeField]
        Text loseTeamScoreText;

        const string ShuangGuanTip = "双关";
        const string TieTip = "平局";
        public void Set(GameOverType gameOverType, int redTeamScore, int blueTeamScore)
        {
            var normalWin = gameOverType == GameOverType.NormalWin;
            TeamScoreDetail.SetActive(normalWin);
            gameOverTag.gameObject.SetActive(!normalWin);
            if (normalWin)
            {
                // Scores are ordered by value, not by team: red 3 and blue 7 show 7 as the winning
                // score and 3 as the losing one.
                var bigScore = Math.Max(redTeamScore, blueTeamScore);
                var smallScore = Math.Min(redTeamScore, blueTeamScore);
                winTeamScoreText.text = bigScore.ToString();
                loseTeamScoreText.text = smallScore.ToString();
            }
            else
            {
                SetGameOverTagTip(gameOverType);
            }
        }

        private void SetGameOverTagTip(GameOverType gameOverType)
        {
            // This is reached only when the outcome is not NormalWin.
            switch (gameOverType)
            {
                // Outcomes other than these two leave the tag's previous text unchanged.
                case GameOverType.ShuangGuanWin:
                    gameOverTag.text = ShuangGuanTip;
                    break;
                case GameOverType.Tie:
                    gameOverTag.text = TieTip;
                    break;
            }
        }
    }
}
