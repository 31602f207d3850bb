/*
 * Defines the "game.base" message structs that travel on the event queue. Each is a plain value
 * type tagged with EventQueueMessage, passing "game" positionally and setting Channel to
 * "game.base". The structs have no behavior, so any rule about valid values lives with the code
 * that creates or consumes them. For example, seat indexes are bare ints and are never
 * range-checked here. Passing a struct copies its fields, but an array field such as moneyInfos
 * still points at the same array for every receiver.
 */
using System;

namespace GameBase
{
    #region Messages
    //HallCommMod 或 FriendRoomMod 产生的Message
    //玩家自己进入大厅(如果断线后再登大厅，也要产生)
    [EventQueueMessage("", "game", Channel = "game.base")]
    public struct TChangeRoomMsg
    {
        public string RoomName;
        //如果玩家被指派了某一换座号，则为 >= 0
        public int SeatIndex;
    }

    // HallCommMod 产生的 Message
    // 转换房间时viewmod会关闭当前房间界面,必须从hallcommmod来产生这个消息，才能保证viewmod接收到这个消息
    // ServerName 为大厅模式时，为旧游戏的房间名.
    [EventQueueMessage("", "game", Channel = "game.base")]
    public struct TChangeRoomViewCmd
    {
        public string RoomName;
        /// <summary>
        /// Unsigned 64-bit, so it cannot be negative; arithmetic that mixes it with signed values
        /// needs an explicit cast.
        /// </summary>
        public ulong Multiply;
        public string ServerName;
    }

    //玩家在房间内换座(在大厅里面，此功能屏敝)
    [EventQueueMessage("", "game", Channel = "game.base")]
    public struct TChangeSeatMsg
    {
        /// <summary>
        /// The old and new index travel together, so a receiver can update both seats from this
        /// single message.
        /// </summary>
        public int oldSeatIndex;
        public int newSeatIndex;
    }

    // 游戏的唯一标识
    [EventQueueMessage("", "game", Channel = "game.base")]
    public struct TGameIdMsg
    {
        public string gameId;
    }

    // HallCommMod 产生的 Message
    [EventQueueMessage("", "game", Channel = "game.base")]
    public struct TGameHistoryMsg
    {
        public bool IsInHistory;
    }

    // HallCommMod 产生的 Message
    [EventQueueMessage("", "game", Channel = "game.base")]
    public struct TGameStartMsg
    {
        public int MakerSeatIdx;
        public int MsMaxBetTime;
        public int MsMaxPlayingCardTime;
        public int MsOverTime;
        /// <summary>
        /// Round and MaxRound are independent ints; nothing here keeps Round at or below MaxRound.
        /// </summary>
        public int Round;
        public int MaxRound;
        public bool IsFriendGame;
    }

    // HallCommMod 产生的 Message
    [EventQueueMessage("", "game", Channel = "game.base")]
    public struct TGameStartViewCmd
    {
        public string ServerId;     // 服务器分配的唯一ID
        /// <summary>
        /// The same kind of flag as TGameHistoryMsg.IsInHistory, carried again in this view
        /// command.
        /// </summary>
        public bool IsInHistory;
        public int DealerSeatIndex;
    }

    // HallCommMod 产生的 Message
    [EventQueueMessage("", "game", Channel = "game.base")]
    public struct TGameTaxMsg
    {
        public int Tax;
    }

    // HallCommMod 产生的 Message
    [EventQueueMessage("", "game", Channel = "game.base")]
    public struct TGameWinMoneyInfoMsg
    {
        /// <summary>
        /// Copying the struct copies only the array reference, so every holder of the message sees
        /// the same elements and any change to them.
        /// </summary>
        public long[] moneyInfos;
    }

    //玩家心跳
    [EventQueueMessage("", "game", Channel = "game.base")]
    public struct THeartBeatMsg
    {
        /// <summary>
        /// Typed by the Status nested in HeartBeat. THeartBeatMsg is also the parameter of
        /// didReceiveHeartTimeout in IHallCommBaseDelegate.
        /// </summary>
        public HeartBeat.Status Status;
    }

    //其他玩家回桌
    [EventQueueMessage("", "game", Channel = "game.base")]
    public struct TPlayerComebackMsg
    {
        public int SeatIndex;
        public string UserName;
    }

