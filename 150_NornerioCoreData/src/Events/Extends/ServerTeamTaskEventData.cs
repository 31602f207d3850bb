/*
 * Adds a start time, a finished count per user and a member count to a task event, under keys
 * TaskData also uses.
 */
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Events.Extends
{
    public class ServerTeamTaskEventData : ServerTaskEventData
    {
        [CommField("task/start-at")]
        public long StartTimeStamp;

        [CommField("task/user-finished")]
        public long UserFinished;

        [CommField("task/members-count")]
        public int MembersCount;

    }
}
