/*
 * Moves this RectTransform under the pointer while UIDragCapture reports dragging. It snaps the
 * anchors to one of nine points of the parent rect (corners, edge midpoints or centre), chosen by
 * which third of the parent the pointer is in on each axis. On the way, the pointer is clamped so
 * the element stays on screen and is corrected for the pivot. When the drag stops, onEndDrag
 * reports the snapped anchor as a TextAnchor.
 */
using UnityEngine.Events;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine;

namespace Components.UI
{
    /// <summary>
    /// 基于<see cref="UIDragCapture"/>的拖拽逻辑
    /// </summary>
    public class DraggableUI : MonoBehaviour
    {
        [System.Serializable]
        public class EndDragEvent : UnityEvent<TextAnchor>
        {
        }

        /// <summary>
        /// Raised on DragType.Stop with the TextAnchor matching the anchor point last written
        /// during the drag.
        /// </summary>
        public EndDragEvent onEndDrag;

        public Canvas canvas;
        public UIDragCapture dragCapture;
        
        private RectTransform rectTrans;
        private RectTransform parentRectTrans;
        /// <summary>
        /// Only its z is reused, so dragging keeps the element's original depth.
        /// </summary>
        private Vector3 originalLocalPos;

        /// <summary>
        /// Exact float keys match because the drag code writes only 0, 0.5 or 1 on each axis,
        /// giving exactly these nine combinations.
        /// </summary>
        private static readonly Dictionary<Vector2, TextAnchor> anchorTypeDict = new Dictionary<Vector2, TextAnchor>
        {
            // 左上 上 右上
            { new Vector2(0, 1), TextAnchor.UpperLeft },
            { new Vector2(0.5f, 1), TextAnchor.UpperCenter },
            { new Vector2(1, 1), TextAnchor.UpperRight },
            // 左 中 右
            { new Vector2(0, 0.5f), TextAnchor.MiddleLeft},
            { new Vector2(0.5f, 0.5f), TextAnchor.MiddleCenter},
            { new Vector2(1, 0.5f), TextAnchor.MiddleRight},
            // 左下 下 右下
            { new Vector2(0, 0), TextAnchor.LowerLeft},
            { new Vector2(0.5f, 0), TextAnchor.LowerCenter},
            { new Vector2(1, 0), TextAnchor.LowerRight}
        };
        
        /// <summary>
        /// Last normalized pointer position inside the parent, 0 to 1 per axis, updated on every
        /// successful drag step.
        /// </summary>
        private float horizontalPercentage;
        private float verticalPercentage;

        public float HorizontalPercentage => horizontalPercentage;
        public float VerticalPercentagess => verticalPercentage;
        public Vector2 Anchor => rectTrans.anchorMin;

        private void Awake()
        {
            rectTrans = GetComponent<RectTransform>();
            parentRectTrans = rectTrans.parent as RectTransform;
            originalLocalPos = rectTrans.localPosition;

            dragCapture.DragEvent.AddListener(OnDrag);
        }

        private void OnDrag(DragEventArgs args)
        {
            if(args.Type == DragType.Draging)
            {
                var eventData = args.EventData;
                Vector2 screenPos = GetScreenPos(eventData.position);

                Vector2 localPos;
                // If the point cannot be mapped into the parent's plane, the element stays where
                // it is for this event.
                if(RectTransformUtility.ScreenPointToLocalPointInRectangle(parentRectTrans, screenPos, eventData.pressEventCamera, out localPos))
                {
                    var localPos3 = new Vector3(localPos.x, localPos.y, originalLocalPos.z);
                    var anchorPoint = GetAnchorPoint(localPos3);

                    // Anchors change first and localPosition is written afterwards, because
                    // changing anchors keeps anchoredPosition and would otherwise move the element
                    // away from the pointer.
                    rectTrans.anchorMin = anchorPoint;
                    rectTrans.anchorMax = anchorPoint;
                    rectTrans.localPosition = localPos3;
                }
            }
            else if(args.Type == DragType.Stop)
            {
                // Relies on anchorMin holding one of the nine grid points written during the drag.
                var anchorType = GetAnchorType(rectTrans.anchorMin);
                onEndDrag?.Invoke(anchorType);
            }
        }


