/*
 * Tracks one press on an object from pre-drag to drag. The press is remembered until the pointer
 * moves past a pixel threshold. The object then becomes the drag target, and later pointer
 * positions are turned into world positions that keep the initial grab offset.
 */
using UnityEngine;

namespace Components.UserInput.WorldDetector
{
    public class DragStatus<T> where T : MonoBehaviour
    {
        private readonly WorldInputData _startData;
        private readonly float _preDragPixelSqr;
        private readonly T _preDragObj;
        private readonly Vector3 _startObjPos;
        private Vector3 _mousePosOffset;

        public DragStatus(T preDragObj, WorldInputData startData, float pixelThreshold = 5f)
        {
            _startData = startData;
            _preDragObj = preDragObj;
            _startObjPos = preDragObj.transform.position;
            _preDragPixelSqr = CalPreDragPixelSqr(pixelThreshold);
        }

        public T DragObj { get; private set; }

        public bool IsPreDragging => DragObj == null && _preDragObj != null;

        public bool IsDragging => DragObj != null;

        public bool CheckPreDragToStartDrag(Vector3 mousePos)
        {
            if (IsPreDragging && (mousePos - _startData.MousePos).sqrMagnitude >= _preDragPixelSqr)
            {
                DragObj = _preDragObj;
                // Screen-space offset from the press point to the object; with pointer positions
                // at z 0, its z is the object's camera depth, so adding a pointer position in
                // CalWorldPos keeps the grab offset and places the result at that depth.
                _mousePosOffset = _startData.Camera.WorldToScreenPoint(_startObjPos) - _startData.MousePos;
                return true;
            }

            return false;
        }

        public Vector3 CalWorldPos(Vector3 mousePos)
        {
            return _startData.Camera.ScreenToWorldPoint(_mousePosOffset + mousePos);
        }

        public Vector3 CalWorldOffset(Vector3 mousePos)
        {
            return CalWorldPos(mousePos) - _startObjPos;
        }

        private static float CalPreDragPixel(float pixelThreshold = 5)
        {
            // The threshold grows with screen height above 1080; e.g. a height of 2160 gives ratio
            // 2, so 5 px becomes 10 px and the squared check compares against 100.
            var dragRatio = Screen.height <= 1080 ? 1f : Screen.height / 1080f;
            return dragRatio * pixelThreshold;
        }

        private static float CalPreDragPixelSqr(float pixelThreshold = 5)
        {
            var pre = CalPreDragPixel(pixelThreshold);
            return pre * pre;
        }

        public override string ToString()
        {
            return "[" + IsPreDragging + "-" + IsDragging + "-" + DragObj + "]";
        }
    }
}
