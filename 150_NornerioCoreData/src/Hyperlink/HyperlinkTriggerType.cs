using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Hyperlink
{
    /// <summary>
    /// 超链接触发条件类型
    /// </summary>
    public enum HyperlinkTriggerType
    {
        /// <summary>
        /// As in the action enum, -1 has no wire key; only Unknown at zero is marked as the
        /// fallback for unrecognised keys.
        /// </summary>
        Undefined = -1,
        [UnknownField]
        Unknown = 0,
        /// <summary>
        /// 收到事件
        /// </summary>
        [CommField("event/received")]
        EventReceived = 100,
        /// <summary>
        /// 任务到期
        /// </summary>
        [CommField("task/lifetime")]
        TaskLifetime = 200,
        /// <summary>
        /// 榜单加入生命周期
        /// </summary>
        [CommField("rank/joined-lifetime")]
        RankJoinedLifetime = 300,
        /// <summary>
        /// 任务跳转
        /// </summary>
        TaskJump = 400,

    }
}