        /// <summary>
        /// 获取 anchordPoint 的锚点类型
        /// </summary>
        private TextAnchor GetAnchorType(Vector2 anchorPoint)
        {
            return anchorTypeDict[anchorPoint];
        }
        /// <summary>
        /// 是第几象限
        /// </summary>
        private Vector2 GetAnchorPoint(Vector3 localPos)
        {
            // GetLocalCorners fills bottom-left, top-left, top-right, bottom-right, so corners[0]
            // and corners[2] are the minimum and maximum corners; horizontal 0 is the left edge
            // and vertical 0 the bottom edge.
            Vector3[] corners = new Vector3[4];
            parentRectTrans.GetLocalCorners(corners);
            var topLeft = corners[0];
            var rightBottom = corners[2];

            horizontalPercentage = Mathf.Clamp01(Mathf.InverseLerp(topLeft.x, rightBottom.x, localPos.x));
            verticalPercentage = Mathf.Clamp01(Mathf.InverseLerp(topLeft.y, rightBottom.y, localPos.y));

            return GetAnchorPoint2D(horizontalPercentage, verticalPercentage);
        }

        private Vector2 GetAnchorPoint2D(float normalizedPosX, float normalizedPosY)
        {
            var anchorPoint = Vector2.zero;
            anchorPoint.x = GetAnchorPoint1D(normalizedPosX);
            anchorPoint.y = GetAnchorPoint1D(normalizedPosY);

            return anchorPoint;
        }

        /// <summary>
        /// Splits 0..1 into thirds: 0.2 gives 0, 0.5 gives 0.5, and 0.8 gives 1.
        /// </summary>
        private float GetAnchorPoint1D(float normalizedPos)
        {
            if (normalizedPos < 1f / 3f)
            {
                return 0;
            }
            else if (normalizedPos < 2f / 3f)
            {
                return 0.5f;
            }
            else
            {
                return 1f;
            }
        }


        /// <summary>
        /// 根据canvas的缩放比例换算屏幕坐标
        /// </summary>
        /// <param name="mousePos"></param>
        /// <returns></returns>
        private Vector2 GetScreenPos(Vector2 mousePos)
        {
            // The clamp bounds assume a centred element: a 200x100 pixel element on a 1920x1080
            // screen keeps x in 100..1820 and y in 50..1030.
            var screenSize = GetScreenSize();

            var fixedPivot = new Vector2(0.5f, 0.5f);
            float minX = screenSize.x * fixedPivot.x;
            float maxX = Screen.width - screenSize.x * (1 - fixedPivot.x);
            float minY = screenSize.y * fixedPivot.y;
            float maxY = Screen.height - screenSize.y * (1 - fixedPivot.y);

            mousePos.x = Mathf.Clamp(mousePos.x, minX, maxX);
            mousePos.y = Mathf.Clamp(mousePos.y, minY, maxY);

            var screenPos = mousePos;
            // Shifts by the pivot's distance from centre so the element's centre lands on the
            // pointer; pivot (0,0) with width 200 moves x left by 100.
            screenPos.x += (rectTrans.pivot.x - 0.5f) * screenSize.x;
            screenPos.y += (rectTrans.pivot.y - 0.5f) * screenSize.y;
            return screenPos;
        }

        private Vector2 GetScreenSize()
        {
            // Local size times the element's scale relative to the canvas, times
            // canvas.scaleFactor: a 100x50 rect at relative scale 2 with scaleFactor 1.5 is
            // 300x150 pixels.
            Vector2 size = rectTrans.rect.size;
            Vector2 scaleFactor = new Vector2(
                rectTrans.lossyScale.x / canvas.transform.lossyScale.x,
                rectTrans.lossyScale.y / canvas.transform.lossyScale.y);
            size.Scale(scaleFactor);
            size *= canvas.scaleFactor;
            return size;
        }
    }
}
