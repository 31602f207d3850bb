/*
 * Shows or hides a single return button from an immutable model, and wires the button's click to
 * the model's callback each time the view updates.
 */
using System;
using System.Threading.Tasks;
using Components.UI;
using UnityEngine;
using UnityEngine.Events;

namespace Components.ScreenShot
{
    public class EaselReturnViewModel
    {
        public readonly bool IsShow;
        public readonly Action OnClick;
        
        public EaselReturnViewModel(bool isShow, Action onClick)
        {
            OnClick = onClick;
            IsShow = isShow;
        }
    }
    public class EaselReturnView : ModelingView<EaselReturnViewModel>
    {
        [SerializeField] private FlagView vReturn;
        
        public override Task UpdateView(EaselReturnViewModel model)
        {
            // The lambda reads OnClick only when the button is pressed, so a model built with a
            // null callback fails at click time, not here.
            vReturn.Show(model.IsShow).SetSingleListener(new UnityAction(() => { model.OnClick(); }));
            return Task.CompletedTask;
        }
    }
}
