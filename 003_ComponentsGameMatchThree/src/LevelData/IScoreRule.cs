namespace Components.Game.MatchThree.LevelData
{
    /// <summary>
    /// 得分计算规则
    /// </summary>
    public interface IScoreRule
    {
        /// <summary>
        /// 获取新的总分
        /// </summary>
        /// <param name="levelRule"></param>
        /// <param name="currentScore"></param>
        /// <param name="removeResult"></param>
        /// <returns></returns>
        GameScore GetNewScoreWhenRemove(LevelRule levelRule, GameScore currentScore, RemoveResult removeResult);
    }
}
