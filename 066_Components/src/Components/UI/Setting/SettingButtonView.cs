/*
 * Binds the setting button's click to the model's onClick on every model update.
 */
using System;
using UnityEngine;

namespace Components.UI.Setting
{
    public class SettingButtonView : ModelingViewInTime<SettingButtonView.Model>
    {
        [SerializeField] FlagView _settingBtn;

        protected override void UpdateModel(Model model, ref float timeTaken)
        {
	        _settingBtn.SetSingleListener(() => model.onClick(),-1);
        }

        public class Model
        {
            public Action onClick;
        }
    }
}
