/*
 * Creates one Tile child per code, spaced by the prefab's tile width and centered on this view's
 * origin, and lets a single click callback be attached to all of them.
 */
using System;
using UnityEngine;

namespace Mahjong
{
    public class TileGroupView : MonoBehaviour
    {
        [SerializeField] Tile tilePrefab;

        public int[] TileCodes { get; private set; }

        public Tile[] tiles { get; private set; }

        /// <summary>
        /// Only valid after Create has set TileCodes, and it includes this view's local x scale.
        /// </summary>
        public float Width => transform.localScale.x * TileCodes.Length * tilePrefab.TileSize.x;

        public void Create(int[] codes)
        {
            TileCodes = codes;
            tiles = new Tile[codes.Length];
            var tileSize = tilePrefab.TileSize.x;

            // 牌组居中
            var start = -codes.Length * tileSize / 2 + tileSize / 2;
            // For example, 3 codes with tile width 1 give start -1, so the tiles sit at -1, 0 and
            // 1.
            for (var i = 0; i < codes.Length; i++)
            {
                var tile = Instantiate(tilePrefab, transform);
                tiles[i] = tile;
                tile.Code = codes[i];
                tile.transform.localPosition = new Vector3(start + tileSize * i, 0, 0);
                tile.transform.localRotation = Quaternion.identity;
            }
        }
        
        public void RegisterClick(Action onClick)
        {
            foreach(var tile in tiles)
            {
                // Assigning the callback replaces any one set earlier.
                tile.OnClick = onClick;
            }
        }
    }
}
