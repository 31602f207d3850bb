namespace GameBase
{
    // 日志输出类型
    public enum TLogType
    {
        /// <summary>
        /// Bit flags, so types can be OR-combined into a filter mask.
        /// </summary>
        ltNone = 0x00000000,
        ltError = 0x00000001,
        ltAssert = 0x00000002,
        ltWarning = 0x00000004,
        ltLog = 0x00000008,
        ltException = 0x00000010,
        ltLogForce = 0x00000020, // 强制输出所有日志
        /// <summary>
        /// -1 sets every bit, so it matches any combination of the flags above.
        /// </summary>
        ltAll = -1
    }

    // 聊天类型
    public enum TChatType
    {
        ctCommon = 0,	//所有人
        ctSystem = 1,	//系统
        ctConsortia = 2,	//公会
        ctGroup = 3,	//队伍
        ctFans = 4,	//粉丝
        ctFriend = 5,	//好友
        ctTrashTalk = 6,	//临时发送示意
        ctPrivate = 7,	//私聊
    }

    //网络状态
    public enum TNetState
    {
        nsNone = 0,			//没有设定
        nsConnected = 1,	//已连接
        /// <summary>
        /// Value 2 also covers the state before any connection has been made.
        /// </summary>
        nsDisConnected,	//断开连接（还没连接过的状态）
        nsConnectError,	//连接错误
        nsSendError,		//发送错误
        nsRecvError,		//接收错误
        nsReadError,		//等待数据错误
        nsWriteError,		//写错误
    }

    // 普通房间限制货币类型
    public enum TMoneyType
    {
        mtNone = 0,
        mtSand = 1,     // 奖金
        mtChip = 2,     // 筹码
        mtCoins = 3,    // 金币
    }

    // 引导消息类型
    public enum TGuideMessageType
    {
        gmNone = 0, // 无
        gmSand = 1, // 推荐奖金场
        gmChips = 2, // 推荐筹码场
        gmLock = 3, // 锁定关闭房间，并且锁定下一次进入起始场次
        gmInGame = 4, // 参加本场游戏
        gmNextScenes = 5, // 下局牌继续开始打
        gmRechargeGuide = 6,// 充值引导
    }

    public enum TLoginResult
    {
        lrNone = 0, // 初始值
        lrLogging,      // 登陆中
        lrSuccess,      // 登陆成功
        lrUnregister,   // 游戏帐户未注册
        lrMustResetPassword, // 登陆成功后，必须修改密码
        lrEmptyAvatar,  // 登陆成功后，必须设置头像
        lrTimeOut,      // 登陆超时
        lrNetError,     // 网络错误
        lrUnknownError, // 其他错误
    }

    public enum TSex
    {
        sxFemale = 0x00, // 女
        sxMale = 0x01, // 男
        sxUnknown = 0x02, // 未知
    }

    // 其他玩家退出
    public enum TUserState
    {
        /// <summary>
        /// Ordinal values matter: dtNetErr is 1, dtUserLeaved 2, dtNormal 3.
        /// </summary>
        dtForceClosed = 0x00, // 被强制离开
        dtNetErr,             // 掉线
        dtUserLeaved,         // 离开		
        dtNormal,             // 正常
    }

    public enum SystemPopup
    {
        MessageBox,
        MessageBoxWithTitle,
        ConfirmBox,
        LoginBox,
        QueueBox,
        Waiting,
        CancellableWaiting,
    }
}
