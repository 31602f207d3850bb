/*
 * Lets a dragged collider report raw mouse movement to a callback. While enabled, the component
 * registers itself with the world input manager under its GameObject's layer name, and Refresh
 * enables it only when a callback is given. A drag starts only on a hit against hitCollider
 * outside UI. Each dragging tick then passes the mouse offset from the start point, and stopping
 * clears that point.
 */
using System;
using Components.WorldInput;
using UnityEngine;

namespace Components.ServerEvent.View
{
    public class ColliderRawDragger : MonoBehaviour, IDragListener
    {
        [SerializeField] private Collider hitCollider;

        private Action<Vector3> _onDrag;
        /// <summary>
        /// Set when a drag starts here; null means no drag is active, which IsDragging, DoDragging
        /// and StopDrag all rely on.
        /// </summary>
        private Vector3? _startMousePos;
        
        protected void OnEnable()
        {
            App.WorldInputManager.RegisterLayer(LayerMask.LayerToName(gameObject.layer), this);
        }

        protected void OnDisable()
        {
            App.WorldInputManager.UnregisterLayer(LayerMask.LayerToName(gameObject.layer), this);
        }
        
        public void Refresh(Action<Vector3> onDragWithMouseDelta)
        {
            // Deactivating runs OnDisable, so a null callback also unregisters the listener from
            // its layer.
            gameObject.SetActive(onDragWithMouseDelta != null);
            _onDrag = onDragWithMouseDelta;
        }

        bool IDragListener.StartDrag(Vector3 mousePos, Camera camera, RaycastHit hit, bool isOverUI)
        {
            if (isOverUI)
            {
                return false;
            }
            
            if (hit.collider == null || hit.collider != hitCollider)
            {
                return false;
            }
            
            _startMousePos = mousePos;
            return true;
        }

        void IDragListener.DoDragging(Vector3 mousePos, RaycastHit hit, bool isOverUI)
        {
            if (_startMousePos != null)
            {
                // The delta is measured from the drag start, not from the last frame: a start of
                // (100,50) and a current position of (130,40) give (30,-10).
                _onDrag?.Invoke(mousePos - _startMousePos.Value);
            }
        }

        bool IDragListener.StopDrag(Vector3 mousePos)
        {
            if (_startMousePos != null)
            {
                _startMousePos = null;
                return true;
            }
            return false;
        }

        bool IDragListener.IsDragging => _startMousePos != null;

        /// <summary>
        /// A default LayerMask has value 0.
        /// </summary>
        int IDragListener.LayerMaskOnDragging => new LayerMask().value;
    }
}
