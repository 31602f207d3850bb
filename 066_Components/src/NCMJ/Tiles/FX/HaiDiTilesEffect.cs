/*
 * On the Deal action, darkens the back faces of the last _haidiStackCount stacks, two tiles each,
 * in the wall list. Every other action is ignored.
 */
using System.Collections.Generic;
using System.Linq;
using Mahjong;
using Mahjong.Model;
using Mahjong.Model.View;
using UnityEngine;

namespace NCMJ.Tiles.FX
{
    public class HaiDiTilesEffect : MonoBehaviour
    {
        [SerializeField]
        private int _haidiStackCount = 17;

        public void RenderHaiDiTiles(TilesEffectArgs args)
        {
            if (args.action != TileAction.Deal)
            {
                return;
            }

            List<Tile> tiles = TileManager.Instance.GetTiles();
            // With the default 17 and 136 tiles, Skip(102) darkens the final 34 tiles. With fewer
            // than 34 tiles, the count goes negative and Skip returns every tile.
            foreach (Tile tile in tiles.Skip(tiles.Count() - _haidiStackCount * 2))
            {
                tile.SetRenderStyle(TileRenderStyle.Dark, Tile.MaterialSlots.Back);
            }
        }
    }
}
