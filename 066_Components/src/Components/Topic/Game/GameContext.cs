/*
 * Immutable bundle of a game type, an optional server name and two booleans for history and record
 * mode, all set once by the constructor. Nothing links the two flags, so both can be true at the
 * same time.
 */
using Nornerio.CoreData.Games;

namespace Components.Topic.Game
{
    public class GameContext
    {
        public readonly ServerGameType GameType;
        public readonly string ServerName;
        public readonly bool IsGameHistory;
        public readonly bool IsGameRecord;
        
        /// <param name="gameType">游戏类型</param>
        /// <param name="serverName">游戏服务器名。没有则传null</param>
        public GameContext(ServerGameType gameType, string serverName, bool isGameHistory, bool isGameRecord)
        {
            GameType = gameType;
            ServerName = serverName;
            IsGameHistory = isGameHistory;
            IsGameRecord = isGameRecord;
        }
    }
}
