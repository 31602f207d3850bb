/*
 * Modes for showing a prop effect. Negative members carry explicit values from -1 down to -12 with
 * gaps; positive ones begin at Tip = 0 and Hide = 1.
 */
using Nornerio.Bamboo.Debug;
using Nornerio.CoreData.Pattern;

namespace Components.Prop
{
    /// <summary>
    /// 特效模式
    /// </summary>
    public enum PropEffectMode
    {
        NegativeAriseFromHaloStrong = -12,
        NegativeAriseFromHaloNormal = -11,
        NegativeWindowLv4BigTips = -10, // PropStoreBox 路线
        NegativeWindowLv3Tips = -9,
        NegativeWindowLv2 = -8, // 活动宝箱专属【不带镜头拉扯效果】
        NegativePackage = -3,
        NegativeWindow = -2,
        NegativeTip = -1,
        /// <summary>
        /// Hide is 1 and Tip is 0, so Tip, not Hide, is the zero default.
        /// </summary>
        Hide = 1,
        Tip = 0,
        Window = 2,
        /// <summary>
        /// From here on values are implicit, each one above the last: Package 3, Store 4, TaskInfo
        /// 5, up to Free at 22.
        /// </summary>
        Package,
        Store,
        TaskInfo,
        
        /// <summary>
        /// Kept at 6; removing it would lower every later member by one.
        /// </summary>
        [System.Obsolete("已废弃")]
        WinWinGuide, // 引导用户进入道具信息界面

        DailySign,

        WindowLv2, // 「兑换」的通用引导。真正得到道具的说法

        StoreEmbedded, // 兑换的通用引导. 希望直觉得到道具的说法

        ShoppingGuide, // 2个按钮 （稍后使用+前往使用）

        WindowLv3Tips, // Tips特化版本

        WindowLv4BigTips, // 提示信息较长，需要较大的文本框

        Encourage, // 赠送游戏头像框/游戏家具时，显示一个奖励弹窗

        AriseFromHaloNormal, // 从角色的光环升起道具

        AriseFromHaloStrong, // 从角色的光环升起道具

        Shell,          //表情信封

        TaskRewardTip,            //任务引导

        TaskRewardWindow,           //到达（完成）任务时的对话框引导
        
        TipLv1,                     //道具tips新样式
        
        WindowLv1,                    //道具window新样式
        GodHand,                      //神之手道具
        Free                          //预览奖励时道具面板保持不动
    }
}
