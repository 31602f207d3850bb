/*
 * Adds a single custom action on top of the inherited multiple-actions view. After base init it
 * picks one button, and wires actionInvoker to run that button's click and close the event when
 * the button asks for it. On destroy it makes the invoker non-interactive.
 */
using System;
using System.Linq;
using Nornerio.CoreData.Events;
using UnityEngine;
using ViewComponents.Runtime.Script.Ext;
using Object = UnityEngine.Object;
namespace Components.ServerEvent.View
{
    public class DirectEventActionDelegate: DirectEventMultipleActionsDelegate
    {
        [SerializeField,Components.EditorExtension.ShowAs("自定义操作")]
        private GameObject actionInvoker;
        public override void InitView(DirectEventViewModel model, Action onClose)
        {
            base.InitView(model, onClose);
            DirectEventViewModel.ButtonModel button;
            // A desk tip with a character uses its entity button; otherwise the first model button
            // is used, which may be null.
            if(model is DeskTipEventView.Model m && m.Character != null)
            {
                button = m.EntityButton;
            }
            else
            {
                button = model.Buttons.FirstOrDefault();
            }
           
            // The last argument is true only when the chosen button has a non-empty title.
            HandleClick(actionInvoker, ()=>
            {
                button?.OnClick();
                if(button?.AutoCloseEventWhenClick??false)
                {
                    onClose();
                }
            },!string.IsNullOrEmpty(button?.Title));
        }

        public override void DestroyView()
        {
            base.DestroyView();
            actionInvoker.ParseComponent<ITapDelegate>()?.SetInteractable(false);
        }
    }
}
