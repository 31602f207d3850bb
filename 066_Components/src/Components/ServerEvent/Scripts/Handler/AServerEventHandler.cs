/*
 * Turns a subclass's single optional queue task into the list form the interface returns. A
 * subclass may return a null Task or a task whose result is null, and both become a null list.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Components.ServerEvent.Scripts.Handler {
    public abstract class AServerEventHandler : IServerEventHandler {
        public async Task<List<QueueTask>> HandleServerEventData(Nornerio.CoreData.Events.ServerEventData eventData) {
            var task = HandleServerEventDataAndGetQueueTask(eventData);
            var r = task != null ? await task : null;
            return r != null ? new List<QueueTask> { r } : null;
        }
        protected abstract Task<QueueTask> HandleServerEventDataAndGetQueueTask(Nornerio.CoreData.Events.ServerEventData eventData);
    }
}
