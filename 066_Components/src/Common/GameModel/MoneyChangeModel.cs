/*
 * Describes per-seat money changes sent on the game event channel as an array of Change entries
 * plus optional callbacks. Changes can be given directly, created as a sized array of empty
 * entries, or derived from a per-seat delta array, where each array position becomes the seat
 * index. ToString lists each entry as seat and money.
 */
using System;
using System.Text;
using GameBase;
using System.Collections.Generic;
namespace Common.GameModel
{
    [Serializable]
    [EventQueueMessage(Channel = "game")]
    public class MoneyChangeModel
    {
        public Change[] changes;
        public System.Action onStartFlyHeart;
        public System.Action onComplete;

        public MoneyChangeModel() { }
        public MoneyChangeModel(long[] delta, bool zeroAdded = false, Action onStartFlyHeart = null) : this(deltaToChanges(delta, zeroAdded), onStartFlyHeart) { }
        public MoneyChangeModel(Change[] changes, Action onStartFlyHeart = null)
        {
            this.changes = changes;
            this.onStartFlyHeart = onStartFlyHeart;
            this.onComplete = null;
        }

        /// <summary>
        /// Creates num default entries, each with index 0, delta 0 and null before and after, for
        /// the caller to fill in.
        /// </summary>
        public MoneyChangeModel(int num, Action onStartFlyHeart = null) : this(new Change[num], onStartFlyHeart) { }

        /// <summary>
        /// Array positions become seat indexes, and zero deltas are dropped unless zeroAdded is
        /// set; for example delta {0, 50, -20} gives entries (1, 50) and (2, -20), or three entries
        /// with zeroAdded.
        /// </summary>
        private static Change[] deltaToChanges(long[] delta, bool zeroAdded)
        {
            var changes = new List<Change>();
            for (int i =0;i<delta.Length; i++)
            {
                if (zeroAdded || delta[i] != 0)
                {
                    changes.Add(new Change { index = i, delta = delta[i] });
                }
            }
            return changes.ToArray();
        }

        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("MoneyChange:");
            foreach(var each in this.changes)
            {
                sb.AppendFormat("[seat:{0}, money:{1}],", each.index, each.delta);
            }
            // Removes the last character, the comma after the final entry.
            sb.Length -= 1;
            return sb.ToString();
        }

        [Serializable]
        public struct Change
        {
            public int index;
            public long delta;
            public long? before;
            public long? after;

            public Change(int index, long delta)
            {
                this.index = index;
                this.delta = delta;
                this.before = null;
                this.after = null;
            }
        }
    }

    /// <summary>
    /// Adds no members to MoneyChangeModel; only its type differs.
    /// </summary>
    [Serializable]
    [EventQueueMessage(Channel = "game")]
    public class MoneyChangeAnimModel : MoneyChangeModel
    {
    }
}
