using Nornerio.CoreData.Events.Extends;
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Events
{
    /// <summary>
    /// 服务器推送的事件。event/type 没有对应的类时按 ServerEventData 读。
    /// </summary>
    [IdMapper
    (
        "event/type",
        new object[]
        {
            ServerEventType.BigWin,             typeof(ServerBigWinEventData),
            ServerEventType.PropNew,            typeof(ServerPropEventData),
            ServerEventType.PropUse,            typeof(ServerPropEventData),
            ServerEventType.Prop,               typeof(ServerPropEventData),
            ServerEventType.TaskProgress,       typeof(ServerTaskEventData),
            ServerEventType.RankSignUp,         typeof(ServerRankBoardEventData),
            ServerEventType.RankStart,          typeof(ServerRankBoardEventData),
            ServerEventType.RankChange,         typeof(ServerRankBoardEventData),
            ServerEventType.RankNoBoarding,     typeof(ServerRankBoardEventData),
            ServerEventType.FinalRank,          typeof(ServerRankBoardEventData),
            ServerEventType.RankCancel,         typeof(ServerRankBoardEventData),
            ServerEventType.RankFailed,         typeof(ServerRankBoardEventData),
            ServerEventType.TaskExpired,        typeof(ServerTaskExpiredEventData),
            ServerEventType.DeskCharacter,      typeof(ServerDeskCharacterEventData),
            ServerEventType.Reward,             typeof(ServerRewardEventData),
            ServerEventType.ServerStatus,       typeof(ServerStatusEventData),
            ServerEventType.TrashTalk,          typeof(ServerTrashTalkEventData),
            ServerEventType.InteractiveRequest, typeof(ServerInteractiveRequestEventData),
            ServerEventType.InteractiveRespond, typeof(ServerInteractiveRespondEventData),
        },
        null
    )]
    // Events whose handler is chosen by effect type and reads that type's own class; read before event/type.
    [IdMapper
    (
        "event/effect-type",
        new object[]
        {
            ServerEventEffectType.FriendHome,   typeof(ServerFriendHomeEventData),
            ServerEventEffectType.TableTop,     typeof(ServerTableTopEventData),
        },
        null,
        -1
    )]
    public interface IServerEvent
    {
    }
}
