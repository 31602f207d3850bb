/*
 * Queues a PodiumView model for server events that have a message, after reporting Show. When the
 * event lists seed ids, the handler waits for those seeds to be synced and attaches them to the
 * model before returning.
 */
using System.Threading.Tasks;
using static Components.ServerEvent.View.PodiumView;
using Nornerio.CoreData.Events;
using UniRx;

namespace Components.ServerEvent.Scripts.Handler
{
    public class ServerEventPodiumHandler : AServerEventHandler
    {
        protected override async Task<QueueTask> HandleServerEventDataAndGetQueueTask(ServerEventData eventData)
        {
            if (string.IsNullOrEmpty(eventData.Message)) return null;
            
            ServerEventHandlerComm.HandleEventOperation(eventData, EventOperation.Show);
            
            Components.ServerEvent.View.PodiumView.Model view = ServerEventHandlerComm.BuildViewModel<Components.ServerEvent.View.PodiumView.Model>(eventData);
            // Without seed ids, no sync is awaited.
            if (eventData.SeedIds != null && eventData.SeedIds.Length > 0)
            {
                // 领台
                view.seeds = await App.dataUpdater.MakeSureSeedsSync(eventData.SeedIds).ToTask();
            }
            return new QueueTask(view);
        }
    }
}
