/*
 * Shows or hides the return button according to IsShow. A click publishes an action-click topic
 * for the return button, tagged TreasureBoxReturn, and then invokes OnClose.
 */
using System;
using System.Threading.Tasks;
using static Components.App;
using Components.DataCenter;
using Components.Topic;
using Components.UI;
using UnityEngine;
using ActionTopic = Components.Topic.ActionTopic;

namespace Components.Prop.View {
    public class TreasureBoxReturnView : ModelingView<TreasureBoxReturnView.Model> {
        /// <summary>
        /// Model is a struct, so the click listener captures its own copy, including the OnClose
        /// present at this update.
        /// </summary>
        public struct Model {
            public bool IsShow;
            public Action OnClose;
        }

        [SerializeField]
        private FlagView vClose;

        public override Task UpdateView(Model model) {
            vClose.Show(model.IsShow).SetSingleListener(()=> {
                Topics.Publish(DataCenter.ExtendGlobalDataCenter.BuildActionClickTopic(database,
                    ActionTopic.ClickId.ReturnButton,"TreasureBoxReturn"));
                model.OnClose?.Invoke();
            });
            return Task.CompletedTask;
        }
    }
}
