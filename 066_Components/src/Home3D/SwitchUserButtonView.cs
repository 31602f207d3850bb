/*
 * Each model update rebinds the switch-user button through SetSingleListener so that a click
 * invokes that model's onClick.
 */
using System;
using Components;
using Components.UI;
using UnityEngine;

namespace Home3D
{
    public class SwitchUserButtonView : ModelingViewInTime<SwitchUserButtonView.Model>
    {
        public class Model
        {
            public Action onClick;
        }
        
        [SerializeField] FlagView btn;

        protected override void UpdateModel(Model model, ref float timeTaken)
        {
            btn.SetSingleListener(() => model.onClick.Invoke());
        }
    }
}
