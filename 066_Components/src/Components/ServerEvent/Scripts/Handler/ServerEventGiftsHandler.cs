/*
 * Turns a gift event into a queued gifts view. Events with no message yield no task; otherwise the
 * Show operation is recorded and a view model is built from the event.
 */
using System.Threading.Tasks;
using static Components.ServerEvent.View.GiftsView;
using Nornerio.CoreData.Events;
using UniRx;

namespace Components.ServerEvent.Scripts.Handler
{
    public class ServerEventGiftsHandler : AServerEventHandler
    {
        protected override async Task<QueueTask> HandleServerEventDataAndGetQueueTask(ServerEventData eventData)
        {
            if (string.IsNullOrEmpty(eventData.Message))
            {
                return null;
            }

            ServerEventHandlerComm.HandleEventOperation(eventData, EventOperation.Show);
            var view = ServerEventHandlerComm.BuildViewModel<View.GiftsView.Model>(eventData);
            if (eventData.SeedIds != null && eventData.SeedIds.Length > 0)
            {
                // The listed seeds are synced and awaited before the task is returned, so the view
                // carries their data.
                view.seeds = await App.dataUpdater.MakeSureSeedsSync(eventData.SeedIds).ToTask();
            }
            
            return new QueueTask(view);
        }
        
    }
}
