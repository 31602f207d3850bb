/*
 * Lets a 3D collider be dragged or clicked through the world input manager, and reports movement
 * as a world-space offset from where the drag began. The component registers itself for its
 * GameObject's layer while enabled, and Refresh sets the callbacks and the drag threshold. A press
 * on the collider starts a pre-drag. The drag begins only once the pointer moves past the
 * threshold, and a release before that counts as a click.
 */
using Common;
using Components.WorldInput;
using UnityEngine;

namespace Components.ServerEvent.View
{
    public class ColliderDragger : MonoBehaviour, IDragListener
    {
        [SerializeField]
        private Collider hitCollider;
        [SerializeField]
        private bool canOverrideUI = false;
        [SerializeField]
        private int pixelDragThreshold = 5;
        
        private System.Action _onPreStartDrag;
        private System.Action _onStartDrag;
        private System.Action<Vector3> _onDragging;
        private System.Action<Vector3> _onStopDrag;
        private System.Action _onClick;

        private Vector3? _startMousePos;

        /// <summary>
        /// Squared pixel distance the pointer must move before a press becomes a drag. The initial
        /// 25 matches the default 5-pixel threshold until Refresh recomputes it.
        /// </summary>
        private float _preDragPixelSqr = 25;
        private Camera _camera;
        private Vector3 _screenPositionOffset;
        private Vector3 _startPos;
        private bool _isInPreDrag = false;
        
        protected void OnEnable()
        {
            App.WorldInputManager.RegisterLayer(LayerMask.LayerToName(gameObject.layer), this);
        }

        protected void OnDisable()
        {
            App.WorldInputManager.UnregisterLayer(LayerMask.LayerToName(gameObject.layer), this);
        }

        public void Refresh(bool enable, System.Action onStartDrag = null, System.Action<Vector3> onDraggingWithWorldDelta = null, System.Action<Vector3> onStopDragWithWorldDelta = null, System.Action onPreStartDrag = null, System.Action onClick = null)
        {
            gameObject.SetActive(enable);
            _onPreStartDrag = onPreStartDrag;
            _onStartDrag = onStartDrag;
            _onDragging = onDraggingWithWorldDelta;
            _onStopDrag = onStopDragWithWorldDelta;
            _onClick = onClick;
            // The threshold scales with screen density relative to 160 dpi and never drops below
            // the configured value. For example, 5 px at 480 dpi gives 15, stored squared as 225.
            int preDragThreshold = Mathf.Max(pixelDragThreshold, (int)(pixelDragThreshold * Screen.dpi / 160f));
            _preDragPixelSqr = preDragThreshold * preDragThreshold;
        }

        bool IDragListener.StartDrag(Vector3 mousePos, Camera camera, RaycastHit hit, bool isOverUI)
        {
            // A press over UI is refused unless canOverrideUI is set, and only a hit on the
            // configured collider is accepted.
            if (isOverUI && !canOverrideUI)
            {
                return false;
            }

            if (hit.collider == null || hit.collider != hitCollider)
            {
                return false;
            }
            _startMousePos = mousePos;
            _startPos = transform.position;
            // Storing the offset between the object's screen point and the pointer keeps the same
            // grab point during later moves, so the object does not jump to the pointer.
            _screenPositionOffset = camera.WorldToScreenPoint(_startPos) - mousePos;
            _camera = camera;
            _isInPreDrag = true;
            _onPreStartDrag?.Invoke();
            return true;
        }

        void IDragListener.DoDragging(Vector3 mousePos, RaycastHit hit, bool isOverUI)
        {
            if (_startMousePos.HasValue)
            {
                if (_isInPreDrag)
                {
                    // onStartDrag fires once, on the first move that reaches the threshold, and
                    // that same move already reports a drag delta.
                    if ((mousePos - _startMousePos.Value).sqrMagnitude >= _preDragPixelSqr)
                    {
                        _onStartDrag?.Invoke();
                    }
                    else
                    {
                        return;
                    }
                }

                _isInPreDrag = false;
                var newScreenPos = _screenPositionOffset + mousePos;
                var worldPos = _camera.ScreenToWorldPoint(newScreenPos);
                _onDragging?.Invoke(worldPos - _startPos);
            }
        }

        bool IDragListener.StopDrag(Vector3 mousePos)
        {
            if (_startMousePos.HasValue)
            {
                // Releasing clears the drag state. A release still in pre-drag reports a click and
                // returns false, while a real drag reports its final world delta and returns true.
                _startMousePos = null;
                if (_isInPreDrag)
                {
                    _isInPreDrag = false;
                    _onClick?.Invoke();
                    return false;
                }
                
                var newScreenPos = _screenPositionOffset + mousePos;
                var worldPos = _camera.ScreenToWorldPoint(newScreenPos);
                _onStopDrag?.Invoke(worldPos - _startPos);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Counts as dragging from an accepted press until release, including the pre-drag phase.
        /// </summary>
        bool IDragListener.IsDragging => _startMousePos.HasValue;

        int IDragListener.LayerMaskOnDragging => 0;
    }
}
