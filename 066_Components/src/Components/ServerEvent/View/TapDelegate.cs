/*
 * Turns a tap on this object into a call of one stored callback, whether the tap is a UI pointer
 * click or a world raycast hit routed by the world input manager. Registration with the manager
 * follows the object's enabled state, so SetInteractable(false) also stops world clicks.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Components.ServerEvent.View
{
    [RequireComponent(typeof(Components.WorldInput.Effect.HoverOutline))]
    public class TapDelegate : TapDelegateBaseView, Components.WorldInput.IClickListener, IPointerClickHandler
    {
        private Action _callback;
        public override void SetTapHandler(Action callback) => _callback = callback;

        public void OnPointerClick(PointerEventData eventData)
        {
            _callback?.Invoke();
        }

        public override void SetInteractable(bool enable)
        {
            gameObject.SetActive(enable);
        }

        /// <summary>
        /// This returns true only when the pointer is not over UI and the ray hit a collider whose
        /// ITapDelegate component is this very instance.
        /// </summary>
        public bool OnClick(bool hitted, RaycastHit hit, bool isOverUI) 
        {
            if (isOverUI || !hitted)
                return false;

            var dele = hit.collider.GetComponent<ITapDelegate>();

            if (this != dele)
                return false;

            _callback?.Invoke();
            return true;
        }

        /// <summary>
        /// The manager registration is keyed by the layer name of this object; OnDisable removes
        /// the same entry.
        /// </summary>
        private void OnEnable() => App.WorldInputManager.RegisterLayer(LayerMask.LayerToName(gameObject.layer), this);
        private void OnDisable() => App.WorldInputManager.UnregisterLayer(LayerMask.LayerToName(gameObject.layer), this);

    }    
}
