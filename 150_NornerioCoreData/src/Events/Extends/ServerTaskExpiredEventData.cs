/*
 * Reports an expired task by its prop id, along with its TaskData under event/task.
 */
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Events.Extends
{
    public class ServerTaskExpiredEventData : ServerEventData
    {
        [CommField("task/prop-id")] public string PropId;
        [CommField("event/task")] public TaskData Task;
    }
}
