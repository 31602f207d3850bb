/*
 * Serializable message for the game event channel carrying three integers: an index, a total count
 * and a pair count, all set by the constructor.
 */
using GameBase;
using System;
namespace Common.GameModel
{
    [Serializable]
    [EventQueueMessage(Channel = "game")]
    public class HostCountInfo 
    {
        public int index;
        public int totalCount;
        public int pairCount;

        public HostCountInfo(int index, int totalCount, int pairCount)
        {
            this.index = index;
            this.totalCount = totalCount;
            this.pairCount = pairCount;
        }
    }
}
