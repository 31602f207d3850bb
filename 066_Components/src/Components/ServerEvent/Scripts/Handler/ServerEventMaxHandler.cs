/*
 * Builds a queued EventMaxView model from a server event that has a message, and copies the event
 * tag onto it. Show is reported before the model is built. Events with a null or empty message
 * yield a null task, so nothing is queued.
 */
using System.Threading.Tasks;
using static Components.ServerEvent.View.EventMaxView;
using Nornerio.CoreData.Events;

namespace Components.ServerEvent.Scripts.Handler
{
    public class ServerEventMaxHandler : AServerEventHandler
    {
        protected override Task<QueueTask> HandleServerEventDataAndGetQueueTask(ServerEventData eventData)
        {
            if (string.IsNullOrEmpty(eventData.Message)) return null;
            
            ServerEventHandlerComm.HandleEventOperation(eventData, EventOperation.Show);
            
            Components.ServerEvent.View.EventMaxView.Model model = ServerEventHandlerComm.BuildViewModel<Components.ServerEvent.View.EventMaxView.Model>(eventData);
            model.tag = eventData.Tag;
            QueueTask qt = new QueueTask(model);
            
            return Task.FromResult(qt);
        }
    }
}
