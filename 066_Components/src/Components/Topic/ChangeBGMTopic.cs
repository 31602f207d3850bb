/*
 * Holds a single public, mutable audio-right item seed, with no behavior.
 */
using Nornerio.CoreData.StoredItem.Extends;

namespace Components.Topic
{
    public class ChangeBGMTopic
    {
        public UserAudioRightItemSeed ItemSeed;
    }
}
