/*
 * Rebinds the button on each model update, dropping earlier listeners so only the latest model's
 * onClick action runs.
 */
using System;
using UnityEngine.UI;

namespace Components
{
    public class RechargeGemView : Components.ModelingViewInTime<RechargeGemModel>
    {
        public Button button;


        protected override void UpdateModel(RechargeGemModel model, ref float timeTaken)
        {
            button.onClick.RemoveAllListeners();
            button.onClick.AddListener(model.onClick.ToUnityAction());
        }
    }
}
