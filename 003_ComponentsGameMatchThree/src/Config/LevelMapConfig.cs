/*
 * Builds the starting board from a grid of per-cell settings. CreateLevelMap walks the rows of
 * MapItemConfigs and creates one Block and one Floor per cell, in two arrays of the same shape,
 * with the row index as y and the column index as x. Pieces are either fixed or drawn at random,
 * and floors are either fixed or taken from a two-cell chess palette in the first row. Once every
 * cell exists, ChangeRemovableBlocks rerolls random pieces that already form a removable match.
 */
using System;
using Components.Game.MatchThree.LevelData;
using Components.Game.MatchThree.LevelData.Rule;
using UnityEngine;

namespace Components.Game.MatchThree.Config
{
    [Serializable]
    public class LevelMapConfig
    {
        /// <summary>
        /// Each outer entry is one row, and each row keeps its own length, so the board need not be
        /// rectangular.
        /// </summary>
        public LevelMapUnitConfigArray[] MapItemConfigs;
        /// <summary>
        /// Random pieces are drawn with a lower bound of 1, which skips PieceType.None, and an
        /// upper bound of this value plus 1.
        /// </summary>
        public int MaxPieceTypeCount;

        /// <summary>
        /// Unity does not serialize nested arrays directly, so each row is wrapped in this class.
        /// </summary>
        [Serializable]
        public class LevelMapUnitConfigArray
        {
            public LevelMapUnitConfig[] Array;
        }
    }

    public static class LevelMapCreator
    {
        public static LevelMap CreateLevelMap(LevelConfig levelConfig, RandomGenerator randomGenerator)
        {
            var levelMapConfig = levelConfig.LevelMapConfig;
            var levelRule = levelConfig.LevelRule;

            int maxPieceTypeCount = levelMapConfig.MaxPieceTypeCount;
            var levelMap = new LevelMap();

            levelMap.Blocks = new Block[levelMapConfig.MapItemConfigs.Length][];
            levelMap.Floors = new Floor[levelMapConfig.MapItemConfigs.Length][];

            for (int i = 0; i < levelMapConfig.MapItemConfigs.Length; i++)
            {
                levelMap.Blocks[i] = new Block[levelMapConfig.MapItemConfigs[i].Array.Length];
                levelMap.Floors[i] = new Floor[levelMapConfig.MapItemConfigs[i].Array.Length];
                for (int j = 0; j < levelMapConfig.MapItemConfigs[i].Array.Length; j++)
                {
                    var coordinate = new Vector2Int(j, i);
                    var unitConfig = levelMapConfig.MapItemConfigs[i].Array[j];

                    levelMap.Blocks[i][j] = CreateBlock(unitConfig, randomGenerator, maxPieceTypeCount, coordinate);

                    levelMap.Floors[i][j] = CreateFloor(levelMapConfig, unitConfig, coordinate);
                }
            }

            // Runs only after every cell has a block, so the match test sees the complete board.
            ChangeRemovableBlocks(levelMapConfig, levelRule, levelMap, randomGenerator, maxPieceTypeCount);

            return levelMap;
        }

        private static void ChangeRemovableBlocks(LevelMapConfig levelMapConfig, LevelRule levelRule,
            LevelMap levelMap, RandomGenerator randomGenerator, int maxPieceTypeCount)
        {
            // A temporary runtime data object that holds only this map lets the remove rule run
            // before any game exists.
            var tmpLevelRuntimeData = new LevelRuntimeData
            {
                LevelMap = levelMap
            };

            var removeRule = RuleCreator.CreateRule(levelRule.RemoveRuleType);

            bool hasFoundRemoveableBlocks;
            var count = 0;
            do
            {
                hasFoundRemoveableBlocks = false;
                count++;

                for (int i = 0; i < levelMap.Blocks.Length; i++)
                {
                    var yArray = levelMap.Blocks[i];
                    for (int j = 0; j < yArray.Length; j++)
                    {
                        // Cells with a Defined piece are never rerolled; only the Random seed cell
                        // changes, even when a Defined neighbour is part of the match.
                        if (levelMapConfig.MapItemConfigs[i].Array[j].BlockPieceConfig.PieceConfigType ==
                            PieceConfigType.Defined)
                            continue;

                        var block = yArray[j];
                        var removeResult = removeRule.MatchAndRemove(tmpLevelRuntimeData, block);
                        var removeCount = removeResult.RemovedBlocks.Length;
                        if (removeCount <= 0)
                            continue;

                        hasFoundRemoveableBlocks = true;
                        // The current type goes into the exclusion list, so the redraw uses the
                        // same bounds as CreateBlock but leaves out the piece that matched.
                        block.PieceType = (PieceType) randomGenerator.GetRandomNumExcept(
                            1, maxPieceTypeCount + 1, new[] {(int) block.PieceType});
                    }
                }

                // count reaches 11 on the eleventh pass, so the loop stops after at most 11 passes
                // even if that pass still rerolled a block.
                if (count > 10)
                {
                    break;
                }
            } while (hasFoundRemoveableBlocks);
        }

        private static Block CreateBlock(LevelMapUnitConfig unitConfig, RandomGenerator randomGenerator,
            int maxPieceTypeCount, Vector2Int coordinate)
        {
            var block = new Block();
            block.Coordinate = coordinate;
            switch (unitConfig.BlockPieceConfig.PieceConfigType)
            {
                case PieceConfigType.Defined:
                    block.PieceType = unitConfig.BlockPieceConfig.DefinedType;
                    break;
                case PieceConfigType.Random:
                    block.PieceType =
                        (PieceType) randomGenerator.GetRandomNum(1, maxPieceTypeCount + 1);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            return block;
        }

        private static Floor CreateFloor(LevelMapConfig levelMapConfig, LevelMapUnitConfig unitConfig,
            Vector2Int coordinate)
        {
            var floor = new Floor();
            floor.Coordinate = coordinate;
            switch (unitConfig.FloorBackgroundConfig.BackgroundConfigType)
            {
                case BackgroundConfigType.Defined:
                    floor.BackgroundType = unitConfig.FloorBackgroundConfig.DefinedType;
                    break;
                case BackgroundConfigType.Chess:
                    // Chess turns the cell into index 0 or 1 and copies DefinedType from that cell
                    // of row 0. The first two cells of the first row therefore act as the palette,
                    // and row 0 needs at least two cells. For (3,4) the index is 1; for (2,4) it
                    // is 0.
                    var chessColor = GetChessColor(floor);
                    var backgroundType = levelMapConfig.MapItemConfigs[0].Array[chessColor].FloorBackgroundConfig
                        .DefinedType;
                    floor.BackgroundType = backgroundType;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            return floor;
        }

        private static int GetChessColor(Floor floor)
        {
            // Returns 1 when x + y is odd and 0 when it is even; adding 2 does not change the
            // parity.
            return (floor.Coordinate.x + floor.Coordinate.y + 2) % 2 != 0 ? 1 : 0;
        }
    }
}
