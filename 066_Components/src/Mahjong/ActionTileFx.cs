/*
 * Effect variant whose Init loads tile codes from the "tileCodes" argument into a fixed set of
 * tiles and shows only the tiles that received a positive code.
 */
using System.Collections;
using GameBase;
using UnityEngine;

namespace Mahjong
{
    public class ActionTileFx : ActionFx
    {
        public Tile[] tiles;

        public override void Init(Hashtable args)
        {
            if (tiles.Length == 0)
            {
                DebugWrapper.LogError("'Tiles are not set on: " + name, this);
                return;
            }

            foreach (var tile in tiles)
            {
                // Codes are reset first, so tiles beyond the supplied array end up hidden, as do
                // all tiles when no codes are given.
                tile.Code = 0;
            }

            if (args.ContainsKey("tileCodes"))
            {
                var codes = (int[]) args["tileCodes"];

                // Extra codes are ignored. With 3 tiles and codes {5, 12}, two tiles are filled
                // and the third stays 0 and hidden.
                var count = Mathf.Min(codes.Length, tiles.Length);

                for (var i = 0; i < count; i++)
                {
                    tiles[i].Code = codes[i];
                }
            }

            foreach (var tile in tiles)
            {
                tile.gameObject.SetActive(tile.Code > 0);
            }
        }

        protected override IEnumerator PlayOnceCoInternal()
        {
            return base.PlayOnceCoInternal();
        }
    }
}
