/*
 * Builds one view model from the event and fills in any button appearances it lacks from
 * hyperlinks. It then queues one drops view per button, and every view uses the event's duration.
 * When there are no buttons it returns a null Task rather than a task holding an empty list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Components.ServerEvent.View;
using Nornerio.CoreData.Events;

namespace Components.ServerEvent.Scripts.Handler {
    public class ServerDropsHandler : IServerEventHandler {
        public Task<List<QueueTask>> HandleServerEventData(ServerEventData eventData) {
            var vm = ServerEventHandlerComm.BuildViewModel<DirectEventViewModel>(eventData);
            if (!vm.Buttons.Any()) {
                return null;
            }
            BuildDropButtonsAppr(vm, eventData);
            
            var qts = new List<QueueTask>();
            vm.Buttons.ForEach(btn => {
                qts.Add(new QueueTask(new DropsEventView.Model {
                    buttonApprModel = btn.Appearance,
                    durationMs = (int)vm.DurationMs,
                    onClick = btn.OnClick,
                }));
            });
            return Task.FromResult(qts);
        }

        private void BuildDropButtonsAppr(DirectEventViewModel vm, ServerEventData eventData) {
            if (eventData.Interaction.OnClick != null) {
                // The event-level OnClick sets the first button's appearance before the loop runs.
                // The loop only fills appearances that are still null, so this one is kept.
                vm.Buttons.First().Appearance = ServerEventHandlerComm.BuildButtonApprModelFromHyperlink(eventData.Interaction.OnClick);
            }
            
            var buttonDatas = eventData.Interaction.Buttons;
            if(buttonDatas != null) {
                // Each vm.Buttons entry is read at the same index as its buttonDatas entry. Only
                // buttons without an appearance get one from their own OnClick hyperlink.
                for (int i = buttonDatas.Length - 1; i >= 0; i--) {
                    if (vm.Buttons[i].Appearance == null) {
                        vm.Buttons[i].Appearance = ServerEventHandlerComm.BuildButtonApprModelFromHyperlink(buttonDatas[i].OnClick);
                    }
                }
            }
        }
    }
}
