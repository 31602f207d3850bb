/*
 * Base for card effects that toggle on and off. Toggle records the requested state and calls
 * Switch only when the state changes; RefreshIfActive reapplies Switch(true) while the effect is
 * on.
 */
using Components.Attributes;
using UnityEngine;

namespace Components.Card.Fxs
{
    public abstract class FxBase : MonoBehaviour
    {
        [SerializeField, AllowNone] protected Renderer _renderer;

        [SerializeField] private bool _activeOnly;
        
        private bool _status;

        public virtual void RefreshIfActive()
        {
            if (_status)
            {
                Switch(_status);
            }
        }
        
        public void Toggle(bool active)
        {
            if (_status == active)
            {
                return;
            }

            _status = active;
            // With _activeOnly set, turning off records the state but leaves the visuals as they
            // are.
            if (active || !_activeOnly)
            {
                Switch(active);
            }
        }
        
        protected virtual void Switch(bool active)
        {
            
        }
    }
}
