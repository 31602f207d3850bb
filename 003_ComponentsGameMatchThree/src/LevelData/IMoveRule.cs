/*
 * Rule contract for moving a source block against a target, returning a MoveResult.
 */
using UnityEngine.PlayerLoop;

namespace Components.Game.MatchThree.LevelData
{
    /// <summary>
    /// 移动规则
    /// </summary>
    public interface IMoveRule
    {
        MoveResult Move(LevelRuntimeData runtimeData, Block source, Block target);
    }
}
