namespace Components.Game.MatchThree.LevelData
{
    /// <summary>
    /// 游戏结束规则
    /// </summary>
    public interface IGameOverRule
    {
        /// <summary>
        /// 获取游戏结果
        /// </summary>
        /// <param name="runtimeData"></param>
        /// <returns></returns>
        GameResult GetGameResult(LevelRuntimeData runtimeData, Level level, long currentMilliSeconds);
    }
}
