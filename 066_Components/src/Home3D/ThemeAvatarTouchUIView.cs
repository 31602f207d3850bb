/*
 * Touch layer over a theme avatar. Each model update may show or hide the object, reports an
 * inactive object through onHide, wires taps to onTouch with this view's avatar type, and keeps
 * the model so the drag and double-click handlers can forward to it. Horizontal drags above the
 * threshold become rotation angles, and end-of-drag is reported only if at least one of them
 * fired.
 */
using System;
using Components;
using Components.Attributes;
using Components.ServerEvent.View;
using ViewComponents.Runtime.Script.Ext;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Home3D
{
    [Serializable]
    public class ThemeAvatarTouchUIView : ModelingViewInTime<ThemeAvatarTouchUIView.Model>
    {
        public class Model
        {
            public bool isShow;
            public Action<AvatarType> onTouch;
            public Action onDoubleClick;
            public Action<float> onDragRotate;
            public Action onEndDragRotate;
            public Action onHide;
        }

        public enum AvatarType
        {
            Self = 0,
            Friend = 1
        }

        [SerializeField] private bool canShowHide;
        [SerializeField] private AvatarType avatarType;
        [SerializeField, AllowNone] private UnityEngine.Object touchDelegate;
        [SerializeField] private float rotateSensity = 10f;
        /// <summary>
        /// Minimum absolute horizontal pointer delta per drag event. Smaller moves neither rotate
        /// nor count as dragging.
        /// </summary>
        [SerializeField] private float dragthreshold = 0.7f; 
        private Model _model;
        private bool isDraging = false;
        protected override void UpdateModel(Model model, ref float timeTaken)
        {
            if (canShowHide)
            {
                gameObject.SetActive(model.isShow);
            }
            // This runs after the optional SetActive, so onHide also fires when the object was
            // already inactive and canShowHide is off.
            if (!gameObject.activeSelf)
            {
                model.onHide?.Invoke();
            }
            touchDelegate.ParseComponent<ITapDelegate>()?.SetTapHandler(()=>model.onTouch?.Invoke(avatarType));
            _model = model;
        }

        public void OnDragHandle(BaseEventData baseEventData)
        {
            var pointEventData = baseEventData as PointerEventData;
            if (Mathf.Abs(pointEventData.delta.x) > dragthreshold)
            {
                // The angle is delta.x times rotateSensity. A 2-unit move with the default 10
                // gives 20, and the sign follows the drag direction.
                var rotateAngle = pointEventData.delta.x * rotateSensity;
                _model?.onDragRotate?.Invoke(rotateAngle);
                isDraging = true;
            }
        }

        public void OnEndDragHandle(BaseEventData baseEventData)
        {
            if (isDraging)
            {
                _model?.onEndDragRotate?.Invoke();
            }

            // The flag is cleared on every drag end, so each gesture has to cross the threshold on
            // its own.
            isDraging = false;
        }

        public void OnDoubleClickHandle()
        {
            _model?.onDoubleClick?.Invoke();
        }
    }
}
