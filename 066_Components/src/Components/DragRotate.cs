/*
 * Turns target as the pointer drags over this object: vertical motion rotates it around X and
 * horizontal motion around Y, each scaled by rotateSpeed. With the default (0, 0.1), a 10-pixel
 * horizontal drag gives -1 degree around Y.
 */
using Components.Attributes;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Components
{
    public class DragRotate : MonoBehaviour, IDragHandler
    {
        [AllowNone]
        public Transform target;
        [SerializeField]
        private Vector2 rotateSpeed = new Vector2(0, 0.1f);
        public void OnDrag(PointerEventData eventData)
        {
            target.Rotate(-rotateSpeed.x * eventData.delta.y, -rotateSpeed.y * eventData.delta.x, 0);
        }
    }
}
