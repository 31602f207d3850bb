/*
 * Binds the view's button to the model's click callback whenever the model updates.
 */
using Components.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Components.Store.View
{
    public class CoinToMoneyView : ModelingViewInTime<CoinToMoneyModel>
    {
        public ButtonView btn;

        protected override void UpdateModel(CoinToMoneyModel model, ref float timeTaken)
        {
            // The lambda reads onClick only when the button is clicked.
            btn.SetSingleListener(() => model.onClick());
        }
    }
}
