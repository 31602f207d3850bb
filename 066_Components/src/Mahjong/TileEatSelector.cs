/*
 * Shows a floating row of candidate groups beside the related hand tiles and reports which plan
 * the player clicked. Show builds each displayed group by adding the last discarded tile's code to
 * a plan and sorting it from high to low. It hands these groups to TileGroupViewManager, places
 * the row at the average position of the related tiles raised by offsetY, and wires each group's
 * click to raise OnSelected. While enabled, it is registered with TileInputManager as a handler
 * that treats only tiles inside the shown groups as interactable and never allows dragging.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Mahjong
{
    public class TileEatSelector : MonoBehaviour, ITileInputHandler
    {
        [SerializeField] TileGroupViewManager tileGroupViewManager;
        [SerializeField] float offsetY = 0.1f;

        /// <summary>
        /// Receives the related tiles that match the clicked plan's codes, not the discarded tile;
        /// the sequence is lazy and is evaluated when the subscriber enumerates it.
        /// </summary>
        public Action<IEnumerable<Tile>> OnSelected;

        /// <summary>
        /// Created on the first Show and cleared on every later call, so one list is reused across
        /// calls.
        /// </summary>
        private List<int[]> showCodes;

        public void Show(List<int[]> planCodes, List<Tile> relatedTiles)
        {
            if (showCodes == null)
            {
                showCodes = new List<int[]>();
            }

            showCodes.Clear();

            tileGroupViewManager.Clear();

            var showAdd = TileManager.Instance.LastDiscardedTile;

            // With no last discarded tile, code 1 is appended instead.
            var add = showAdd != null ? showAdd.Code : 1;

            foreach (var code in planCodes)
            {
                // For example, plan {3,4} with discard 5 becomes {5,4,3}; Append builds a new
                // sequence, so planCodes itself is left unchanged.
                showCodes.Add(code.Append(add).OrderByDescending(x => x).ToArray());
            }

            // Activating the object runs OnEnable, which registers this handler with the input
            // manager.
            gameObject.SetActive(true);

            tileGroupViewManager.Create(showCodes);

            // 旋转和位置使其方便操作
            tileGroupViewManager.transform.rotation = relatedTiles[0].transform.rotation;
            tileGroupViewManager.transform.position = CenterOfTransforms(relatedTiles.Select(x => x.transform));
            // Space.Self moves along the row's own up axis, so this must follow the rotation set
            // above.
            tileGroupViewManager.transform.Translate(new Vector3(0, offsetY, 0), Space.Self);

            // 让三个组拥有悬浮特效
            // 注册点击回调
            var tileGroupViews = tileGroupViewManager.TileGroupViews;
            for (var i = 0; i < tileGroupViews.Length; i++)
            {
                foreach (var tile in tileGroupViews[i].tiles)
                {
                    tile.ToggleWinReadyFx(true);
                }

                // Each closure needs its own copy; if it captured i, every click would see the
                // value left after the loop, which is out of range.
                var index = i;
                tileGroupViews[i].RegisterClick(() =>
                {
                    // Reads planCodes rather than showCodes, so the discarded tile is left out;
                    // the indices match because showCodes was filled in planCodes order.
                    var selectedCode = planCodes[index];
                    var selectedTiles = selectedCode.Select(code => relatedTiles.FirstOrDefault(tile => tile.Code == code));
                    OnSelected?.Invoke(selectedTiles);
                });
            }
        }

        /// <summary>
        /// Averages world positions; for example, tiles at x=0 and x=2 give x=1. An empty input
        /// divides by zero and gives NaN components.
        /// </summary>
        private Vector3 CenterOfTransforms(IEnumerable<Transform> transforms)
        {
            Vector3 center = default;

            foreach (var trans in transforms)
            {
                center += trans.position;
            }

            return center / transforms.Count();
        }

        #region 回调

        #region 公开的碰撞回调

        /// <summary>
        /// Registration is skipped when no TileInputManager exists.
        /// </summary>
        private void OnEnable()
        {
            if (TileInputManager.HasInstance)
            {
                TileInputManager.Instance.Register(this);
            }
        }

        private void OnDisable()
        {
            if (TileInputManager.HasInstance)
            {
                TileInputManager.Instance.Unregister(this);
            }
        }

        // 将是否可交互设置为某个值
        public void SetInteractable(bool isInteractable)
        {
        }

        /// <summary>
        /// Returns false before any group has been created. Views that Unity has destroyed compare
        /// equal to null and are skipped.
        /// </summary>
        public bool IsTileInteractable(Tile tile)
        {
            var groups = tileGroupViewManager.TileGroupViews;
            if (groups == null)
            {
                return false;
            }

            foreach (var group in groups)
            {
                if (group == null)
                {
                    continue;
                }

                if (group.tiles.Contains(tile))
                {
                    return true;
                }
            }

            return false;
        }

        public bool IsTileDraggable(Tile tile)
        {
            return false;
        }

        /// <summary>
        /// No other tiles move together with the hovered tile.
        /// </summary>
        public void OnMouseEnter(Tile tile, out Tile[] attachedTiles, InputEventArgs e)
        {
            attachedTiles = new Tile[0];
        }

        public void OnMouseLeave(Tile leaveTile, Tile[] attachedTiles, Tile enterTile, InputEventArgs e)
        {
        }

        /// <summary>
        /// Clicks are handled through the callbacks that Show sets with RegisterClick, so this
        /// method does nothing.
        /// </summary>
        public void OnClick(Tile tile, Tile[] attachedTiles, bool isFirstClick, InputEventArgs e)
        {
        }

        public void OnTouchBegin(Tile tile, out Tile[] attachedTiles, InputEventArgs e)
        {
            attachedTiles = new Tile[0];
        }

        public void OnDragStart(Tile draggingTile, Tile[] attachedTiles, InputEventArgs e)
        {
        }

        public void OnDragging(Tile draggingTile, Tile[] attachedTiles, InputEventArgs e)
        {
        }

        public void OnDragCancel(Tile draggingTile, Tile[] attachedTiles, InputEventArgs e)
        {
        }

        public void OnDragFinish(Tile draggingTile, Tile[] attachedTiles, InputEventArgs e)
        {
        }

        #endregion

        #endregion
    }
}
