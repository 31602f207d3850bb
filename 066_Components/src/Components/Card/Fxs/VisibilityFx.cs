/*
 * Shows or hides either the renderer or the whole GameObject. Reverse inverts the state through
 * XOR, so active with reverse set hides it.
 */
using UnityEngine;

namespace Components.Card.Fxs
{
    public class VisibilityFx : FxBase
    {
        [SerializeField] private bool controlRenderer = true;
        
        [SerializeField] private bool reverse;

        protected override void Switch(bool active)
        {
            if (controlRenderer)
            {
                _renderer.enabled = active ^ reverse;
            }
            else
            {
                gameObject.SetActive(active ^ reverse);
            }
        }
    }
}
