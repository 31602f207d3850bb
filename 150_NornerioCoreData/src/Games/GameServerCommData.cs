/*
 * Describes a game server entry together with LimitData player restrictions. Each entry holds a
 * name, game type, address and port, a stake, player and room counts, an auto-queue flag and a
 * LimitData array. The computed properties read the two entry-room bounds, where -1 marks a bound
 * that is not set.
 */
using System;
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Games {
    [Serializable]
    public class LimitData {
        /// <summary>
        /// Each field passes a second CommField argument: Unknown for the two enums and -1 for the
        /// two levels.
        /// </summary>
        [CommField("limit/type", LimitType.Unknown)] public LimitType LimitType;
        
        [CommField("game/type", ServerGameType.Unknown)] public ServerGameType GameType;

        [CommField("level/upper", -1)] public long LevelUpper;
        
        [CommField("level/lower", -1)]public long LevelLower;
    }

    [Serializable]
    public sealed class GameServerCommData {
        /// <summary>
        /// 匹配服务器名称属性名
        /// </summary> 
        [CommField("server/name")]
        public string name;
        
        /// <summary>
        /// 匹配服务器类型属性名
        /// </summary>
        [CommField("server/game-type")]
        public ServerGameType type;
        
        /// <summary>
        /// 匹配服务器地址属性名
        /// </summary>   
        [CommField("server/address")]
        public string host;
        /// <summary>
        /// 匹配服务器端口属性名
        /// </summary>
        [CommField("server/port")]
        public int port;
        
        /// <summary>
        /// 匹配服务器底注属性名
        /// </summary>
        [CommField("server/bet-count")]
        public long betCount;

        /// <summary>
        /// 匹配服务器当前玩家数属性名
        /// </summary>
        [CommField("server/player-count")]
        public long playerCount;

        /// <summary>
        /// 匹配服务器最大玩家数属性名
        /// </summary>
        [CommField("server/max-player")]
        public long playerMax;

        /// <summary>
        /// 匹配服务器最大桌子数属性名
        /// </summary>
        [CommField("server/max-room")]
        public long roomMax;

        /// <summary>
        /// 登陆后是否自动排队
        /// </summary>
        [CommField("server/login-auto-queue?")] 
        public bool loginAutoQueue;
        
        /// <summary>
        /// 玩家限制
        /// </summary>
        [CommField("server/limit")]
        public LimitData[] limits;

        /// <summary>
        /// True when _enterRoomLimit is not -1. MinValidWuxing only makes sense then, because a
        /// limit of -1 yields the negated betCount.
        /// </summary>
        public bool HasMinWuxingLimit => _enterRoomLimit != -1;
        /// <summary>
        /// Scales the lower bound by the stake: an _enterRoomLimit of 20 with a betCount of 50
        /// gives 1000.
        /// </summary>
        public long MinValidWuxing => this._enterRoomLimit * this.betCount;
        
        public bool HasMaxWuxingLimit => _enterRoomUpper != -1;
        /// <summary>
        /// Unlike the minimum, the upper bound is returned as it is, with no betCount factor: an
        /// _enterRoomUpper of 5000 gives 5000.
        /// </summary>
        public long MaxValidWuxing => this._enterRoomUpper;

        

        /// <summary>
        /// 限定进入房间的最低乌星属性名
        /// </summary>
        [CommField("server/enter-room-limit", -1)]
        public long _enterRoomLimit;
        
        /// <summary>
        /// 限定进入房间的最高乌星属性名
        /// </summary>
        [CommField("server/enter-room-upper", -1)]
        public long _enterRoomUpper;
    }
}
