/*
 * Tells when a server event may be shown, with each condition keyed "show.condition/..."; Any (0)
 * is tagged UnknownField and has no key, and Home, FriendHome and HomeAfterAuth are three distinct
 * home-related keys.
 */
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Events
{
    /// <summary>服务器事件的展示条件枚举。</summary>
    public enum ServerEventShowCondition
    {
        [UnknownField]
        Any = 0,

        [CommField("show.condition/idle")]
        Idle = 1,

        [CommField("show.condition/show-balance")]
        ShowBalance = 2,

        [CommField("show.condition/playing-game")]
        PlayingGame = 3,

        [CommField("show.condition/home")]
        Home = 4,

        /// <summary>好友的家里展示</summary>
        [CommField("show.condition/friend-home")]
        FriendHome = 5,

        /// <summary>登录后展示，一般是家首页</summary>
        [CommField("show.condition/home-after-auth")]
        HomeAfterAuth = 6,
    }
}
