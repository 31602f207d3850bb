/*
 * Test component for dragging tiles with the mouse. A press picks a tile by raycast, and holding
 * moves it toward the cursor and turns it toward the camera while the attached tiles follow
 * rigidly. On release the tile either stays in the drop zone or tweens back to where it started.
 * The picked tile, its starting pose and the attached tiles' relative poses are kept between
 * frames, and each assignment of the drop-zone flag is pushed to dropZone.
 */
using DG.Tweening;
using UnityEngine;

namespace Mahjong.Tests
{
    public class TestTileDragging : MonoBehaviour
    {
        public TileDropZone dropZone;

        public float dragSpeed = 30f;
        public float damping = 10f;
        public float distanceToCam = 1f;
        public Tile[] attachedTiles;

        private Tile _touchingTile;
        private Vector3 _touchingTileOriginalPos;
        private Quaternion _touchingTileOriginalRot;
        /// <summary>
        /// Pose of each attached tile in the touched tile's local space, filled on press and
        /// applied on every drag frame; index i matches attachedTiles[i].
        /// </summary>
        private TileTransform[] _attachedRelativeTransforms;
        private bool _isInDropZone;
        bool IsInDropZone
        {
            get { return _isInDropZone; }
            // The setter forwards every assignment to dropZone, even when the value is unchanged,
            // so it runs on each drag frame.
            set
            {
                _isInDropZone = value;
                dropZone.SetTileState(_touchingTile, attachedTiles, _isInDropZone);
            }
        }

        void Update()
        {
            if(Input.GetMouseButtonDown(0))
            {
                var tile = RaycastMouseToTile();
                _touchingTile = tile;
                if (tile != null)
                {
                    _touchingTileOriginalPos = tile.transform.position;
                    _touchingTileOriginalRot = tile.transform.rotation;
                    InitAttachedTiles();
                }
            }
            // A press, a drag and a release can all be handled in one frame; with no tile picked,
            // the rest is skipped.
            if (_touchingTile == null)
                return;
            if(Input.GetMouseButton(0) && _touchingTile)
            {
                //Dragging
                var mousePos = Input.mousePosition;
                mousePos.z = distanceToCam;
                var targetPos = Camera.main.ScreenToWorldPoint(mousePos);
                // Frame-rate based smoothing on unscaled time: with dragSpeed 30 at 60 fps the
                // factor is 0.5, so the tile covers half the remaining distance each frame. Lerp
                // clamps factors above 1, which snaps the tile to the target.
                _touchingTile.transform.position = Vector3.Lerp(_touchingTile.transform.position, targetPos, dragSpeed * Time.unscaledDeltaTime);
                // The tile turns to face the camera, smoothed the same way using damping.
                var lookAtRot = Quaternion.LookRotation(Camera.main.transform.position - _touchingTile.transform.position);
                _touchingTile.transform.rotation = Quaternion.Slerp(_touchingTile.transform.rotation, lookAtRot, damping * Time.unscaledDeltaTime);
                TransformAttachedTiles();
                IsInDropZone = dropZone.CheckInbound(_touchingTile);
            }
            if(Input.GetMouseButtonUp(0))
            {
                //Done dragging
                if (!IsInDropZone)
                {
                    _touchingTile.transform.DOMove(_touchingTileOriginalPos, .2f);
                    _touchingTile.transform.DORotateQuaternion(_touchingTileOriginalRot, .2f);
                }
                // Set while _touchingTile is still assigned, because the setter passes the touched
                // tile to dropZone; clearing the tile first would pass null.
                IsInDropZone = false;
                _touchingTile = null;
            }
        }

        Tile RaycastMouseToTile()
        {
            var camRay = Camera.main.ScreenPointToRay (Input.mousePosition);
            // Only colliders on the Cards layer within 10 units count, and the Tile is looked up
            // on the hit object or its parents.
            if (Physics.Raycast(camRay, out var raycastHit, 10f, LayerMask.GetMask("Cards"))) 
            { 
                return raycastHit.collider.gameObject.GetComponentInParent<Tile>();
            }
            return null;
        }

        void InitAttachedTiles()
        {
            // Reset first so that an empty attachedTiles leaves no poses from an earlier drag.
            _attachedRelativeTransforms = null;
            if (attachedTiles == null || attachedTiles.Length == 0)
                return;
            _attachedRelativeTransforms = new TileTransform[attachedTiles.Length];
            for (int i = 0; i < attachedTiles.Length; i++)
            {
                var attachedTileTr = attachedTiles[i].transform;
                var touchingTileTr = _touchingTile.transform;
                // Relative scale is the per-axis ratio, e.g. an attached scale of 2 over a
                // touching scale of 1 gives 2, which TransformAttachedTiles multiplies back in.
                var relativeTr = new TileTransform
                {
                    position = touchingTileTr.InverseTransformPoint(attachedTileTr.position),
                    rotation = Quaternion.Inverse(touchingTileTr.rotation) * attachedTileTr.rotation,
                    scale = new Vector3(attachedTileTr.localScale.x / touchingTileTr.localScale.x, attachedTileTr.localScale.y / touchingTileTr.localScale.y, attachedTileTr.localScale.z / touchingTileTr.localScale.z)
                };
                _attachedRelativeTransforms[i] = relativeTr;
            }
        }

        void TransformAttachedTiles()
        {
            if (attachedTiles == null || attachedTiles.Length == 0 || _attachedRelativeTransforms == null || _attachedRelativeTransforms.Length == 0)
                return;
            for (int i = 0; i < attachedTiles.Length; i++)
            {
                var tileTr = attachedTiles[i].transform;
                var relativeTr = _attachedRelativeTransforms[i];
                var touchingTileTr = _touchingTile.transform;
                // Reapplies the stored relative pose so the attached tiles keep their offset,
                // rotation and scale relative to the dragged tile.
                tileTr.position = touchingTileTr.TransformPoint(relativeTr.position);
                tileTr.rotation = touchingTileTr.rotation * relativeTr.rotation;
                tileTr.localScale = new Vector3(touchingTileTr.localScale.x * relativeTr.scale.x, touchingTileTr.localScale.y * relativeTr.scale.y, touchingTileTr.localScale.z * relativeTr.scale.z);
            }
        }


    }
}
