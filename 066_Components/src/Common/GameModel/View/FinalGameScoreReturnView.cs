/*
 * Shows or hides a close button; clicking it publishes a return-button click topic and then runs
 * the model's close handler.
 */
using System;
using System.Threading.Tasks;
using Components.UI;
using UnityEngine;
using UnityEngine.UI;

using Components;
using Components.DataCenter;
using Components.Topic;
using ActionTopic = Components.Topic.ActionTopic;

namespace Common.GameModel.View
{
    public class FinalGameScoreReturnView : ModelingView<FinalGameScoreReturnView.Model>
    {
        public struct Model
        {
            public bool IsShow;
            public Action OnClose;
        }

        [SerializeField] private FlagView vClose;

        public override Task UpdateView(Model model)
        {
            // The listener is set anew on each update and uses the model passed in, so the latest
            // handler runs.
            vClose.Show(model.IsShow).SetSingleListener(() =>
            {
                App.Topics.Publish(App.database.BuildActionClickTopic(
                                        ActionTopic.ClickId.ReturnButton, "FinalGameScoreReturn"));
                model.OnClose?.Invoke();
            });

            return Task.CompletedTask;
        }
    }
}
