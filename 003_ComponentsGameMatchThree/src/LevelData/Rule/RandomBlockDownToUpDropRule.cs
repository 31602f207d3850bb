/*
 * Refills empty cells column by column on a deep clone: each empty cell, scanned from the largest
 * y down to 0, takes the nearest block at a smaller y, and once none remain it receives a new
 * random piece treated as coming from a negative row outside the map.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Components.Game.MatchThree.LevelData.Rule
{
    /// <summary>
    /// 方块下落补位，空位由随机生成的方块填充
    /// </summary>
    public class RandomBlockDownToUpDropRule : IMapRegenerateRule
    {
        public MapRegenerateResult Regenerate(LevelRuntimeData runtimeData, Level level)
        {
            var resultMap = runtimeData.LevelMap.DeepClone();
            var droppedBlocks = new List<BlockChange>();
            var createdBlocks = new List<BlockChange>();
            var size = resultMap.GetSize();

            for (var x = 0; x < size.x; x++)
            {
                // offset is the current gap size and carries down the column because every cell it
                // skips has already been emptied. Example with rows 0 to 3 holding B, A, empty,
                // empty: row 3 takes A from row 1, row 2 takes B from row 0, and rows 1 and 0 get
                // new pieces from rows -1 and -2.
                var offset = 1;
                for (var y = size.y - 1; y >= 0; y--)
                {
                    var coordinate = new Vector2Int(x, y);
                    if (resultMap.GetBlockByCoordinate(coordinate, Vector2Int.zero) != null)
                        continue;

                    Vector2Int sourceCoordinate;
                    Block sourceBlock;
                    while (true)
                    {
                        sourceCoordinate = coordinate + Vector2Int.down * offset;
                        if (sourceCoordinate.y >= 0)
                        {
                            sourceBlock = resultMap.GetBlockByCoordinate(sourceCoordinate, Vector2Int.zero);
                            resultMap.Clear(sourceCoordinate);
                        }
                        else
                        {
                            sourceBlock = new Block(sourceCoordinate, RandomPieceType(level.LevelRule.MaxBlockTypeCount, runtimeData.RandomGenerator));
                        }

                        if (sourceBlock != null)
                            break;

                        offset++;
                    }

                    // Moves from inside the map are recorded as drops, new pieces as creations.
                    var newBlock = sourceBlock.CopyWithNewCoordinate(coordinate);
                    resultMap.SetBlockByCoordinate(newBlock);
                    (sourceCoordinate.y >= 0 ? droppedBlocks : createdBlocks).Add(new BlockChange(sourceBlock, newBlock));
                }
            }

            return new MapRegenerateResult(resultMap, createdBlocks, droppedBlocks);
        }

        private PieceType RandomPieceType(int typeCount, RandomGenerator randomGenerator)
        {
            // Counts the enum names minus one; asking for more types than that throws.
            var maxTypeCount = Enum.GetNames(typeof(PieceType)).Length - 1;
            if (maxTypeCount < typeCount)
                throw new Exception($"随机种类数量{typeCount}超出最大种类数量{maxTypeCount}");

            return (PieceType)randomGenerator.GetRandomNum(1, typeCount + 1);
        }
    }
}
