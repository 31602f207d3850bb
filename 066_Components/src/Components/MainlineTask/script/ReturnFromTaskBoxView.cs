/*
 * Shows or hides the return button from IsShow and routes its click to the model's OnClick; the
 * listener is set even when the button is hidden.
 */
using System.Threading.Tasks;
using Components.TopicApp.PropTaskApp;
using Components.UI;

namespace Components.MainlineTask.script
{
    public class ReturnFromTaskBoxView : ModelingView<ReturnFromTaskBoxViewModel>
    {
        
        [UnityEngine.SerializeField] private FlagView vReturn;
        
        public override Task UpdateView(ReturnFromTaskBoxViewModel model)
        {
            vReturn.Show(model.IsShow).SetSingleListener(() =>
            {
                model.OnClick();
            });
            
            return Task.CompletedTask;
        }
    }
}
