using Nornerio.CoreData.Pattern;
using System;

namespace Nornerio.CoreData.Hyperlink.Extends
{
    /// <summary>
    /// 超链接支持的类型
    /// </summary>
    public enum HyperlinkType
    {
        /// <summary>
        /// 未知
        /// </summary>
        [UnknownField]
        Unknown = -1,
        /// <summary>
        /// 音频（应用音乐）
        /// </summary>
        [CommField("hyperlink.type/audio")]
        Audio = 0,
        /// <summary>
        /// 文本（弹出文本）
        /// </summary>
        [CommField("hyperlink.type/text")]
        Text = 1,
        /// <summary>
        /// 应用
        /// </summary>
        [CommField("hyperlink.type/game")]
        Game = 2,
        /// <summary>
        /// 打开道具页面
        /// </summary>
        [CommField("hyperlink.type/prop")]
        Prop = 3,
        /// <summary>
        /// 道具下订单
        /// </summary>
        [CommField("hyperlink.type/prop-buy")]
        PropBuy = 4,
        /// <summary>
        /// 使用道具
        /// </summary>
        [CommField("hyperlink.type/prop-use")]
        PropUse = 5,
        /// <summary>
        /// 回收道具
        /// </summary>
        [CommField("hyperlink.type/prop-recycle")]
        PropRecycle = 6,
        /// <summary>
        /// 交易道具
        /// </summary>
        [CommField("hyperlink.type/prop-transfer")]
        PropTransfer = 7,
        /// <summary>
        /// 共赢交易道具
        /// </summary>
        [CommField("hyperlink.type/prop-transfer-win-win")]
        [Obsolete("已废弃")]
        PropTransferWinWin = 8,
        /// <summary>
        /// 取消赠礼
        /// </summary>
        [CommField("hyperlink.type/prop-cancel-transfer")]
        PropCancelTransfer = 9,
        /// <summary>
        /// 接受赠礼
        /// </summary>
        [CommField("hyperlink.type/prop-accept-transfer")]
        PropAcceptTransfer = 10,
        /// <summary>
        /// 收红包
        /// </summary>
        [CommField("hyperlink.type/receive-red-packet")]
        ReceiveRedPacket = 11,

        /// <summary>
        /// 投币
        /// </summary>
        [CommField("hyperlink.type/seed")]
        Seed = 12,

        /// <summary>
        /// 用户
        /// </summary>
        [CommField("hyperlink.type/user")]
        User = 13,
        /// <summary>
        /// 商店
        /// </summary>
        [CommField("hyperlink.type/prop-store")]
        Store = 14,
        /// <summary>
        /// 流水
        /// </summary>
        [CommField("hyperlink.type/prop-package")]
        Package = 15,
        /// <summary>
        /// 记录
        /// </summary>
        [CommField("hyperlink.type/record")]
        Record = 16,
        /// <summary>
        /// 获取 明信片 显示发送者名称
        /// </summary>
        [CommField("hyperlink.type/message-sender")]
        MessageSender = 17,
        /// <summary>
        /// 获取 明信片 显示内容
        /// </summary>
        [CommField("hyperlink.type/message-contents")]
        MessageContents = 18,
        /// <summary>
        /// 游戏技能通知
        /// </summary>
        [CommField("hyperlink.type/game-skill")]
        GameSkill = 19,
        /// <summary>
        /// 打开URL
        /// </summary>
        [CommField("hyperlink.type/url")]
        Url = 20,

        /// <summary>
        /// 榜单
        /// </summary>
        [CommField("hyperlink.type/rank-board")]
        RankBoard = 21,

        /// <summary>
        /// 获取 对方消息 显示发送者名称
        /// </summary>
        [CommField("hyperlink.type/interactive-sender")]
        InteractiveSender = 22,

        /// <summary>
        /// 消息特效展示
        /// </summary>
        [CommField("hyperlink.type/effect-show")]
        EffectShow = 23,

        /// <summary>
        /// 截屏
        /// </summary>
        [CommField("hyperlink.type/screenshot")]
        [Obsolete("已废弃")]
        Screenshot = 24,

