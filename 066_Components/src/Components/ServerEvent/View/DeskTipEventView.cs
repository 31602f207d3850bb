/*
 * Shows a desk tip by passing one model to several 3D event views in order. Before each view
 * updates, it installs a hook that gives any multiple-action delegate the model's main body click
 * callback and auto-click flag.
 */
using System.Threading.Tasks;
using Nornerio.CoreData.Events;
using Nornerio.CoreData.Events.Extends;
using Components.ServerEvent;
using Nornerio.CoreData.Hyperlink.Extends;
using Types = Nornerio.CoreData.Hyperlink.Extends.Types;
using UnityEngine;

namespace Components.ServerEvent.View
{
    /// <summary>
    /// 桌面提示框
    /// </summary>
    public class DeskTipEventView : ModelingView<DeskTipEventView.Model>
    {
        public class Model :DirectEventViewModel
        {
            public Types.InteractiveType InteractiveType;
            public Types.RespondType RespondType;
            public ServerEventCharacter Character;
            public ButtonModel EntityButton;
            
            public System.Action<Object> OnClickMainBody;
            public bool AutoClickMainBody;
        }
        
        [SerializeField] private DirectEventView3D[] _views;
        public override async Task UpdateView(Model model)
        {
            foreach (var view in _views)
            {
                // The hook is assigned on every update, so it captures the current model instead
                // of an earlier one.
                view.IniterExtraInit = (action, delegateView) =>
                {
                    if (action is DirectEventMultipleActionsDelegate multipleAction)
                    {
                        multipleAction.InitMainBodyClick(model.OnClickMainBody, model.AutoClickMainBody);
                    }
                };
                // Views update one at a time, and the next starts only after this one's task
                // completes.
                await view.UpdateView(model);
            }
        }
    }
}
