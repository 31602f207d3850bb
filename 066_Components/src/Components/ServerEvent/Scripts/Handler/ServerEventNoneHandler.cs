/*
 * Ignores every event it is given: it returns a null task, so no view is queued.
 */
using System.Threading.Tasks;
using static Components.ServerEvent.View.EventMaxView;
using Nornerio.CoreData.Events;

namespace Components.ServerEvent.Scripts.Handler
{
    public class ServerEventNoneHandler : AServerEventHandler
    {
        protected override Task<QueueTask> HandleServerEventDataAndGetQueueTask(ServerEventData eventData)
        {
            // 这里只做空处理
            return null;
        }
    }
}
