/*
 * Rule contract that matches from one or more seed blocks and reports the removed blocks in a
 * RemoveResult.
 */
using UnityEngine;

namespace Components.Game.MatchThree.LevelData
{
    /// <summary>
    /// 消除规则
    /// </summary>
    public interface IRemoveRule
    {
        RemoveResult MatchAndRemove(LevelRuntimeData runtimeData, params Block[] matchSeeds);
    }
}
