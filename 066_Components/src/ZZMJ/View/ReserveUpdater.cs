/*
 * Darkens the backs of a run of tiles ending at TileManager's trusted end index. When tiles are
 * drawn with a negative draw index, it gives them normal backs again and darkens a run of the same
 * length.
 */
using Mahjong;
using Mahjong.Model;
using Mahjong.Model.View;
using UnityEngine;

namespace ZZMJ.View
{
    public class ReserveUpdater : MonoBehaviour
    {
        private int ReserveCount = 0;
        
        public void DoUpdate(TilesEffectArgs args)
        {
            if(args.action == TileAction.Deal)
            {
                // The count is the negated remaining index, so it is positive only when
                // remainTileIndex is negative; otherwise UpdateReserve does nothing.
                ReserveCount = -args.cmd.GetDealArgs().remainTileIndex;
                UpdateReserve(ReserveCount, 0);
            }
            else if (args.action == TileAction.Draw && args.cmd.drawIndex < 0)
            {
                foreach(var tile in args.Tiles)
                {
                    tile.SetRenderStyle(TileRenderStyle.Normal, Tile.MaterialSlots.Back);
                }
                UpdateReserve(args.Tiles.Count, 0);
            }
        }

        private void UpdateReserve(int count, int offset)
        {
            if (ReserveCount > 0)
            {
                var tiles = TileManager.Instance.GetTiles();
                var lastEnd = TileManager.Instance.TrustedEndIndex;
                // The run is anchored at TrustedEndIndex: with end 135 and ReserveCount 4 it
                // starts at 132, and count tiles from there are darkened, so the range must fit
                // inside the tile list or GetRange throws.
                var result = tiles.GetRange(lastEnd - ReserveCount + 1 + offset, count);
                foreach (var tile in result)
                {
                    tile.SetRenderStyle(TileRenderStyle.Dark, Tile.MaterialSlots.Back);
                }
            }
        }
    }
}
