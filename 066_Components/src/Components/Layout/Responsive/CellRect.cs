using UnityEngine;

namespace Components.Layout.Responsive
{
    /// <summary>
    /// Cell rectangle in grid-local space with y growing upward, so (x, y) is the top-left corner
    /// and the cell extends down to y - height.
    /// </summary>
    public struct CellRect
    {
        /// <summary>
        /// 方格左上角的坐标
        /// </summary>
        public float x;

        /// <summary>
        /// 方格左上角的坐标
        /// </summary>
        public float y;
        public float width;
        public float height;

        public Vector2 position
        {
            get => new Vector2(x, y);

            set
            {
                x = value.x;
                y = value.y;
            }
        }

        /// <summary>
        /// Height is subtracted because the rect hangs below its top-left corner; a cell at (10,
        /// -20) sized 100x40 has center (60, -40).
        /// </summary>
        public Vector2 center => new Vector2(x + width * 0.5f, y - height * 0.5f);

        public Vector2 size
        {
            get => new Vector2(width, height);

            set
            {
                width = value.x;
                height = value.y;
            }
        }

        public CellRect(Vector2 position, Vector2 size)
        {
            x = position.x;
            y = position.y;
            width = size.x;
            height = size.y;
        }

        /// <summary>
        /// Converts a rect from the grid's content coordinates to world space, scaling the size by
        /// the grid's lossy scale.
        /// </summary>
        public CellRect LocalToWorld(ResponsiveGrid parentGrid)
        {
            var parentRectT = parentGrid.transform as RectTransform;

            var parentWorldScale = new Vector2(parentRectT.lossyScale.x, parentRectT.lossyScale.y);

            var topLeftCorner = new Vector2(parentRectT.rect.width * 0.5f, parentRectT.rect.height * -0.5f);

            var toGridTS = position - topLeftCorner;

            // t - .5 pushes it outside the view along an inverted vector of what the pivot offset to center was. easy way to understand is that x and y are at 1 right now and we need it to be at 0 offset from the center.
            toGridTS.x += parentRectT.rect.width * (0.5f - parentRectT.pivot.x);

            // Shifting by (0.5 - pivot) times the size makes the point relative to the pivot,
            // which is what TransformPoint expects; with pivot 0.5 this adds nothing.
            toGridTS.y += parentRectT.rect.height * (0.5f - parentRectT.pivot.y);

            toGridTS = parentRectT.TransformPoint(toGridTS);

            var adjustedSize = new Vector2(width * parentWorldScale.x, height * parentWorldScale.y);

            return new CellRect(toGridTS, adjustedSize);
        }
    }
}
