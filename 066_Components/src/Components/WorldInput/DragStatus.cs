/*
 * Tracks one pointer drag in two stages: a candidate object is set at press time and is promoted
 * to the dragged object once the pointer moves past a squared pixel threshold. After promotion it
 * maps pointer positions to world positions that keep the original grab offset. Because it is a
 * struct, callers must store it back after StartDrag or Clear.
 */
using UnityEngine;

namespace Components.WorldInput
{
    public struct DragStatus
    {
        public Vector3 startMousePos { readonly get; private set; }
        public Vector3 startObjPos { readonly get; private set; }
        public MonoBehaviour dragObj { readonly get; private set; }

        private MonoBehaviour preDragObj;

        private float preDragPixelSqr;

        private Camera camera;
        private Vector3 mousePosOffset; //拖拽过程中,鼠标的实际拖拽范围

        public DragStatus(MonoBehaviour preDragObj, Vector3 dragStartPos, Camera camera, float preDragPixelSqr)
        {
            this.preDragObj = preDragObj;
            startMousePos = dragStartPos;
            this.preDragPixelSqr = preDragPixelSqr;
            this.camera = camera;

            dragObj = null;
            startObjPos = preDragObj.transform.position;
            mousePosOffset = Vector3.zero;
        }

        public bool CanStartDrag(Vector3 mousePos)
        {
            if (IsPreDragging)
            {
                // With the default 5 pixel threshold on a screen 1080 high, the pointer must move
                // at least 5 pixels, which is 25 squared.
                return (mousePos - startMousePos).sqrMagnitude >= preDragPixelSqr;
            }

            return false;
        }

        public void StartDrag()
        {
            dragObj = preDragObj;
            preDragObj = null;
            //计算点击位置与物体中心点的偏移
            mousePosOffset = camera.WorldToScreenPoint(startObjPos) - startMousePos;
        }

        /// <summary>
        /// Adding the offset keeps the grab point under the pointer. Its z carries the object's
        /// camera depth when the press z is 0, as it is with Input.mousePosition.
        /// </summary>
        public Vector3 CalWorldPos(Vector3 mousePos)
        {
            return camera.ScreenToWorldPoint(mousePosOffset + mousePos);
        }

        public Vector3 CalWorldOffset(Vector3 mousePos)
        {
            return CalWorldPos(mousePos) - startObjPos;
        }

        public bool IsPreDragging => dragObj == null && preDragObj != null;
        public bool IsDragging => dragObj != null;

        public void Clear()
        {
            dragObj = null;
            preDragObj = null;
        }

        public static float CalPreDragPixel(float pixelThreshold = 5f)
        {
            // Heights up to 1080 use the threshold as is, and taller screens scale it. For
            // example, 1440 gives 5 * 1.333 = 6.7 pixels.
            float deviceRate = Screen.height <= 1080 ? 1 : Screen.height / 1080f;
            return deviceRate * pixelThreshold;
        }

        public static float CalPreDragPixelSqr(float pixelThreshold = 5f)
        {
            var pixels = CalPreDragPixel(pixelThreshold);
            return pixels * pixels;
        }

        public override string ToString()
        {
            return $"[{IsPreDragging}-{IsDragging}-{dragObj}]";
        }
    }
}
