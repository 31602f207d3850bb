using System.Collections.Generic;
using GameBase;

namespace Common.SpeedMode
{
    public class Actions
    {
        [EventQueueMessage(Channel = "game.speedmode")]
        public struct Queue
        {
            public RoomType roomType;
            public string id;
            public bool isJoin;
        }

        /// <summary>
        /// Carries nothing: the jump goes to the field already chosen.
        /// </summary>
        [EventQueueMessage(Channel = "game.speedmode")]
        public struct Jump
        {
        }
    }
}
