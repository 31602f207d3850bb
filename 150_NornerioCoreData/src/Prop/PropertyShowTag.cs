/*
 * Names the show tags a property can carry, each paired through a CommField attribute with an
 * appearance.show-tag/ string key in the Basic pull group, with Unknow as the UnknownField
 * fallback.
 */
using System;
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Prop
{
    /// <summary>
    /// The members have no explicit values, so they count up from Unknow at 0: WinWin 1,
    /// LimitedTime 2, Battle 3, WinWinGuide 4, DailySignIn 5, and so on up to GodHandPropTag at 18.
    /// The enum is not marked Flags, so these are sequential numbers, not bits that can be
    /// combined. The four Obsolete members keep their slots; deleting them would shift every later
    /// number, for example DailySignIn from 5 to 1. The compiler warns wherever one of them is
    /// used, and System is imported for that attribute. GodHandPropTag is the only member besides
    /// Unknow with no CommField attribute.
    /// </summary>
    public enum PropertyShowTag
    {
        /// <summary>
        /// 未知
        /// </summary>
        [UnknownField]
        Unknow,

        /// <summary>
        /// 赢了就能得（已废弃）
        /// </summary>
        [CommField("appearance.show-tag/win-win", null, PullGroup.Basic)]
        [Obsolete("已废弃")]
        WinWin,

        /// <summary>
        /// 限时任务（已废弃）
        /// </summary>
        [CommField("appearance.show-tag/limited-time", null, PullGroup.Basic)]
        [Obsolete("已废弃")]
        LimitedTime,

        /// <summary>
        /// 战斗（已废弃）
        /// </summary>
        [CommField("appearance.show-tag/battle", null, PullGroup.Basic)]
        [Obsolete("已废弃")]
        Battle,

        /// <summary>
        /// 赢了就能得说明引导（已废弃）
        /// </summary>
        [CommField("appearance.show-tag/win-win-guide", null, PullGroup.Basic)]
        [Obsolete("已废弃")]
        WinWinGuide,

        /// <summary>
        /// 每日签到
        /// </summary>
        [CommField("appearance.show-tag/daily-sign-in", null, PullGroup.Basic)]
        DailySignIn,

        /// <summary>
        /// 奖励赛
        /// </summary>
        [CommField("appearance.show-tag/tournament", null, PullGroup.Basic)]
        Tournament,

        /// <summary>
        /// 主线任务
        /// </summary>
        [CommField("appearance.show-tag/mainline-task", null, PullGroup.Basic)]
        MainlineTask,

        /// <summary>
        /// 购物引导
        /// </summary>
        [CommField("appearance.show-tag/shopping-guide", null, PullGroup.Basic)]
        ShoppingGuide,

        /// <summary>
        /// 鼓励
        /// </summary>
        [CommField("appearance.show-tag/encourage", null, PullGroup.Basic)]
        Encourage,

        /// <summary>
        /// 掉落在牌桌上
        /// </summary>
        [CommField("appearance.show-tag/drop-on-table", null, PullGroup.Basic)]
        DropOnTable,

        /// <summary>
        /// 不显示在牌桌上
        /// </summary>
        [CommField("appearance.show-tag/no-showing", null, PullGroup.Basic)]
        NoShowing,

        /// <summary>
        /// 不显示在牌桌上的获得的动画
        /// </summary>
        [CommField("appearance.show-tag/no-showing-when-get", null, PullGroup.Basic)]
        NoShowingWhenGet,

        /// <summary>
        /// 公共道具栏不显示
        /// </summary>
        [CommField("appearance.show-tag/no-showing-on-prop-bar", null, PullGroup.Basic)]
        NoShowingOnPropBar,

        /// <summary>
        /// 不在牌桌上显示使用后的效果
        /// </summary>
        [CommField("appearance.show-tag/no-showing-after-use", null, PullGroup.Basic)]
        NoShowingAfterUse,

        /// <summary>
        /// 通过装饰箱使用
        /// </summary>
        [CommField("appearance.show-tag/use-via-box", null, PullGroup.Basic)]
        UseViaBox,

        /// <summary>
        /// 在好友的家园中显示
        /// </summary>
        [CommField("appearance.show-tag/show-in-friend-home", null, PullGroup.Basic)]
        ShowInFriendHome,

        /// <summary>
        /// 在牌桌上的shell上显示
        /// </summary>
        [CommField("appearance.show-tag/show-shell-prop-panel", null, PullGroup.Basic)]
        ShowShellPropPanel,
        /// <summary>
        /// 神之手道具
        /// </summary>
        GodHandPropTag
    }
}
