/*
 * Immutable pairing of a raw server event with a delegate that supplies queue tasks, both fixed at
 * construction. The constructor stores both arguments without validation, so callers must meet the
 * delegate's requirement themselves.
 */
using Nornerio.CoreData.Events;
using Components.ServerEvent;

namespace Components.Topic
{
    public class ReceivedServerEventTopic
    {
        public readonly ServerEventData RawServerEventData;
        public readonly ServerEventController.GetQueueTasks GetQueueTasks;

        /// <param name="getQueueTasks">
        /// null会报错，没有队列时请返回Array.Empty
        /// </param> 
        public ReceivedServerEventTopic(ServerEventData rawServerEventData, ServerEventController.GetQueueTasks getQueueTasks)
        {
            RawServerEventData = rawServerEventData;
            GetQueueTasks = getQueueTasks;
        }
    }
}
