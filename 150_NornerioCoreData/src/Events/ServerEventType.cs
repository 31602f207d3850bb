/*
 * Lists the kinds of server event, each paired with its key. Keys are bare words such as "big-win"
 * or sit under prefixes such as rank/, task/, recharge/ and event.type/. The numbers do not line
 * up with ServerEventEffectType: PropUse is 5 here and 13 there, so an integer cast between them
 * gives the wrong member.
 */
using Nornerio.CoreData.Pattern;
using System;

namespace Nornerio.CoreData.Events
{
    /// <summary>服务器事件类型。</summary>
    public enum ServerEventType
    {
        [UnknownField]
        Unknown = 0,

        /// <summary>进入游戏</summary>
        [CommField("enter-server")]
        EnterServer = 1,

        /// <summary>离开游戏</summary>
        [CommField("leave-server")]
        LeaveServer = 2,

        /// <summary>大赢家</summary>
        [CommField("big-win")]
        BigWin = 3,

        /// <summary>获得新道具</summary>
        [CommField("prop-new")]
        PropNew = 4,

        /// <summary>使用道具</summary>
        [CommField("prop-use")]
        PropUse = 5,

        /// <summary>道具相关</summary>
        [CommField("prop")]
        Prop = 6,

        /// <summary>横幅</summary>
        [CommField("broadcast")]
        Broadcast = 7,

        /// <summary>任务进度</summary>
        [CommField("task-progress")]
        TaskProgress = 8,

        /// <summary>高光一刻</summary>
        [CommField("highlight-store")]
        HighlightStore = 9,

        [CommField("rank/sign-up")]
        RankSignUp = 10,

        [CommField("rank/rank-start")]
        RankStart = 11,

        [CommField("rank/rank-change")]
        RankChange = 12,

        [CommField("rank/no-boarding")]
        RankNoBoarding = 13,

        /// <summary>
        /// FinalRank is 14 and the next member, TaskExpired, is 16; no member uses 15.
        /// </summary>
        [CommField("rank/final-rank")]
        FinalRank = 14,

        /// <summary>任务超时</summary>
        [CommField("task/expired")]
        TaskExpired = 16,

        [CommField("news")]
        News = 17,

        /// <summary>桌面人物</summary>
        [CommField("desk-character")]
        DeskCharacter = 18,

        [CommField("reward")]
        Reward = 19,

        /// <summary>充值</summary>
        [CommField("recharge/notify")]
        RechargeNotify = 20,

        [CommField("drops")]
        Drops = 21,


        /// <summary>
        /// WingmanTextTip is marked Obsolete but keeps 22, so ServerStatus and the members after it
        /// keep their numbers.
        /// </summary>
        [Obsolete("已废弃")]
        [CommField("wingman/text-tip")]
        WingmanTextTip = 22,

        /// <summary>服务器当前的状态（功能性、维护中）</summary>
        [CommField("server-status")]
        ServerStatus = 23,

        /// <summary>喊话</summary>
        [CommField("trash-talk")]
        TrashTalk = 24,

        /// <summary>互动请求</summary>
        [CommField("event.type/interactive-request")]
        InteractiveRequest = 25,

        /// <summary>互动回应</summary>
        [CommField("event.type/interactive-respond")]
        InteractiveRespond = 26,

        /// <summary>
        /// QuitTip shares the event.type/ prefix with InteractiveRequest and InteractiveRespond;
        /// RankCancel and RankFailed below return to rank/.
        /// </summary>
        [CommField("event.type/quit-tip")]
        QuitTip = 27,

        [CommField("rank/rank-cancel")]
        RankCancel = 28,

        /// <summary>
        /// After RankFailed, the members from Direct (30) through Bless (32) carry no CommField
        /// key.
        /// </summary>
        [CommField("rank/failed")]
        RankFailed = 29,
        /// <summary>
        /// 未识别的事件按普通事件直接显示
        /// </summary>
        Direct = 30,
        /// <summary>
        /// 吐槽
        /// </summary>
        Roast = 31,
        /// <summary>
        /// 祝福
        /// </summary>
        Bless = 32
    }
}
