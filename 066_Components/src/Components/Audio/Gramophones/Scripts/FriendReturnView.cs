/*
 * Shows or hides a close button. Tapping it publishes a ReturnButton click topic tagged
 * "FriendReturn", then calls the optional OnClose.
 */
using System;
using System.Threading.Tasks;
using Components.DataCenter;
using Components.Topic;
using Components.UI;
using UnityEngine;
using ActionTopic = Components.Topic.ActionTopic;

namespace Components.Audio.Gramophones.Scripts
{
    public class FriendReturnView:ModelingView<FriendReturnView.Model>
    {
        public struct Model
        {
            public bool IsShow;
            public Action OnClose;
        }

        [SerializeField] private FlagView vClose;

        public override Task UpdateView(Model model)
        {
            // Every update binds the tap again to a lambda that captures this model, so the tap
            // uses the OnClose from the latest UpdateView.
            vClose.Show(model.IsShow)
                .SetSingleListener(() =>
                {
                    App.Topics.Publish(ExtendGlobalDataCenter.BuildActionClickTopic(App.database, ActionTopic.ClickId.ReturnButton, "FriendReturn"));
                    model.OnClose?.Invoke();
                });
        
            return Task.CompletedTask;
        }
    }
}
