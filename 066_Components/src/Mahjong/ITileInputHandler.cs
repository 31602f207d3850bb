/*
 * Input contract for tiles. The handler decides which tiles can be interacted with or dragged, and
 * receives hover, click, touch and drag callbacks, each with an InputEventArgs snapshot.
 * OnMouseEnter and OnTouchBegin output the attached tiles through out parameters, and the other
 * callbacks take an attachedTiles array as input.
 */
namespace Mahjong
{
    public interface ITileInputHandler
    {
        void SetInteractable(bool isInteractable);
        bool IsTileInteractable(Tile tile);
        bool IsTileDraggable(Tile tile);
        void OnMouseEnter(Tile tile, out Tile[] attachedTiles, InputEventArgs e);
        /// <summary>
        /// Receives both the tile being left and the tile being entered, so one call covers moving
        /// from one tile to another.
        /// </summary>
        void OnMouseLeave(Tile leaveTile, Tile[] attachedTiles, Tile enterTile, InputEventArgs e);
        void OnClick(Tile tile, Tile[] attachedTiles, bool isFirstClick, InputEventArgs e);
        void OnTouchBegin(Tile tile, out Tile[] attachedTiles, InputEventArgs e);
        void OnDragStart(Tile draggingTile, Tile[] attachedTiles, InputEventArgs e);
        void OnDragging(Tile draggingTile, Tile[] attachedTiles, InputEventArgs e);
        void OnDragCancel(Tile draggingTile, Tile[] attachedTiles, InputEventArgs e);
        void OnDragFinish(Tile draggingTile, Tile[] attachedTiles, InputEventArgs e);
    }

    public struct InputEventArgs
    {
        public bool canInteract;
        public bool canPlay;
        public TileInputManager.InputMode inputMode;
        public bool isInDropZone;
    }
}
