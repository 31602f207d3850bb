/*
 * Tells the game archive that a new highlight arrived and returns null instead of a task, so
 * nothing is queued.
 */
using System.Threading.Tasks;
using Nornerio.CoreData.Events;

namespace Components.ServerEvent.Scripts.Handler
{
    public class ServerEventHighlightStoreHandler : AServerEventHandler
    {
        protected override Task<QueueTask> HandleServerEventDataAndGetQueueTask(ServerEventData eventData)
        {
            App.gameArchive.ReceiveNewHighlightEvent();
            return null;
        }
    }
}
