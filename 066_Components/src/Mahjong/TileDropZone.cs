/*
 * Marks a viewport-space drop zone for dragged tiles. CheckInbound projects a tile's world
 * position through the main camera and tests it against the zone, and returns false whenever
 * isActive is off. SetTileState tracks which base tile is inside the zone through _currentTile and
 * toggles the ready-to-win effect plus a scale tween on that tile and its attached tiles. Entering
 * sets the tracked tile and scales the tiles up; leaving clears it and scales them back to 1.
 */
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;

namespace Mahjong
{
    [ExecuteInEditMode]
    public class TileDropZone : MonoBehaviour
    {
        public Rect dropZoneViewportRect;

        /// <summary>
        /// The serialized rect's x and y are treated as its center: center (0.5, 0.5) with size
        /// (0.4, 0.2) covers x 0.3 to 0.7 and y 0.4 to 0.6.
        /// </summary>
        private Rect ActualDropZoneViewportRect
        {
            get
            {
                return new Rect(dropZoneViewportRect.x - dropZoneViewportRect.width * 0.5f,
                    dropZoneViewportRect.y - dropZoneViewportRect.height * 0.5f,
                    dropZoneViewportRect.width,
                    dropZoneViewportRect.height);
            }
        }

        private Tile _currentTile;
        public bool isActive = true;
        public float dropZoneTileScale = 1.3f;


        public void SetTileState(Tile baseTile, IEnumerable<Tile> attachedTiles, bool isIn)
        {
            if (baseTile == null) return;

            // Entering again with the tracked tile, or leaving with a tile that is not the tracked
            // one, changes nothing, so effects are not toggled twice.
            if ((isIn && baseTile == _currentTile) ||
                (!isIn && baseTile != _currentTile))
            {
                return;
            }

            // The base tile comes first, followed by any attached tiles.
            var allTiles = new List<Tile>() {baseTile};
            if (attachedTiles != null)
                allTiles.AddRange(attachedTiles);

            if (isIn)
            {
                _currentTile = baseTile;
                ToggleTilesFx(allTiles, true);
            }
            else
            {
                ToggleTilesFx(allTiles, false);
                _currentTile = null;
            }
        }

        void ToggleTilesFx(IEnumerable<Tile> tiles, bool isOn)
        {
            if (tiles == null || tiles.Count() == 0) return;
            
            var seq = DOTween.Sequence();
            foreach (var tile in tiles)
            {
                tile.ToggleWinReadyFx(isOn);
                // Scales are absolute, so tiles tween to dropZoneTileScale on entry and back to 1
                // on exit over 0.2 seconds, whatever their scale was before.
                seq.Join(tile.transform
                    .DOScale(isOn?dropZoneTileScale:1f, 0.2f));
            }

            seq.SetEase(Ease.OutCubic);
        }

        public bool showDropZone = true;

        void OnGUI()
        {
        }

        Vector3 GetTileViewportPos(Tile tile)
        {
            // A null tile reports the viewport origin, which counts as inbound only if the zone
            // covers (0, 0).
            if (tile == null) return Vector3.zero;

            // Viewport x and y run from 0 to 1 across the main camera's view; the z depth is
            // ignored by CheckInbound.
            return Camera.main.WorldToViewportPoint(tile.transform.position);
        }

        public bool CheckInbound(Tile tile)
        {
            if (!isActive) return false;

            var pos2d = GetTileViewportPos(tile);

            // Bounds are inclusive on all four edges.
            return pos2d.x >= ActualDropZoneViewportRect.xMin &&
                   pos2d.x <= ActualDropZoneViewportRect.xMax &&
                   pos2d.y >= ActualDropZoneViewportRect.yMin &&
                   pos2d.y <= ActualDropZoneViewportRect.yMax;
        }
    }
}
