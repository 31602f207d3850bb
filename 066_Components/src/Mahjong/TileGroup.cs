/*
 * Models a set of tiles laid down from a hand and works out where each tile is placed. CreateGroup
 * picks a subclass by GroupType, Init checks the tile count against Size and stamps the group id
 * on each tile, and Sort then fixes the display order. CalculateTileTransforms places tiles left
 * to right and advances a shared xPos by reference, so several groups can be laid in one row by
 * passing the same variable. Peng and Eat groups hold three tiles; Gang groups hold four and stack
 * the fourth tile on top of the second.
 */
using System;
using System.Linq;
using UnityEngine;

namespace Mahjong
{
    public abstract class TileGroup
    {
        public int GroupId;

        /// <summary>
        /// After Sort, this order is the display order used by CalculateTileTransforms.
        /// </summary>
        public Tile[] tiles;

        public TileHand hand;

        /// <summary>
        /// Both Gang types map to GangTileGroup, with isShown true only for GangShown; any other
        /// type throws.
        /// </summary>
        public static TileGroup CreateGroup(Tile[] tiles, GroupType type, TileHand hand, int groupId)
        {
            TileGroup result;
            switch (type)
            {
                case GroupType.Peng:
                    result = new PengTileGroup();
                    break;
                case GroupType.Eat:
                    result = new EatTileGroup();
                    break;
                case GroupType.GangShown:
                case GroupType.GangHidden:
                    result = new GangTileGroup(type == GroupType.GangShown);
                    break;
                default:
                    throw new Exception("未知的操作类型: " + type);
            }

            // Init must run before Sort, because Sort reads tiles and hand.
            result.Init(tiles, hand, groupId);
            result.Sort();
            return result;
        }

        protected void Init(Tile[] tiles,
            TileHand hand,
            int groupId)
        {
            // A wrong count throws an exception whose message names the type, the expected Size
            // and the tiles passed.
            if (!CheckTileCount(tiles))
            {
                var arrayString = "null";
                if (tiles != null)
                {
                    arrayString = string.Join(",", tiles.Select(t => t.ToString()).ToArray());
                }

                throw new Exception(
                    $"{this.GetType().Name}只接受{this.Size}张牌，传了{tiles.Length}张牌，牌面为：{arrayString}"
                );
            }

            this.tiles = tiles;
            this.hand = hand;
            this.GroupId = groupId;
            foreach (var tile in tiles)
            {
                // Each tile carries the same id as its group.
                tile.GroupId = groupId;
            }
        }

        protected virtual void Sort()
        {
            // Sorts by code in ascending order and breaks ties by position in the hand; for
            // example, two tiles with code 5 at hand indices 7 and 2 end up with the index 2 tile
            // first.
            Array.Sort(tiles, (a, b) =>
            {
                var result = a.Code - b.Code;
                if (result == 0)
                {
                    result = hand.IndexOfTile(a) - hand.IndexOfTile(b);
                }

                return result;
            });
        }

        /// <summary>
        /// Both the exact tile count that Init requires and the number of transforms produced.
        /// </summary>
        public abstract int Size { get; }

        private bool CheckTileCount(Tile[] tiles)
        {
            return tiles.Length == Size;
        }

        /// <summary>
        /// Also marks each tile as Laid. With TileSize.x 1, scale 0.8 and xPos starting at 0, the
        /// tiles receive xPos 0, 0.8 and 1.6, and xPos ends at 2.4 for the next group.
        /// </summary>
        public virtual TileTransform[] CalculateTileTransforms(ref float xPos, float scale)
        {
            var tileTransforms = new TileTransform[Size];
            for (var i = 0; i < tileTransforms.Length; i++)
            {
                var tile = tiles[i];
                tile.Status = TileStatus.Laid;
                var tileTransform = new TileTransform
                {
                    tile = tile,
                    position = hand.CalcTileLocalPosition(tile, true, false, false, xPos),
                    rotation = hand.CalcTileRotation(true),
                    scale = Vector3.one * scale,
                };
                tileTransforms[i] = tileTransform;
                xPos += TileManager.Instance.TileSize.x * scale;
            }

            return tileTransforms;
        }
    }

    public class PengTileGroup : TileGroup
    {
        public override int Size { get; } = 3;
    }

    public class EatTileGroup : TileGroup
    {
        public override int Size { get; } = 3;

        /// <summary>
        /// Swaps only the first two tiles and does no sorting by code, so input [a,b,c] becomes
        /// [b,a,c]; the result depends on the order the caller passes.
        /// </summary>
        protected override void Sort()
        {
            // 将吃的牌移到开头
            var tmp = tiles[0];
            tiles[0] = tiles[1];
            tiles[1] = tmp;
        }
    }

    public class GangTileGroup : TileGroup
    {
        // 明杠还是暗杠
        public bool isShown = false;

        public GangTileGroup(bool isShown)
        {
            this.isShown = isShown;
        }

        public override int Size { get; } = 4;

        /// <summary>
        /// Applies the base Euler angles first, then rotates about the tile's own x axis by the
        /// offset.
        /// </summary>
        private Quaternion CalcLaidRotation(Vector3 baseEulerAngle, float xAngleOffset)
        {
            // 控制牌横放的偏移角度
            return Quaternion.Euler(baseEulerAngle) * Quaternion.Euler(Vector3.right * xAngleOffset);
        }

        /// <summary>
        /// Only the first three tiles advance xPos, so a Gang group takes up three tile widths, the
        /// same as the other groups.
        /// </summary>
        public override TileTransform[] CalculateTileTransforms(ref float xPos, float scale)
        {
            var tileTransforms = new TileTransform[Size];
            var fourthTilePosition = Vector3.zero;
            for (var i = 0; i < tileTransforms.Length; i++)
            {
                var tile = tiles[i];
                TileTransform tileTransform;
                // 前三张牌的位置正常计算
                if (i < 3)
                {
                    tile.Status = isShown ? TileStatus.ShownGang : TileStatus.HiddenGang;
                    tileTransform = new TileTransform
                    {
                        position = hand.CalcTileLocalPosition(tile, true, false, false, xPos),
                        // 前三张牌横放
                        rotation = isShown ? CalcLaidRotation(new Vector3(-90, -180, 0), hand.LaidAngleOffset) :
                            // 暗杠要反过来
                            CalcLaidRotation(new Vector3(90, -180, 0), hand.LaidAngleOffset),
                        scale = Vector3.one * scale,
                    };
                    // Records the middle tile's position as the base for the stacked fourth tile.
                    if (i == 1)
                    {
                        // 将第四张牌摆在第二张牌上方
                        fourthTilePosition = tileTransform.position;
                    }

                    xPos += TileManager.Instance.TileSize.x * scale;
                }
                // 第四张牌堆在第二张牌的上方
                // 因为角度计算过于复杂，故而在这里直接下定说明第四张牌的旋转角度
                else
                {
                    // The fourth tile gets the shown-gang rotation whatever the value of isShown.
                    tile.Status = TileStatus.Laid;
                    tileTransform = new TileTransform
                    {
                        position = fourthTilePosition + Vector3.up * TileManager.Instance.TileSize.z,
                        rotation = CalcLaidRotation(new Vector3(-90, -180, 0), hand.LaidAngleOffset),
                        scale = Vector3.one * scale,
                    };
                }

                // Assigned here because neither branch sets the tile in its initializer.
                tileTransform.tile = tile;
                tileTransforms[i] = tileTransform;
            }

            return tileTransforms;
        }
    }
}
