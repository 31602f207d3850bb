/*
 * Lists the effects a server event can trigger, each paired with an "event.effect-type/..." key
 * and numbered 0 to 31. Several names echo ServerEventType members, yet the numbers differ:
 * PropNew is 14 here and 4 there, so an integer cast between the two enums gives the wrong member.
 */
using Nornerio.CoreData.Pattern;
using System;

namespace Nornerio.CoreData.Events
{
    /// <summary>服务器事件的效果枚举。</summary>
    public enum ServerEventEffectType
    {
        /// <summary>
        /// Default (0) has no key and is tagged UnknownField; None (1) is a separate, keyed value
        /// for choosing no effect.
        /// </summary>
        [UnknownField]
        Default = 0,

        /// <summary>不执行任何效果。</summary>
        [CommField("event.effect-type/none")]
        None = 1,

        [CommField("event.effect-type/basic")]
        Basic = 2,

        [CommField("event.effect-type/pop-up")]
        PopUp = 3,

        [CommField("event.effect-type/pop-up-3d")]
        PopUp3D = 4,

        [CommField("event.effect-type/pop-up-mini")]
        PopUpMini = 5,

        [CommField("event.effect-type/pop-up-max")]
        PopUpMax = 6,

        [CommField("event.effect-type/broadcast")]
        Broadcast = 7,

        /// <summary>
        /// News, WingMan and Browser are marked Obsolete but keep their numbers and keys, so the
        /// members after them keep their numbers.
        /// </summary>
        [Obsolete("已废弃")]
        [CommField("event.effect-type/news")]
        News = 8,

        [CommField("event.effect-type/highlight-store")]
        HighlightStore = 9,

        [CommField("event.effect-type/drops")]
        Drops = 10,

        [Obsolete("已废弃")]
        [CommField("event.effect-type/wing-man")]
        WingMan = 11,

        /// <summary>
        /// Numbers run without gaps from 0; adding a member means taking the next number and a new
        /// key, not reusing an old one.
        /// </summary>
        [CommField("event.effect-type/user-activity")]
        UserActivity = 12,

        [CommField("event.effect-type/prop-use")]
        PropUse = 13,

        [CommField("event.effect-type/prop-new")]
        PropNew = 14,

        [CommField("event.effect-type/rank-board")]
        RankBoard = 15,

        [CommField("event.effect-type/task-expired")]
        TaskExpired = 16,

        [CommField("event.effect-type/desk-character")]
        DeskCharacter = 17,

        [CommField("event.effect-type/reward")]
        Reward = 18,

        [CommField("event.effect-type/podium")]
        Podium = 19,

        [CommField("event.effect-type/gifts")]
        Gifts = 20,

        [Obsolete("已废弃")]
        [CommField("event.effect-type/browser")]
        Browser = 21,

        [CommField("event.effect-type/trash-talk")]
        TrashTalk = 22,

        [CommField("event.effect-type/input")]
        Input = 23,

        /// <summary>
        /// InteractiveRequest (24) and InteractiveRespond (25) sit one below their ServerEventType
        /// counterparts (25 and 26), whose keys use the event.type/ prefix instead of
        /// event.effect-type/.
        /// </summary>
        [CommField("event.effect-type/interactive-request")]
        InteractiveRequest = 24,

        [CommField("event.effect-type/interactive-respond")]
        InteractiveRespond = 25,

        [CommField("event.effect-type/prop")]
        Prop = 26,

        [CommField("event.effect-type/task")]
        Task = 27,

        [CommField("event.effect-type/friend-home")]
        FriendHome = 28,

        [CommField("event.effect-type/table-top")]
        TableTop = 29,

        [CommField("event.effect-type/invite-player")]
        InvitePlayer = 30,

        [CommField("event.effect-type/html")]
        HTML = 31,
    }
}
