/*
 * Ends the game once the current time in milliseconds reaches the countdown's end time, and ranks
 * the current score against the level's score thresholds.
 */
using Components.Game.MatchThree.Config;

namespace Components.Game.MatchThree.LevelData.Rule
{
    /// <summary>
    /// 时间限制，时间到则游戏结束
    /// </summary>
    public class GameOverTimeLimitRule : IGameOverRule
    {
        public GameResult GetGameResult(LevelRuntimeData runtimeData, Level level, long currentMilliSeconds)
        {
            var scoreLevelThresholds = level.LevelRule.ScoreLevelThreshold;
            return new GameResult()
            {
                IsGameOver = currentMilliSeconds >= runtimeData.CountDown.EndMilliSeconds,
                ScoreLevel = GetScoreLevel(runtimeData.Score.Scores, level.LevelRule.ScoreLevelThreshold),
            };
        }

        /// <summary>
        /// Returns the index of the first threshold the score is below; with thresholds {100, 200,
        /// 300}, a score of 150 gives 1 and a score of 300 gives 3.
        /// </summary>
        private int GetScoreLevel(int score, int[] scoreThresholds)
        {
            for (var i = 0; i < scoreThresholds.Length; i++)
            {
                if (score < scoreThresholds[i])
                    return i;
            }

            return scoreThresholds.Length;
        }
    }
}
