/*
 * Forwards begin, drag and end-drag events received here to targetScrollRect, so dragging this
 * object scrolls that ScrollRect; the field must be assigned, as each call goes straight to it.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Components.UI
{
    public class ScrollRectDragDelegate : MonoBehaviour, IBeginDragHandler, IEndDragHandler, IDragHandler
    {
        [SerializeField] private ScrollRect targetScrollRect;
        
        public void OnBeginDrag(PointerEventData eventData)
        {
            targetScrollRect.OnBeginDrag(eventData);
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            targetScrollRect.OnEndDrag(eventData);
        }

        public void OnDrag(PointerEventData eventData)
        {
            targetScrollRect.OnDrag(eventData);
        }
    }
}
