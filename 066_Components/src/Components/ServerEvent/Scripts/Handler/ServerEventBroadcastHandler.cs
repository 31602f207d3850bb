/*
 * A message-less event gives a null Task, so nothing is queued. Otherwise the handler records a
 * Show operation and queues a broadcast view. The view repeats Show.Times times (1 when absent) in
 * Show.Style (Default when absent).
 */
using System.Linq;
using System.Threading.Tasks;
using Nornerio.CoreData.Events;
using Nornerio.CoreData.Events.Extends;
using UnityEngine.Events;

namespace Components.ServerEvent.Scripts.Handler {
    public class ServerEventBroadcastHandler : AServerEventHandler {
        protected override Task<QueueTask> HandleServerEventDataAndGetQueueTask(ServerEventData eventData) {
            if (string.IsNullOrEmpty(eventData.Message)) {
                return null;
            }
            ServerEventHandlerComm.HandleEventOperation(eventData, EventOperation.Show);
            var qt = new QueueTask(new BroadcastView.Model {
                message = eventData.Message,
                cycleCount = (int)(eventData.Show?.Times??1),
                showStyle = eventData.Show?.Style??ServerEventShowStyle.Default,
                onClick = new UnityAction(() => {
                    // The click handler reads the first button's hyperlink at click time and opens
                    // it only if it exists. It records ClickContentButton in either case.
                    var hyperlink = eventData.Interaction?.Buttons?.FirstOrDefault()?.OnClick;
                    if (hyperlink != null) {
                        App.openerHub.OpenAsync(hyperlink);
                    }
                    ServerEventHandlerComm.HandleEventOperation(eventData, EventOperation.ClickContentButton);
                })
            });
            return Task.FromResult(qt);
        }
    }
}
