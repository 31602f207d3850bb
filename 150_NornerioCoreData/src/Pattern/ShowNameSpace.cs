/*
 * Collects string constants for show entries: the show/ keys name fields such as pipe, queue
 * placement, duration, delay and expiry, while the enqueue-type/ and show.condition/ constants are
 * values those fields take.
 */
namespace Nornerio.CoreData.Pattern
{
    public static class ShowNameSpace
    {
        public const string PipeId = "show/pipe-id";

        /// <summary>
        /// Pairs with the Tail and Head constants below, and the key and its values use different
        /// prefixes: show/ for the key, enqueue-type/ for the values.
        /// </summary>
        public const string EnqueueType = "show/enqueue-type";

        public const string Duration = "show/duration";

        public const string Times = "show/times";

        public const string EffectLevel = "show/effect-level";

        public const string EventReplayable = "show/event-replayable";

        /// <summary>
        /// Has the same expired-at suffix as ServerEventDataKeys.taskExpiredTimeStamp, but the
        /// show/ prefix makes it a different key.
        /// </summary>
        public const string ExpiredAt = "show/expired-at";

        /// <summary>
        /// Its values are the show.condition/ constants further down, which use a prefix that
        /// differs from the show/ keys.
        /// </summary>
        public const string Conditions = "show/conditions";

        public const string Delay = "show/delay";

        public const string Style = "show/style";

        /// <summary>
        /// 如果是类型是enqueue-type/tail，先入先出,等同于zero-innings
        /// </summary>
        public const string Tail = "enqueue-type/tail";

        /// <summary>
        /// 如果是类型是enqueue-type/head,队列立刻弹出,等同于vip
        /// </summary>
        public const string Head = "enqueue-type/head";

        /// <summary>
        /// 发布条件之，空闲
        /// </summary> 
        public const string ConditionIdle = "show.condition/idle";

        /// <summary>
        /// 发布条件之，显示余额
        /// </summary>
        public const string ConditionShowBalance = "show.condition/show-balance";

        /// <summary>
        /// 发布条件之，在游戏中
        /// </summary>
        public const string ConditionPlayingGame = "show.condition/playing-game";

        /// <summary>
        /// 发布条件，之 家园上
        /// </summary>
        public const string ConditionHome = "show.condition/home";

        /// <summary>
        /// 发布条件，好友的家园
        /// </summary>
        public const string ConditionFriendHome = "show.condition/friend-home";

        /// <summary>
        /// 发布条件，登录后到达的家园
        /// </summary>
        public const string ConditionHomeAfterAuth = "show.condition/home-after-auth";
    }
}
