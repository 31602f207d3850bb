/*
 * For an event with a message, this records a Receive operation and queues what the friends view
 * controller returns. The `as` cast passes null for events that are not ServerFriendHomeEventData.
 */
using System.Threading.Tasks;
using Nornerio.CoreData.Events;
using Nornerio.CoreData.Events.Extends;

namespace Components.ServerEvent.Scripts.Handler {
    public class ServerEventFriendHomeHandler : AServerEventHandler {
        protected override Task<QueueTask> HandleServerEventDataAndGetQueueTask(ServerEventData eventData) {
            if (string.IsNullOrEmpty(eventData.Message)) {
                return null;
            }
            ServerEventHandlerComm.HandleEventOperation(eventData, EventOperation.Receive);
            var qt = new QueueTask(ServerEventHandlerComm.GlobalScene.FriendsViewCtrler.ReceiveFriendHomeMessage(eventData as ServerFriendHomeEventData));
            return Task.FromResult(qt);
        }
    }
}