    // FriendRoomCommMod、HallCommMod 产生的 Message
    [EventQueueMessage("", "game", Channel = "game.base")]
    public struct TPlayerDelegateMsg
    {
        public int SeatIndex;
        /// <summary>
        /// Reports the delegate state for SeatIndex. TRequestDelegateMsg below carries the matching
        /// request and adds a room name.
        /// </summary>
        public bool IsDelegate;
    }

    //玩家离开房间(其他用户离开房间)
    [EventQueueMessage("", "game", Channel = "game.base")]
    public struct TPlayerExitRoomMsg
    {
        public int SeatIndex;
    }

    //不管自己还是其他用户离开房间
    // HallCommMod产生的 Message
    [EventQueueMessage("", "game", Channel = "game.base")]
    public struct TPlayerExitRoomViewCmd
    {
        public int SeatIndex;
        /// <summary>
        /// IsSelf and IsKickOut are independent flags; nothing here prevents both from being true
        /// at once.
        /// </summary>
        public bool IsSelf;
        public bool IsKickOut;
    }

    //HallCommMod 发送 Message
    //玩家加入房间
    [EventQueueMessage("", "game", Channel = "game.base")]
    public struct TPlayerJoinRoomMsg
    {
        public string roomName;
        public string userName;
        public int seatIndex;
        public bool isReady;
    }

    /// <summary>
    /// Identifies the player by user name rather than by seat index, unlike most seat-related
    /// messages here.
    /// </summary>
    [EventQueueMessage("", "game", Channel = "game.base")]
    public struct TPlayerMoneyChangeMsg
    {
        public string userName;
        public long newValue;
    }

    //改变 大厅 或 其他用户 的准备状态
    [EventQueueMessage("", "game", Channel = "game.base")]
    public struct TPlayerReadyMsg
    {
        public int SeatIndex;
    }

    //改变 大厅 和 所有 用户(包括自己)的准备状态
    // FriendRoomCommMod、HallCommMod 产生的 Message
    [EventQueueMessage("", "game", Channel = "game.base")]
    public struct TPlayerReadyViewCmd
    {
        public int SeatIndex;
        /// <summary>
        /// Carries the new ready value, whereas TPlayerReadyMsg above carries only the seat.
        /// </summary>
        public bool IsReady;
    }

    /// <summary>
    /// 玩家用户逃跑发送消息。
    /// 逃跑消息包括被动逃跑与主动逃跑。
    /// 被动逃跑是指玩家被服务器踢出房间，主动逃跑是指玩家主动退出房间。
    /// </summary>
    [EventQueueMessage("", "game", Channel = "game.base")]
    public struct TPlayerRunawayMsg
    {
        public int SeatIndex;
        /// <summary>
        /// TUserState.dtForceClosed is 0, so a message created with default values reports
        /// dtForceClosed rather than dtNormal (3).
        /// </summary>
        public TUserState State;
    }

    //通知界面 用户身份被变更，界面据此进行特殊显示(如普通用户显示昵称与金额，体验用户显示内部标识名与金额，
    //2101服务器不显示读秒框，2102显示读秒框，2105显示并且转读秒
    // FriendRoomCommMod、HallCommMod 产生的 Message
    [EventQueueMessage("", "game", Channel = "game.base")]
    public struct TPlayerStateChangeViewCmd
    {
        public int SeatIndex;
        /// <summary>
        /// As in TPlayerRunawayMsg, a zero State means dtForceClosed.
        /// </summary>
        public TUserState State;
    }

    [EventQueueMessage("", "game", Channel = "game.base")]
    public struct TPlayerTimeoutMsg
    {
        public int SeatIndex;
        public bool IsTimeout;
    }

    [EventQueueMessage("", "game", Channel = "game.base")]
    public struct TPlayerUpgradeMsg
    {
        public string userName;
        public TGrade newGrade;
    }

    // 两人棋牌类活动，创建房间界面传递数据时使用
    [EventQueueMessage("", "game", Channel = "game.base")]
    public struct TQijuCreateMsg
    {
        public string RoomNo;
        public string Username;
        public string Password;
        public string TableInfo;
    }

    // HallCommMod 产生的 Message
    [EventQueueMessage("", "game", Channel = "game.base")]
    public struct TRequestChatMsg
    {
        public string RoomName;
        public string DestUserName;
        public string Content;
    }

    //用户发出托管请求
    [EventQueueMessage("", "game", Channel = "game.base")]
    public struct TRequestDelegateMsg
    {
        public string RoomName;
        public int SeatIndex;
        /// <summary>
        /// Request counterpart of TPlayerDelegateMsg, with the room name added.
        /// </summary>
        public bool IsDelegate;
    }

