/*
 * Adds the removed-block count times the level's ScoreCoefficient and records that gain as
 * LastAddScore; four blocks at coefficient 10 add 40.
 */
namespace Components.Game.MatchThree.LevelData.Rule
{
    /// <summary>
    /// 分数计算：消除的单位数量*基础分
    /// </summary>
    public class ScoreByCountRule : IScoreRule
    {
        public GameScore GetNewScoreWhenRemove(LevelRule levelRule, GameScore currentScore, RemoveResult removeResult)
        {
            var addScore = removeResult.RemovedBlocks.Length * levelRule.ScoreCoefficient;
            return new GameScore
            {
                Scores = currentScore.Scores + addScore,
                LastAddScore = addScore
            };
        }
    }
}
