/*
 * Turns the front face green for each tile in the effect arguments whose context is an
 * NCMJTileContext and whose checkShangJing accepts its code. A null list, null tiles and other
 * context types are skipped.
 */
using Mahjong;
using Mahjong.Model.View;
using UnityEngine;

namespace NCMJ.Tiles.FX
{
    public class JingTilesEffect : MonoBehaviour
    {
        public void HighlightJingTiles(TilesEffectArgs args)
        {
            if (args.Tiles == null)
            {
                return;
            }

            foreach (Tile tile in args.Tiles)
            {
                if(tile == null)
                {
                    continue;
                }
                
                // The as-cast yields null for any other context type, which the check below then
                // skips.
                NCMJTileContext context = tile.context as NCMJTileContext;
                if (context != null)
                {
                    if (context.checkShangJing(tile.Code))
                    {
                        tile.SetRenderStyle(TileRenderStyle.Green, Tile.MaterialSlots.Front);
                    }
                }
            }
        }
    }
}