        /// <summary>
        /// 向导
        /// </summary>
        [CommField("hyperlink.type/guide")]
        Guide = 25,

        /// <summary>
        /// 客服
        /// </summary>
        [CommField("hyperlink.type/customer-service")]
        CustomerService = 26,

        /// <summary>
        /// 打开支付倒计时界面
        /// </summary>
        [CommField("hyperlink.type/pay-verification")]
        PayVerification = 27,

        /// <summary>
        /// 动效
        /// </summary>
        [CommField("hyperlink.type/transportation")]
        Transportation = 28,

        /// <summary>
        /// 身份认证
        /// </summary>
        [CommField("hyperlink.type/authentication")]
        Authentication = 29,

        /// <summary>
        /// 分享
        /// </summary>
        [CommField("hyperlink.type/share")]
        Share = 30,

        /// <summary>
        /// 打开选币页面
        /// </summary>
        [CommField("hyperlink.type/seed-selector")]
        SeedSelector = 31,

        /// <summary>
        /// 打开实名认证
        /// </summary>
        [CommField("hyperlink.type/realname-verify")]
        RealNameVerify = 32,

        /// <summary>
        /// 打开扫描位置界面
        /// </summary>
        [CommField("hyperlink.type/position")]
        Position = 33,

        /// <summary>
        /// 打开表情气氛界面
        /// </summary>
        [CommField("hyperlink.type/emotion-atmosphere")]
        EmotionAtmosphere = 34,

        /// <summary>
        /// 头像动画
        /// </summary>
        [CommField("hyperlink.type/avatar-anim")]
        AvatarAnim = 35,

        /// <summary>
        /// 组合超链接
        /// </summary>
        [CommField("hyperlink.type/combine")]
        Combine = 36,

        /// <summary>
        /// 移动轨迹
        /// </summary>
        [CommField("hyperlink.type/movement")]
        Movement = 37,

        /// <summary>
        /// 强制提交
        /// </summary>
        [CommField("hyperlink.type/submit")]
        Submit = 38,

        /// <summary>
        /// 交互超链接
        /// </summary>
        [CommField("hyperlink.type/interactive-response")]
        InteractiveResponse = 39,

        /// <summary>
        /// UIReward特效动画
        /// </summary>
        [CommField("hyperlink.type/ui-reward-effect")]
        UIRewardEffect = 40,

        /// <summary>
        /// 打开扫一扫
        /// </summary>
        [CommField("hyperlink.type/scanner")]
        Scanner = 41,

        /// <summary>
        /// 版本更新提示
        /// </summary>
        [CommField("hyperlink.type/version-update")]
        VersionUpdate = 42,

        /// <summary>
        /// 退出游戏
        /// </summary>
        [CommField("hyperlink.type/exit-app")]
        ExitApp = 43,

        /// <summary>
        /// 复制粘贴板
        /// </summary>
        [CommField("hyperlink.type/clipboard")]
        Clipboard = 44,

        /// <summary>
        /// 音乐盒超链接
        /// </summary>
        [CommField("hyperlink.type/music-box")]
        MusicBox = 45,
        /// <summary>
        /// 垃圾话
        /// </summary>
        [CommField("hyperlink.type/trash-talk")]
        TrashTalk = 46,
        /// <summary>
        /// 每日签到
        /// </summary>
		[CommField("hyperlink.type/daily-sign")]
		DailySign = 47,
        /// <summary>
        /// 用户记录管理页
        /// </summary>
		[CommField("hyperlink.type/record-manager")]
		RecordManager = 48,
        /// <summary>
        /// 任务列表页
        /// </summary>
	    [CommField("hyperlink.type/task-list")]
	    TaskList = 49,
        /// <summary>
        /// 实时通讯
        /// </summary>
	    [CommField("hyperlink.type/real-time-communication")]
	    RealTimeCommunication = 50,
        /// <summary>
        /// 计分板
        /// </summary>
	    [CommField("hyperlink.type/score-board")]
	    ScoreBoard = 51,
    }

}
