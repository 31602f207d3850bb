/*
 * Supplies snap metrics from a GridLayoutGroup: how many cells fit along an axis of its own rect
 * and the spacing on that axis. The layout group is looked up once and then cached.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ViewComponents.Runtime.Script.Prop.ScrollEdgeSnap
{
    [RequireComponent(typeof(GridLayoutGroup))]
    public class GridLayoutSnapableContent : MonoBehaviour, ISnapableContent
    {
        private GridLayoutGroup _layoutGroup;

        private GridLayoutGroup LayoutGroup
        {
            get
            {
                if (_layoutGroup != null)
                {
                    return _layoutGroup;
                }

                return _layoutGroup = GetComponent<GridLayoutGroup>();
            }
        }

        public int GetLines(Direction direction)
        {
            var cellSize = LayoutGroup.cellSize;
            var spacing = LayoutGroup.spacing;
            // Falls back to the group's preferred size when the transform is not a RectTransform.
            var rectTransform = LayoutGroup.transform as RectTransform; //获取自身Rect size
            var rectSize = rectTransform
                ? rectTransform.rect.size
                : new Vector2(LayoutGroup.preferredWidth, LayoutGroup.preferredHeight);

            // Counts one cell plus as many cell-and-spacing steps as fit: width 540, cell 100 and
            // spacing 10 give (540-100)/110 = 4, so 5 lines.
            return Mathf.RoundToInt(
                       (direction == Direction.Horizontal ? (rectSize.x - cellSize.x) / (cellSize.x + spacing.x) :
                           (rectSize.y - cellSize.y) / (cellSize.y + spacing.y))
                   ) + 1;
        }

        public float GetSpacing(Direction direction)
        {
            return direction == Direction.Horizontal ? LayoutGroup.spacing.x : LayoutGroup.spacing.y;
        }
    }
}
