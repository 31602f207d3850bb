/*
 * Message structs for the shared game-model lifecycle: entering and leaving the hall and room,
 * game over, and balance. Each is tagged with the same EventQueueMessage attribute and the channel
 * "game.model.common", so they travel on one channel. Most match a virtual hook in
 * GameModelControllerBase.
 */
using GameBase;

namespace Common
{
    public class GameModelEvents
    {
        [EventQueueMessage("", "game", Channel = "game.model.common")]
        public struct EnterHall
        {
            public TGameServerBase ServerInfo;
        }

        [EventQueueMessage("", "game", Channel = "game.model.common")]
        public struct EnterRoom
        {
            public string RoomName;
            public bool IsBackFromBalance;
        }

        [EventQueueMessage("", "game", Channel = "game.model.common")]
        public struct EnterRoomOther
        {
            public string RoomName;
            public bool IsFriendGame;
            public bool IsInHistory;
            public int SeatIndex;
        }

        [EventQueueMessage("", "game", Channel = "game.model.common")]
        public struct ExitRoom
        {
            public string RoomName;
            public bool IsFriendGame;
            public bool IsInHistory;
            public int SeatIndex;
        }

        [EventQueueMessage("", "game", Channel = "game.model.common")]
        public struct GameOver
        {
            public bool IsWinNone;
        }

        /// <summary>
        /// ExitHall, EnterBalance and ExitBalance carry no fields; the message type alone is the
        /// signal.
        /// </summary>
        [EventQueueMessage("", "game", Channel = "game.model.common")]
        public struct ExitHall
        {
        }

        [EventQueueMessage("", "game", Channel = "game.model.common")]
        public struct EnterBalance
        {
        }

        [EventQueueMessage("", "game", Channel = "game.model.common")]
        public struct ExitBalance
        {
        }
    }
}
