/*
 * A "game"-channel message carrying grade changes, each pairing a player index with its new
 * grades. The constructor only allocates num default entries, which callers then fill in.
 */
using System;

namespace Common.GameModel
{
    using GameBase;

    [EventQueueMessage(Channel = "game")]
    [Serializable]
    public struct GradeChangeModel
    {
        [Serializable]
        public struct Change
        {
            public int index;
            public TGrade newGrades;

            public Change(int index, TGrade newGrades)
            {
                this.index = index;
                this.newGrades = newGrades;
            }
        }

        public Change[] changes;

        public GradeChangeModel(int num)
        {
            changes = new Change[num];
        }
    }
}
