/*
 * Shows a simple text event popup for a set time. UpdateView writes the title, subtitle and
 * message, wires the close button and at most the first model button, activates the object and
 * waits out the duration. A fresh token object per showing lets the timer and the click handlers
 * share Close, while only the newest showing's timer closes it.
 */
using System;
using System.Threading.Tasks;
using Components.EditorExtension;
using Components.Prop;
using Components.Attributes;
using Components.UI;
using Components.User;
using Nornerio.CoreData.Events;
using Nornerio.CoreData.Events.Extends;
using Nornerio.CoreData.Pattern;
using Nornerio.CoreData.Prop;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using ViewComponents.Async;
using ViewComponents.Runtime.Script.Ext;
using Object = UnityEngine.Object;

namespace Components.ServerEvent.View
{
    public class EventSimpleView : ModelingView<EventSimpleView.Model>
    {
        [Serializable]
        public class Model : DirectEventViewModel
        {
            
        }
        [SerializeField]
        Text vMainTitleText;
        [SerializeField]
        Text vSubTitle;
        [SerializeField]
        Text vMessage;
        [SerializeField]
        private FlagView vClose;
        [SerializeField]
        private FlagView vBtn;
        [SerializeField]
        private GameObject btnGO;
        [SerializeField]
        private float defaultSeconds;
        /// <summary>
        /// Identity of the current showing; null means nothing is open, and Close clears it so
        /// OnFinish and hiding happen once until the next showing.
        /// </summary>
        private object showToken;
        public override async Task UpdateView(Model model)
        {
            vMainTitleText.text = model.Title;
            vSubTitle.text = model.SubTitle;
            vMessage.text =model.Message;
            vClose.Show(model.Closeable).SetSingleListener((() =>
            {
                model.OnClickClose?.Invoke();
                Close(model);
            }));
            // Only the first button is used; with no buttons the button object is hidden.
            var hasBtn = model.Buttons.SafeLength() > 0;
            btnGO.SetActive(hasBtn);
            if (hasBtn)
            {
                var button = model.Buttons[0];
                vBtn.Show(button.Title, false).SetSingleListener((() =>
                {
                    button.OnClick();
                    if (button.AutoCloseEventWhenClick)
                    {
                        Close(model);
                    }
                }));
            }
            // Zero or negative DurationMs uses defaultSeconds; otherwise 1500 ms becomes 1.5 s.
            var time = model.DurationMs > 0 ? model.DurationMs / 1000f : defaultSeconds;
            var token = new object();
            showToken = token;
            gameObject.SetActive(true);
            await new WaitForSeconds(time);
            // The timed close only runs if this showing is still open.
            if (showToken == token)
            {
                Close(model);
            }
        }

        private void Close(DirectEventViewModel model)
        {
            if (showToken == null)
            {
                return;
            }
            showToken = null;
            model.OnFinish?.Invoke();
            gameObject.SetActive(false);
        }
    }
}
