/*
 * Extends ServerEventData with a single seed id under the seed/id key.
 */
using System;
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Events.Extends
{
    [Serializable]
    public class ServerFriendHomeEventData : ServerEventData
    {
        [CommField("seed/id")]
        public string SeedId;
    }
}
