/*
 * Rule contract that produces a MapRegenerateResult from the runtime data and the level.
 */
namespace Components.Game.MatchThree.LevelData
{
    /// <summary>
    /// 地图重组规则
    /// </summary>
    public interface IMapRegenerateRule
    {
        MapRegenerateResult Regenerate(LevelRuntimeData runtimeData, Level level);
    }
}
