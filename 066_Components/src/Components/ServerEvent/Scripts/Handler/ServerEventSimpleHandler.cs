/*
 * Queues an EventSimpleView model built from a server event after reporting Show. Events with a
 * null or empty message produce a null task, so nothing is queued.
 */
using System.Threading.Tasks;
using static Components.ServerEvent.View.EventSimpleView;
using Nornerio.CoreData.Events;

namespace Components.ServerEvent.Scripts.Handler
{
    public class ServerEventSimpleHandler : AServerEventHandler
    {
        protected override Task<QueueTask> HandleServerEventDataAndGetQueueTask(ServerEventData eventData)
        {
            if (string.IsNullOrEmpty(eventData.Message)) return null;
            
            ServerEventHandlerComm.HandleEventOperation(eventData, EventOperation.Show);
            
            Components.ServerEvent.View.EventSimpleView.Model model = ServerEventHandlerComm.BuildViewModel<Components.ServerEvent.View.EventSimpleView.Model>(eventData);
            QueueTask qt = new QueueTask(model);

            return Task.FromResult(qt);
        }
    }
}
