/*
 * Turns a press on one layer into a drag that raycasts at evenly spaced screen points, so fast
 * pointer movement still yields continuous hits on the dragging layers. WorldInputManager calls
 * StartDrag on press, DoDragging while held and StopDrag on release. Movement shorter than one
 * step keeps it in pre-drag, which makes the release count as a click.
 */
using UnityEngine;

namespace Components.WorldInput
{
    public class DragLineHitListener : MonoBehaviour, IDragListener
    {
        public string startDragLayer;
        public string[] draggingLayers;
        public float precision = 40f;

        public System.Action<RaycastHit> OnPreStart;
        public System.Action<RaycastHit> OnStart;
        public System.Action<RaycastHit> OnDraging;
        public System.Action OnStop;


        public bool IsDragging { get; private set; }
        public int LayerMaskOnDragging { get; private set; }

        private Vector3 oldPos;
        private Camera _camera;
        /// <summary>
        /// Step length in pixels, scaled by screen width. For example, precision 40 on a 1280-wide
        /// screen gives 40 * 1280 / 1920 = 26.7.
        /// </summary>
        private float precisionForAllResolution;
        private bool _isInPreDrag;

        private void Start()
        {
            App.WorldInputManager.RegisterLayer(startDragLayer, this);
            LayerMaskOnDragging = LayerMask.GetMask(draggingLayers);
            // 精度(protocol 1080精度20f,发现本地调试分辨率不一致导致表现不一致) 转换成可用于任意分辨率的精度
            precisionForAllResolution = precision * Screen.width / 1920f;
        }

        private void OnDestroy()
        {
            App.WorldInputManager.UnregisterLayer(startDragLayer, this);
        }

        public bool StartDrag(Vector3 mousePos, Camera camera, RaycastHit hit, bool isOverUI)
        {
            // Refusing a press over UI lets the manager offer it to the next listener or to the
            // default drag.
            if (isOverUI)
            {
                return false;
            }

            oldPos = mousePos;
            _camera = camera;
            OnPreStart?.Invoke(hit);
            _isInPreDrag = true;

            IsDragging = true;
            return true;
        }

        public void DoDragging(Vector3 mousePos, RaycastHit hit, bool isOverUI)
        {
            if (isOverUI || hit.collider == null)
            {
                //不响应 ui 和空值的交互
                return;
            }

            //分段检测
            while ((oldPos - mousePos).sqrMagnitude > precisionForAllResolution * precisionForAllResolution)
            {
                // OnStart fires once, on the first step that exceeds the threshold.
                if (_isInPreDrag)
                {
                    _isInPreDrag = false;
                    IsDragging = true;
                    OnStart?.Invoke(hit);
                }

                // Each pass moves oldPos one step toward the pointer and raycasts there. With
                // steps of 40 and a move from x 0 to 100, rays are cast at 40 and 80, and the
                // remaining 20 carries over to the next frame.
                oldPos += (mousePos - oldPos).normalized * precisionForAllResolution;

                if (CheckHit(oldPos, _camera, LayerMaskOnDragging, out var subHit))
                {
                    OnDraging?.Invoke(subHit);
                }
            }
        }

        public bool StopDrag(Vector3 mousePos)
        {
            IsDragging = false;
            OnStop?.Invoke();
            // Returning false for a release that is still in pre-drag lets the manager treat it as
            // a click. OnStop fires either way.
            if (_isInPreDrag)
            {
                _isInPreDrag = false;
                return false;
            }

            return true;
        }

        private bool CheckHit(Vector3 screenPos, Camera cam, int layerMask, out RaycastHit hit)
        {
            return Physics.Raycast(cam.ScreenPointToRay(screenPos), out hit, 1000, layerMask);
        }
    }
}
