/*
 * Accepts only ServerTaskEventData; other events return null. For task events it reports Show and
 * returns the queue tasks built by the task list controller.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Nornerio.CoreData.Events;
using Nornerio.CoreData.Events.Extends;

namespace Components.ServerEvent.Scripts.Handler
{
    public class ServerEventTaskHandler : IServerEventHandler
    {
        public async Task<List<QueueTask>> HandleServerEventData(ServerEventData eventData)
        {
            if (!(eventData is ServerTaskEventData taskEventData))
            {
                return null;
            }
            
            ServerEventHandlerComm.HandleEventOperation(eventData, EventOperation.Show);
            
            return await ServerEventHandlerComm.GlobalScene.taskListCtrler
                .HandleTaskEvent(taskEventData);
        }
    }
}
