/*
 * Queues the event's direct view model when the event has a message, after recording a Show
 * operation; an empty message gives a null Task.
 */
using System.Threading.Tasks;
using Components.ServerEvent.View;
using Nornerio.CoreData.Events;

namespace Components.ServerEvent.Scripts.Handler {
    public class ServerEventDefaultHandler : AServerEventHandler {
        protected override Task<QueueTask> HandleServerEventDataAndGetQueueTask(ServerEventData eventData) {
            if (string.IsNullOrEmpty(eventData.Message)) {
                return null;
            }
            ServerEventHandlerComm.HandleEventOperation(eventData, EventOperation.Show);
            
            var view = ServerEventHandlerComm.BuildViewModel<DirectEventViewModel>(eventData);
            
            // The effect type picks the placement label: Default3D gives "non-blocking", Strong
            // gives "center", and anything else gives "left-middle".
            return Task.FromResult(new QueueTask(view, view.EffectType
                is EffectType.Default3D ? "non-blocking" 
                : view.EffectType is EffectType.Strong ? "center" 
                : "left-middle"));
        }
    }
}
