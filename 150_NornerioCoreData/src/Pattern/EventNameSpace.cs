namespace Nornerio.CoreData.Pattern
{
    /// <summary>
    /// 事件的命名空间与可选的数据类型
    /// </summary>
    public static class EventNameSpace
    {
        #region 事件基本信息
        /// <summary>
        /// 事件的类型
        /// </summary>
        public const string Type = "event/type";
        /// <summary>
        /// 特效类型
        /// </summary>
        public const string EffectType = "event/effect-type";
        /// <summary>
        /// 发起者，Null 则表示来自系统
        /// </summary>
        public const string From = "event/from";
        /// <summary>
        /// 接受者，为 Null 则表示广播
        /// </summary>
        public const string To = "event/to";
        /// <summary>
        /// 此事件发生的位置，这不影响接受者
        /// </summary>
        public const string Location = "event/location";
        /// <summary>
        /// 事件的标题
        /// </summary>
        public const string Title = "event/title";
        /// <summary>
        /// 事件的副标题
        /// </summary>
        public const string SubTitle = "event/sub-title";
        /// <summary>
        /// 事件的标签，用 */* 表示分类
        /// </summary>
        public const string Tag = "event/tag";
        /// <summary>
        /// 事件发生时携带的消息
        /// </summary>
        public const string Message = "event/message";
        #endregion

        #region 事件运行时间，展现维度
        /// <summary>
        /// 事件的展示行为
        /// </summary>
        public const string Show = "event/show";
        /// <summary>
        /// 事件展示行为携带的数据，UI 交互的参数列表
        /// </summary>
        public const string Interaction = "event/interaction";
        #endregion

        #region 记录目标信息
        /// <summary>
        /// 目标道具
        /// </summary>
        public const string PropIds = "event/prop-ids";
        /// <summary>
        /// 种子（比赛）列表
        /// </summary>
        public const string SeedIds = "event/seed-ids";
        /// <summary>
        /// 任务列表
        /// </summary>
        public const string TaskIds = "event/task-ids";
        /// <summary>
        /// 同步数据，例如 道具状态 比赛数据 等
        /// </summary>
        public const string Sync = "event/sync";
        /// <summary>
        /// 弹出窗口 url
        /// </summary>
        public const string Url = "event/url";
        /// <summary>
        /// 活动ID
        /// </summary>
        public const string StatisticId = "event/statistic-id";
        /// <summary>
        /// 收到时立马触发
        /// </summary>
        public const string WhenReceived = "event/when-received";
        /// <summary>
        /// 执行触发器
        /// </summary>
        public const string Triggers = "event/triggers";
        /// <summary>
        /// 角色
        /// </summary>
        public const string Character = "event/character";
        /// <summary>
        /// 字体颜色
        /// </summary>
        public const string MessageColor = "event/message-color";
        /// <summary>
        /// 背景颜色
        /// </summary>
        public const string BackgroundColor = "event/background-color";
        #endregion

        #region 支持的事件
        /// <summary>
        /// 进入（连接服务器）
        /// </summary>
        public const string EventTypeEnterServer = "enter-server";
        /// <summary>
        /// 离开（断开服务器）
        /// </summary>
        public const string EventTypeLeaveServer = "leave-server";
        /// <summary>
        /// 大奖
        /// </summary>
        public const string EventTypeBigWin = "big-win";
        /// <summary>
        /// 新获得的道具
        /// </summary>
        public const string EventTypePropNew = "prop-new";
        /// <summary>
        /// 使用中或撤消的道具
        /// </summary>
        public const string EventTypePropUse = "prop-use";
        /// <summary>
        /// 选中或查看道具
        /// </summary>
        public const string EventTypeProp = "prop";
        /// <summary>
        /// 广播
        /// </summary>
        public const string EventTypeBroadcast = "broadcast";
        /// <summary>
        /// 任务情况
        /// </summary>
        public const string EventTypeTaskProgress = "task-progress";
        /// <summary>
        /// 比赛 3 消
        /// </summary>
        public const string EventTypeMatchThreeOutData = "match-three";

        /// <summary>
        /// 高亮道具
        /// </summary>
        public const string EventTypeHighlightStore = "highlight-store";

        /// <summary>
        /// 用户报名
        /// </summary>
        public const string EventTypeRankSignUp = "rank/sign-up";

        /// <summary>
        /// 竞赛榜开始
        /// </summary>
        public const string EventTypeRankStart = "rank/rank-start";

        /// <summary>
        /// 推送排行榜当前排名
        /// </summary>
        public const string EventTypeRankChange = "rank/rank-change";

        /// <summary>
        /// 服务端通知，持续心跳10s上下线一次 ，如果60s未收到修改状态为未上榜，
        /// 用于用户登录或者界面返回后通知用户是否需要报名，是否已经上榜
        /// </summary>
        public const string EventTypeRankNoBoarding = "rank/no-boarding";

        /// <summary>
        /// 竞赛榜结束后上榜信息推送
        /// </summary>
        public const string EventTypeFinalRank = "rank/final-rank";

        /// <summary>
        /// 榜单关闭
        /// </summary>
        public const string EventTypeRankCancel = "rank/rank-cancel";

        /// <summary>
        /// 参赛失败（赠送奖励参赛标识用）
        /// </summary>
        public const string EventTypeRankFailed = "rank/failed";

        /// <summary>
        /// 任务到期（推回）
        /// </summary>
        public const string EventTypeTaskExpired = "task/expired";

        /// <summary>
        /// 今日头条
        /// </summary>
        public const string EventTypeNews = "news";

        /// <summary>
        /// 桌面角色动作
        /// </summary>
        public const string EventTypeDeskCharacter = "desk-character";

        /// <summary>
        /// 奖励类型
        /// </summary>
        public const string EventTypeReward = "reward";

        /// <summary>
        /// 充值预告
        /// </summary>
        public const string EventTypeRechargeNotify = "recharge/notify";

        /// <summary>
        /// 彩蛋推送
        /// </summary>
        public const string EventTypeDrops = "drops";

        /// <summary>
        /// wingman 文本提示
        /// </summary>
        public const string EventTypeWingmanTextTip = "wingman/text-tip";

        /// <summary>
        /// 服务器状态
        /// </summary>
        public const string EventTypeServerStatus = "server-status";

        /// <summary>
        /// 垃圾话
        /// </summary>
        public const string EventTypeTrashTalk = "trash-talk";
        /// <summary>
        /// 消息交互请求类型
        /// </summary>
        public const string EventTypeInteractiveRequest = "event.type/interactive-request";
        /// <summary>
        /// 消息交互响应类型
        /// </summary>
        public const string EventTypeInteractiveRespond = "event.type/interactive-respond";
        /// <summary>
        /// 退出游戏提示
        /// </summary>
        public const string EventTypeQuitTip = "event.type/quit-tip";
        #endregion

        #region 支持的效果   解决优先级问题（其他效果后续不区分），热数据状态属于干扰不受限制

        /// <summary>
        /// 无（直接修改状态等）
        /// </summary>
        public const string EffectTypeNone = "event.effect-type/none";
        /// <summary>
        /// 基本效果
        /// </summary>
        public const string EffectTypeBasic = "event.effect-type/basic";
        /// <summary>
        /// 弹窗通知【当前用户界面框架会使用弹窗，层级优先】
        /// </summary>
        public const string EffectTypePopUp = "event.effect-type/pop-up";
        /// <summary>
        /// 3d弹窗通知
        /// </summary>
        public const string EffectTypePopUp3D = "event.effect-type/pop-up-3d";
        /// <summary>
        /// 迷你的弹窗
        /// </summary>
        public const string EffectTypePopUpMini = "event.effect-type/pop-up-mini";
        /// <summary>
        /// 占用窗口最大一层的弹窗
        /// </summary>
        public const string EffectTypePopUpMax = "event.effect-type/pop-up-max";
        /// <summary>
        /// 顶部广播
        /// </summary>
        public const string EffectTypeBroadcast = "event.effect-type/broadcast";
        /// <summary>
        /// 今日头条
        /// </summary>
        public const string EffectTypeNews = "event.effect-type/news";
        /// <summary>
        /// 高亮商品
        /// </summary>
        public const string EffectTypeHighlightStore = "event.effect-type/highlight-store";
        /// <summary>
        /// 彩蛋推送
        /// </summary>
        public const string EffectTypeDrops = "event.effect-type/drops";
        /// <summary>
        /// wingman 文本，【头顶文本提示】
        /// </summary>
        public const string EffectTypeWingMan = "event.effect-type/wing-man";
        /// <summary>
        /// 用户活动（用户登录或者离开）显示在气泡上
        /// </summary>
        public const string EffectTypeUserActivity = "event.effect-type/user-activity";
        /// <summary>
        /// 使用道具
        /// </summary>
        public const string EffectTypePropUse = "event.effect-type/prop-use";
        /// <summary>
        /// 获取新道具
        /// </summary>
        public const string EffectTypePropNew = "event.effect-type/prop-new";
        /// <summary>
        /// 道具
        /// </summary>
        public const string EffectTypeProp = "event.effect-type/prop";
        /// <summary>
        /// 任务
        /// </summary>
        public const string EffectTypeTask = "event.effect-type/task";
        /// <summary>
        /// 排行榜
        /// </summary>
        public const string EffectTypeRankBoard = "event.effect-type/rank-board";
        /// <summary>
        /// 任务推回
        /// </summary>
        public const string EffectTypeTaskExpired = "event.effect-type/task-expired";
        /// <summary>
        /// 桌面角色交互动作效果
        /// </summary>
        public const string EffectTypeDeskCharacter = "event.effect-type/desk-character";
        /// <summary>
        /// 奖励 Toast
        /// </summary>
        public const string EffectTypeReward = "event.effect-type/reward";
        /// <summary>
        /// Podium effect key. It sits among the effect types, whose region header says they settle
        /// display priority, and like them it is a value for EffectType, not a key. The event type
        /// constants just above carry no "event/" prefix except the interactive and quit-tip ones,
        /// which use "event.type/". Keys such as Type, From and To use "event/". A null From means
        /// the event comes from the system and a null To means a broadcast, so both must stay
        /// nullable. Location does not change who receives the event. Tag values use a slash to
        /// mark a category. The rank/no-boarding summary describes a 10 s heartbeat, with the state
        /// turned back to not listed after 60 s without one.
        /// </summary>
        public const string EffectTypePodium = "event.effect-type/podium";

        /// <summary>
        /// 图鉴卡片
        /// </summary>
        public const string EffectTypeGifts = "event.effect-type/gifts";
        /// <summary>
        /// 浏览器
        /// </summary>
        public const string EffectTypeBrowser = "event.effect-type/browser";
        /// <summary>
        /// 展示垃圾话列表
        /// </summary>
        public const string EffectTypeTrashTalk = "event.effect-type/trash-talk";
        /// <summary>
        /// 输入框
        /// </summary>
        public const string EffectTypeInput = "event.effect-type/input";
        /// <summary>
        /// 交互请求
        /// </summary>
        public const string EffectTypeInteractiveRequest = "event.effect-type/interactive-request";
        /// <summary>
        /// 交互响应
        /// </summary>
        public const string EffectTypeInteractiveRespond = "event.effect-type/interactive-respond";
        /// <summary>
        /// 好友家
        /// </summary>
        public const string EffectTypeFriendHome = "event.effect-type/friend-home";
        /// <summary>
        /// 桌面界面
        /// </summary>
        public const string EffectTypeTableTop = "event.effect-type/table-top";
        #endregion

    }
}
