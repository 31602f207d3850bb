/*
 * Extends ServerEventData with one ServerStatus value under server-status-type.
 */
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Events.Extends
{
    public class ServerStatusEventData : ServerEventData
    {
        [CommField("server-status-type")]
        public ServerStatus serverStatus;
    }
}
