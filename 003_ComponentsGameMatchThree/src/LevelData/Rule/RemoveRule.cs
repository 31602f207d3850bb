/*
 * Finds lines of three or more same-type blocks through each seed, horizontally and vertically,
 * and builds a deep-cloned map with those cells emptied. Matches from all seeds are merged in a
 * HashSet, so a block shared by two lines is removed once. The derived rule skips matching and
 * empties every occupied cell.
 */
using System.Collections.Generic;
using System.Linq;
using Nornerio.Bamboo;
using UnityEngine;

namespace Components.Game.MatchThree.LevelData.Rule
{
    /// <summary>
    /// 三个消除方块规则
    /// </summary>
    public class RemoveRuleMatchThree : IRemoveRule
    {
        public RemoveResult MatchAndRemove(LevelRuntimeData runtimeData, params Block[] matchSeeds)
        {
            var result = new HashSet<Block>();
            foreach (var matchSeed in matchSeeds)
            {
                result.UnionWith(Match(runtimeData, matchSeed));
            }

            return new RemoveResult
            {
                RemovedBlocks = result.ToArray(),
                MapAfterRemoved = GetMapAfterRemoved(runtimeData, result),
                MatchSeeds = matchSeeds
            };
        }

        private HashSet<Block> Match(LevelRuntimeData runtimeData, Block matchSeed)
        {
            var result = new HashSet<Block>();
            result.UnionWith(MatchByDirection(runtimeData, matchSeed, Vector2Int.down));
            result.UnionWith(MatchByDirection(runtimeData, matchSeed, Vector2Int.right));
            return result;
        }

        /// <summary>
        /// Walks forward from the seed, then backward, while the piece type matches; the seed is
        /// added on both walks but the set keeps it once. A run shorter than three is discarded, so
        /// each axis must reach three on its own: two to the right and one to the left of the seed
        /// gives four, while one to the right and one below gives none.
        /// </summary>
        private HashSet<Block> MatchByDirection(LevelRuntimeData runtimeData, Block matchSeed, Vector2Int direction)
        {
            var result = new HashSet<Block>();

            var block = matchSeed;
            while (block != null)
            {
                if (block.PieceType != matchSeed.PieceType)
                    break;

                result.Add(block);
                block = runtimeData.LevelMap.GetBlockByCoordinate(block.Coordinate, direction);
            }

            block = matchSeed;
            while (block != null)
            {
                if (block.PieceType != matchSeed.PieceType)
                    break;

                result.Add(block);
                block = runtimeData.LevelMap.GetBlockByCoordinate(block.Coordinate, direction * -1);
            }

            if (result.Count < 3)
                result.Clear();

            return result;
        }

        protected LevelMap GetMapAfterRemoved(LevelRuntimeData runtimeData, IEnumerable<Block> removeList)
        {
            var resultMap = runtimeData.LevelMap.DeepClone();
            foreach (var removeBlock in removeList)
            {
                // Blocks is indexed by row y first, then column x.
                resultMap.Blocks[removeBlock.Coordinate.y][removeBlock.Coordinate.x] = null;
            }

            return resultMap;
        }
    }

    /// <summary>
    /// 全部消除，适用于道具之类的操作
    /// </summary>
    public class RemoveRuleMatchThreeRemoveAll : RemoveRuleMatchThree
    {
        public new RemoveResult MatchAndRemove(LevelRuntimeData runtimeData, params Block[] matchSeeds)
        {
            // The seeds play no part in choosing blocks and are only passed through into the
            // result.
            var removeList = new List<Block>();
            // Every occupied cell is added; empty cells are skipped.
            runtimeData.LevelMap.Blocks.ForEach(bs => { bs.ForEach(b => { if (b != null) removeList.Add(b); }); });

            return new RemoveResult
            {
                RemovedBlocks = removeList.ToArray(),
                MapAfterRemoved = GetMapAfterRemoved(runtimeData, removeList),
                MatchSeeds = matchSeeds
            };
        }
    }
}
