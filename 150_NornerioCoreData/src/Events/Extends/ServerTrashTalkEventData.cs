/*
 * Extends ServerEventData with a trash id and a region id under trash/ keys.
 */
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Events.Extends
{
    public class ServerTrashTalkEventData : ServerEventData
    {
        [CommField("trash/id")]
        public string TrashId;

        [CommField("trash/region")]
        public string RegionId;
    }
}
