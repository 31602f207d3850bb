/*
 * Forwards left-button pointer down, up and click to UnityEvents and drops other mouse buttons.
 * UITapCaptureAdvance adds drag and end-drag and passes the PointerEventData to listeners. It also
 * sends a synthetic up and end-drag when the component is disabled or the application loses focus,
 * so listeners that track a press get a release.
 */
using Nornerio.CoreData.Hyperlink.Extends;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Video;


namespace Components.UI
{
    public class UITapCapture : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler
    {
        // 抬起发生在按下的同一对象
        public UnityEvent TapEvent = new UnityEvent();
        //按下事件
        public UnityEvent MouseDownEvent = new UnityEvent();

        //抬起事件
        public UnityEvent MouseUpEvent = new UnityEvent();

        public void OnPointerClick(PointerEventData eventData)
        {
            if(TapEvent != null &&
                eventData.button == PointerEventData.InputButton.Left      
                 && TapEvent != null)
            {
                TapEvent.Invoke();
            }
        }

        public virtual void OnPointerUp(PointerEventData eventData)
        {
            if (MouseUpEvent != null  &&
                eventData.button == PointerEventData.InputButton.Left
                 && MouseUpEvent != null)
            {
                MouseUpEvent.Invoke();
            }
        }

        public virtual void OnPointerDown(PointerEventData eventData)
        {
            if (MouseDownEvent != null &&
                eventData.button == PointerEventData.InputButton.Left
                 && MouseDownEvent != null)
            {
                 MouseDownEvent.Invoke();
            }
        }

    }

    public class UITapCaptureAdvance : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler, IDragHandler, IEndDragHandler
    {
        // 抬起发生在按下的同一对象
        public UITapEvent TapEvent = new UITapEvent();

        //按下事件
        public UITapEvent MouseDownEvent = new UITapEvent();

        //抬起事件
        public UITapEvent MouseUpEvent = new UITapEvent();

        /// <summary>
        /// OnDrag is called for each pointer move during a drag, so this fires many times per drag.
        /// </summary>
        public UITapEvent MouseDragEvent = new UITapEvent();

        public UITapEvent MouseEndDragEvent = new UITapEvent();

        public void OnPointerClick(PointerEventData eventData)
        {
            // Click, down and drag require the object to be active in the hierarchy. Up and
            // end-drag do not check it, so the synthetic release from OnDisable still reaches
            // listeners while the object is being deactivated.
            if (gameObject.activeInHierarchy
                 && TapEvent != null
                 && eventData.button == PointerEventData.InputButton.Left  //屏蔽非鼠标左键输入
                )
            {
                TapEvent?.Invoke(eventData);
            }
        }

        public virtual void OnPointerUp(PointerEventData eventData)
        {
            if (MouseUpEvent != null
                && eventData.button == PointerEventData.InputButton.Left  //屏蔽非鼠标左键输入
                )
            {
                MouseUpEvent?.Invoke(eventData);
            }
        }

        public virtual void OnPointerDown(PointerEventData eventData)
        {

            if (gameObject.activeInHierarchy
                 && MouseDownEvent != null
                 && eventData.button == PointerEventData.InputButton.Left //屏蔽非鼠标左键输入
                )
            {
                MouseDownEvent?.Invoke(eventData);
            }
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (gameObject.activeInHierarchy
                 && MouseDragEvent != null
                 && eventData.button == PointerEventData.InputButton.Left //屏蔽非鼠标左键输入
                )
            {
                MouseDragEvent?.Invoke(eventData);
            }
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            if (MouseEndDragEvent != null
                && eventData.button == PointerEventData.InputButton.Left  //屏蔽非鼠标左键输入
                )
            {
                MouseEndDragEvent?.Invoke(eventData);
            }
        }

        void OnDisable()
        {
            // Built with a null EventSystem and the left button so it passes the filter. Listeners
            // get default position and delta, and may receive these events with no earlier down or
            // drag.
            OnPointerUp(new PointerEventData(null){ button = PointerEventData.InputButton.Left}) ;
            OnEndDrag(new PointerEventData(null) { button = PointerEventData.InputButton.Left });
        }

        private void OnApplicationFocus(bool hasFocus)
        {
            // Regaining focus does nothing; only losing focus sends the release.
            if (hasFocus)
            {
                return;
            }
            OnPointerUp(new PointerEventData(null) { button = PointerEventData.InputButton.Left });
            OnEndDrag(new PointerEventData(null) { button = PointerEventData.InputButton.Left });
        }

        /// <summary>
        /// UnityEvent subclass so listeners can take the PointerEventData argument.
        /// </summary>
        public class UITapEvent : UnityEvent<PointerEventData>
        {

        }


    }

}
