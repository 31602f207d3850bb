/*
 * Board storage as jagged arrays indexed [y][x], with blocks and floors in separate grids whose
 * rows may differ in length. Coordinate helpers check bounds and return null or false off the
 * board instead of throwing, and writes go to the cell named by the block's own Coordinate.
 * DeepClone gives a fully separate copy, and enumeration walks every block cell row by row.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Components.Game.MatchThree.LevelData
{
    [System.Serializable]
    public class LevelMap : IEnumerable<Block>
    {
        public Block[][] Blocks;
        public Floor[][] Floors;

        /// <summary>
        /// Copies row lengths and null cells exactly, with a new Block or Floor per filled cell so
        /// edits to the copy never reach this map; a null grid stays null, but every row must be
        /// non-null.
        /// </summary>
        public LevelMap DeepClone()
        {
            LevelMap levelMap = new LevelMap();
            if (Blocks != null)
            {
                levelMap.Blocks = new Block[Blocks.Length][];
                for (int y = 0; y < Blocks.Length; y++)
                {
                    levelMap.Blocks[y] = new Block[Blocks[y].Length];
                    for (int x = 0; x < levelMap.Blocks[y].Length; x++)
                    {
                        if (Blocks[y][x] != null)
                        {
                            levelMap.Blocks[y][x] = new Block()
                            {
                                Coordinate = Blocks[y][x].Coordinate,
                                PieceType = Blocks[y][x].PieceType
                            };
                        }
                    }
                }
            }
            
            if (Floors != null)
            {
                levelMap.Floors = new Floor[Floors.Length][];
                for (int y = 0; y < Floors.Length; y++)
                {
                    levelMap.Floors[y] = new Floor[Floors[y].Length];
                    for (int x = 0; x < levelMap.Floors[y].Length; x++)
                    {
                        if (Floors[y][x] != null)
                        {
                            levelMap.Floors[y][x] = new Floor()
                            {
                                Coordinate = Floors[y][x].Coordinate,
                                BackgroundType = Floors[y][x].BackgroundType
                            };
                        }
                    }
                }
            }

            return levelMap;
        }

        /// <summary>
        /// Adds the offset to the origin, then checks the row and that row's own length. Example:
        /// origin (2, 3) with offset (1, 0) reads Blocks[3][3], or returns null if row 3 has three
        /// or fewer cells; null also marks an empty cell.
        /// </summary>
        public Block GetBlockByCoordinate(Vector2Int origin, Vector2Int coordinateOffset = default)
        {
            Vector2Int coordinate = new Vector2Int(origin.x + coordinateOffset.x, origin.y + coordinateOffset.y);
            if (coordinate.y < 0 || coordinate.y >= Blocks.Length)
            {
                return null;
            }
            
            if (coordinate.x < 0 || coordinate.x >= Blocks[coordinate.y].Length)
            {
                return null;
            }

            return this.Blocks[coordinate.y][coordinate.x];
        }


        /// <summary>
        /// Replaces whatever sits at the block's own Coordinate; returns false and changes nothing
        /// when that cell is off the board.
        /// </summary>
        public bool SetBlockByCoordinate(Block newBlock)
        {
            return this.SetBlockByCoordinate(newBlock.Coordinate, newBlock);
        }
        
        private bool SetBlockByCoordinate(Vector2Int coordinate, Block newBlock)
        {
            if (coordinate.y < 0 || coordinate.y >= Blocks.Length)
            {
                return false;
            }
            
            if (coordinate.x < 0 || coordinate.x >= Blocks[coordinate.y].Length)
            {
                return false;
            }

            this.Blocks[coordinate.y][coordinate.x] = newBlock;
            return true;
        }

        /// <summary>
        /// Empties the given cell by writing null; returns false when it is off the board.
        /// </summary>
        public bool Clear(Vector2Int newBlock)
        {
            return this.SetBlockByCoordinate(newBlock, null);
        }

        public Vector2Int GetSize()
        {
            // Width is the longest row and height the row count; Append(0) stops Max throwing when
            // there are no rows. Example: rows of 3, 5 and 4 cells give (5, 3).
            return new Vector2Int(Blocks.Select(r => r.Length).Append(0).Max(), Blocks.Length);
        }

        /// <summary>
        /// Yields row by row including empty cells, so callers can receive null.
        /// </summary>
        public IEnumerator<Block> GetEnumerator()
        {
            foreach (Block[] blocks in Blocks)
            {
                foreach (Block block in blocks)
                {
                    yield return block;
                }
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
