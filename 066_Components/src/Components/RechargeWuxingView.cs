/*
 * On each model update, clears the button's listeners and binds the new model's onClick, so
 * exactly one handler stays attached.
 */
using System;
using UnityEngine.UI;

namespace Components
{
    public class RechargeWuxingView : Components.ModelingViewInTime<RechargeWuxingModel>
    {
        public Button button;


        protected override void UpdateModel(RechargeWuxingModel model, ref float timeTaken)
        {
            button.onClick.RemoveAllListeners();
            button.onClick.AddListener(model.onClick.ToUnityAction());
        }
    }
}
