/*
 * Two immutable task-progress messages. One carries a whole array of progress events. The other
 * carries a single event plus a flag, defaulting to false, that says the server expired it. The
 * array reference is stored as passed, so later writes to its elements stay visible through the
 * topic.
 */
using Nornerio.CoreData.Events.Extends.Legacy;

namespace Components.Topic
{
    public class TaskProgressesSyncedTopic
    {
        public readonly TaskProgressEvent[] TaskProgressEvents;

        public TaskProgressesSyncedTopic(TaskProgressEvent[] taskProgressEvents)
        {
            TaskProgressEvents = taskProgressEvents;
        }
    }

    public class TaskProgressUpdateTopic
    {
        public readonly TaskProgressEvent TaskProgressEvent;
        public readonly bool IsExpiredByServer;

        public TaskProgressUpdateTopic(TaskProgressEvent taskProgressEvent, bool isExpiredByServer = false)
        {
            TaskProgressEvent = taskProgressEvent;
            IsExpiredByServer = isExpiredByServer;
        }
    }
}
