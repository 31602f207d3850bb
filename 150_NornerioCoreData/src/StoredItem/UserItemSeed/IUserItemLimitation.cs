using Nornerio.CoreData.Games;
using Nornerio.CoreData.Prop;

namespace Nornerio.CoreData.StoredItem.UserItemSeed
{
    /// <summary>
    /// 用户装备（解析器）的限制
    /// </summary>
    public interface IUserItemLimitation
    {
        /// <summary> 可用投注范围（或聚合投注范围） </summary>
        string[] BetRange { get; }

        /// <summary> 可用游戏种类（或聚合游戏种类） </summary>
        ServerGameType[] Games { get; }

        /// <summary> 用户平台 </summary>
        string[] Platforms { get; }

        /// <summary> 有效期描述 </summary>
        string ExpireDescription { get; }

        /// <summary> 有效期时间类型 </summary>
        TimeType StopType { get; }

        /// <summary> 有效期限（以毫秒为单位） </summary>
        long DurationMs { get; }

        /// <summary> 高亮期限（以毫秒为单位） </summary>
        long HighlightDurationMs { get; }
    }
}
