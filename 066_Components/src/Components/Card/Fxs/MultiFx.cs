/*
 * Forwards Toggle and RefreshIfActive to a list of child effects so one switch drives them all;
 * each child still applies its own change checks.
 */
using UnityEngine;

namespace Components.Card.Fxs
{
    public class MultiFx : FxBase
    {
        [SerializeField] private FxBase[] fxs;

        protected override void Switch(bool active)
        {
            fxs.ForEach(fx =>
            {
                fx.Toggle(active);
            });
        }

        public override void RefreshIfActive()
        {
            fxs.ForEach(fx =>
            {
                fx.RefreshIfActive();
            });
        }
    }
}