    // 主动退出请求，不依赖当前的游戏状态。
    // OverrideExitAction 指示使用的退出策略。如真，使用 Action 字段来确定，反之使用相应的默认策略。
    [EventQueueMessage("", "game", Channel = "game.base")]
    public struct TRequestExitRoomMsg
    {
        public bool OverrideExitAction;
        public ExitHallAction Action;
    }

    //将指定用户和指定位置注销 
    [EventQueueMessage("", "game", Channel = "game.base")]
    public struct TRequestLogoutRoomMsg
    {
        public string RoomName;
        public string UserName;
        public int SeatIndex;
        /// <summary>
        /// Uses the same ExitHallAction type as TRequestExitRoomMsg.Action, but has no override
        /// flag beside it.
        /// </summary>
        public ExitHallAction Action;
    }

    // 主动排队/取消排队请求。
    [EventQueueMessage("", "game", Channel = "game.base")]
    public struct TRequestQueueMsg
    {
        public bool IsQueue;
    }

    /// <summary>
    /// ip and port have the same types as the hostName and port arguments of INetIOBase.connect.
    /// </summary>
    [EventQueueMessage("", "game", Channel = "game.base")]
    public struct TRequestReconnectRoomMsg
    {
        public string ip;
        public int port;
    }

    //请求开始(三五人房间)
    [EventQueueMessage("", "game", Channel = "game.base")]
    public struct TRequestStartGameMsg
    {
        public string RoomName;
        public int SeatIndex;
    }

    // HallCommMod 产生的 Message
    [EventQueueMessage("", "game", Channel = "game.base")]
    public struct TRoomErrorMsg
    {
        /// <summary>
        /// Nullable, so a default message holds no network state; receivers must check HasValue
        /// before reading it.
        /// </summary>
        public TNetState? NetState;
        public string Error;
        public bool IsReconnectable;
    }

    /// <summary>
    /// Holds the seat twice: once as a server index and once as a TSeatType view seat.
    /// </summary>
    [EventQueueMessage("", "game", Channel = "game.base")]
    public struct TTrashTalkInfo
    {
        public string srcName;
        public int serverSeatIndex;
        public string content;
        public TSeatType viewSeat;
        public TSex sex;
        public string regionId;
        public bool isBan;
    }

    //大厅强制指定开始玩家
    [EventQueueMessage("", "game", Channel = "game.base")]
    public struct TUpdateActivePlayerMsg
    {
        public int SeatIndex;
    }

    //更新玩家的基本信息
    [EventQueueMessage("", "game", Channel = "game.base")]
    public struct TUpdatePlayerBaseInfoMsg
    {
        public GameUserInfoMsg Character;
    }

    [EventQueueMessage("", "game", Channel = "game.base")]
    public struct TUpdatePlayerConsortiaMsg
    {
        public string userName;
        public TConsortiaInfo ConsortiaInfo;
    }

    [EventQueueMessage("", "game", Channel = "game.base")]
    public struct TUpdatePlayerCountdownMsg
    {
        public int SeatIndex;
        public int CountdownTimeMs;
        public bool UsedBank;
        public bool Peace;
    }

    //更新头顶的半读条
    [EventQueueMessage("", "game", Channel = "game.base")]
    public struct TUpdateRemainOperationTimeMsg
    {
        public int SeatIndex;
        public int RemainTimeMs;
        public bool NeedEffect;
    }

    //HallCommMod 发送 Message
    [EventQueueMessage("", "game", Channel = "game.base")]
    public struct TUpdateSelfQueueMsg
    {
        public bool IsQueue;
        /// <summary>
        /// An unsigned value, so a room level is never negative.
        /// </summary>
        public uint RoomLevel;
    }

    // 更新头顶的半读条
    [EventQueueMessage("", "game", Channel = "game.base")]
    public struct TUpdateTotalOperationTimeMsg
    {
        /// <summary>
        /// Unlike RemainTimeMs in the struct above, this name carries no unit suffix.
        /// </summary>
        public int TotalOperationTime;
    }

    //HallCommMod 收到此Message 开始倒计时
    [EventQueueMessage("", "game", Channel = "game.base")]
    public struct TWaitingGameStartMsg
    {
        public bool MustCountdown;
        public int CountdownTimeMs;
    }

    #endregion
}
