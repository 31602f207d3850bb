/*
 * Result of regenerating the map: the new map and two separate sequences of block changes, stored
 * as passed in without copying.
 */
using System.Collections.Generic;

namespace Components.Game.MatchThree.LevelData
{
    public class MapRegenerateResult
    {
        public readonly LevelMap LevelMap;
        public readonly IEnumerable<BlockChange> NewBlockChanges;
        public readonly IEnumerable<BlockChange> ExistedBlockChanges;


        public MapRegenerateResult(LevelMap levelMap, IEnumerable<BlockChange> newBlockChanges, IEnumerable<BlockChange> existedBlockChanges)
        {
            LevelMap = levelMap;
            NewBlockChanges = newBlockChanges;
            ExistedBlockChanges = existedBlockChanges;
        }
    }
}
