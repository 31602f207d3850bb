/*
 * Defines the fixed segment paths of analytics events as string arrays, with the category first
 * and then any subcategories and the action, e.g. FirstLoginEntrance is {NORNERIO,
 * "FirstLoginEntrance"}. The private constants supply the shared category segments, so editing one
 * changes every path built from it at once. The readonly arrays are built once, when the class is
 * first used, and are handed out by reference. The three ThemeAvatarCam methods instead build a
 * new array on each call around a place the caller gives. Callers such as GAImportRoom pass these
 * arrays to GA.Report and append further values like the current game sign.
 */
using System;
using UnityEngine;

/// <summary>
/// analytics的内容 协议定死 手工填写**设计人**　**策划**两个字段  eg [Change NORNERIO]
/// </summary>
static class GADesigns
{
    /// <summary>
    /// Public so other code can use it as a category. Because it is a const, its value is compiled
    /// into every caller, so a change here needs those callers rebuilt too. It heads the eight
    /// arrays from FirstLoginEntrance to Launch2DBy.
    /// </summary>
    public const string NORNERIO = "3DHJD";

    /// <summary>
    /// Category strings are reported exactly as written, so their case differs: Login reports
    /// "login" while PCLogin reports "PCLogin".
    /// </summary>
    const string Login = "login";

    const string PCLogin = "PCLogin";

    const string DB = "DB";

    const string register = "register";
    const string HYPERLINK_TRANSPORTATION = "hyperlink_transportation";

    /// <summary>
    /// PAY_CATEGORY and PC_SCAN are used together, so the PCScan fields report three segments: Pay,
    /// PCScan, then the action.
    /// </summary>
    const string PAY_CATEGORY = "Pay";
    const string PC_SCAN = "PCScan";

    /// <summary>
    /// Match and Match3 are separate categories, "Match" and "gameMatch3", so events of the two
    /// never share a path.
    /// </summary>
    const string Match = "Match";
    const string Match3 = "gameMatch3";

    const string MusicBox = "MusicBox";
    const string PRIVACY_POLICY = "PrivacyPolicy";
    /// <summary>
    /// SERVER_EVENT heads only ServerEventSubcribe; the other fields named ServerEvent use Task
    /// instead.
    /// </summary>
    const string SERVER_EVENT = "serverEvent";
    const string Task = "task";

    /// <summary>
    /// Home and HomeTab are public, so other code can build its own paths with them; like NORNERIO,
    /// their values are compiled into those callers.
    /// </summary>
    public const string Home = "home";
    const string Room = "Room";
    public const string HomeTab = "tab";
    /// <summary>
    /// Heads every HomeConsortia_ field, from HomeConsortia_Entrance to HomeConsortia_ConfirmKick,
    /// and each of those is a two-segment path.
    /// </summary>
    const string HomeConsortia = "HomeConsortia";

    /// <summary>
    /// GameRecordManage ("gameRecordManage") and GameRecord ("game_record") are two separate
    /// categories, although the fields of both groups start with GameRecord_. The array contents,
    /// not the field name, decide where an event lands.
    /// </summary>
    const string GameRecordManage = "gameRecordManage";
    const string GameRecord = "game_record";

    /// <summary>
    /// Used only by the three ThemeAvatarCam methods below.
    /// </summary>
    const string Theme_Avatar_Cam_CATEGORY = "themeAvatarCam";

    /// <summary>
    /// Public, so its text is compiled into any outside code that uses it, and a change needs those
    /// callers rebuilt.
    /// </summary>
    public const string Version = "Version";

    const string Scanner = "Scanner";
    const string Share = "Share";

    /// <summary>
    /// Network is the first of three segments for both heartbeat and HTTP events, e.g.
    /// Http_NewRequest reports Network, Http, New.
    /// </summary>
    const string Network = "Network";
    /// <summary>
    /// The constant is named Heartbeat but the segment it supplies is "HeartBeat"; only the value
    /// reaches the paths.
    /// </summary>
    const string Heartbeat = "HeartBeat";
    const string Http = "Http";

    const string voucher = "voucher";

    /// <summary>
    /// ResetPassword and the six segments after it combine into paths of up to four segments. For
    /// example, ResetPassword_SwitchToResetByEmail reports ResetPassword, ByPhone, SwitchTo,
    /// ByMail, with the page being left before SwitchTo and the page entered after it.
    /// </summary>
    public const string ResetPassword = "ResetPassword";
    const string ResetByMail = "ByMail";
    const string ResetByPhone = "ByPhone";
    const string ResetSwitchTo = "SwitchTo";
    const string ResetClose = "Close";
    const string ResetBack = "Back";
    const string ResetNext = "Next";

    /// <summary>
    /// Device, Broadcast, Diagnose and Reporter each head their own group at the end of the class;
    /// Broadcast is public like Home.
    /// </summary>
    const string Device = "Device";
    public const string Broadcast = "Broadcast";
    const string Diagnose = "Diagnose";
    const string Reporter = "Reporter";

    /// <summary>
    /// Builds a new array on each call with the place as the middle segment, e.g. place "hall"
    /// gives {"themeAvatarCam", "hall", "OnTouch"}. A null place goes into the array as null.
    /// </summary>
    public static string[] ThemeAvatarCamOnTouch(string place) => new string[] { Theme_Avatar_Cam_CATEGORY, place, "OnTouch" };

    /// <summary>
    /// Same shape as ThemeAvatarCamOnTouch with only the last segment changed. Since each call gets
    /// a fresh array, a caller that edits its array affects no other call.
    /// </summary>
    public static string[] ThemeAvatarCamOnDoubleClick(string place) => new string[] { Theme_Avatar_Cam_CATEGORY, place, "OnDoubleClick" };

    public static string[] ThemeAvatarCamOnDragRotate(string place) => new string[] { Theme_Avatar_Cam_CATEGORY, place, "OnDragRotate" };

    /// <summary>
    /// Readonly only fixes which array the field refers to; its elements can still be written.
    /// Because every caller shares the one instance, such a write would change the path for all
    /// later reports.
    /// </summary>
    public static readonly string[] FirstLoginEntrance = new string[] { NORNERIO, "FirstLoginEntrance" };
    public static readonly string[] RegisterSucc = new string[] { NORNERIO, "RegisterSucc" };
    /// <summary>
    /// These report "SignIn" and "SignOut"; the field names carry Hall but the reported strings do
    /// not.
    /// </summary>
    public static readonly string[] SignInHall = new string[] { NORNERIO, "SignIn" };
    public static readonly string[] SignOutHall = new string[] { NORNERIO, "SignOut" };

    /// <summary>
    /// The 2D fields share the NORNERIO category and carry NORNERIO2D inside their action text, so
    /// a report reads e.g. {NORNERIO, "GotoNORNERIO2D"}.
    /// </summary>
    public static readonly string[] DownloadNORNERIO2D = new string[] { NORNERIO, "DownloadNORNERIO2D" };
    public static readonly string[] GotoNORNERIO2D = new string[] { NORNERIO, "GotoNORNERIO2D" };
    public static readonly string[] InstallNORNERIO2D = new string[] { NORNERIO, "InstallNORNERIO2D" };
    /// <summary>
    /// The field name says Launch2DBy but the reported action is LaunchNORNERIO2D.
    /// </summary>
    public static readonly string[] Launch2DBy = new string[] { NORNERIO, "LaunchNORNERIO2D" };

    /// <summary>
    /// LoginToReg reports "register", the same text as the register category. Here it is the second
    /// segment under login, so the two paths stay apart.
    /// </summary>
    public static readonly string[] LoginBegin = new string[] { Login, "begin" };
    public static readonly string[] LoginCancel = new string[] { Login, "cancel" };
    public static readonly string[] LoginToReg = new string[] { Login, "register" };
    public static readonly string[] LoginWithRecentAccount = new string[] { Login, "recentLogin" };
    public static readonly string[] LoginDeleteRecentAccount = new string[] { Login, "recentDelete" };
    public static readonly string[] LoginClickPrivacy = new string[] { Login, "privacy" };

    /// <summary>
    /// PCLogin events form their own category, separate from the lowercase login category above.
    /// </summary>
    public static readonly string[] PCLoginRememberPasswordTick = new string[] { PCLogin, "RememberPasswordTick" };
    public static readonly string[] PCLoginLoginInfo = new string[] { PCLogin, "LoginInfo" }; //""-使用默认账号登陆 "uid"-使用固定账号密码，uid表示登录大厅的用户id "quick"-快速注册 "username"-使用固定账号密码，username表示登录大厅的用户名。
    public static readonly string[] PCLoginAutoLogin = new string[] { PCLogin, "AutoLogin" }; //1-自动登录 0-非自动登录

    /// <summary>
    /// DB events come in pairs of a start action and its success variant. DB_UsePropSucc shortens
    /// the word in its field name, but its reported string is "UsePropSuccess".
    /// </summary>
    public static readonly string[] DB_UseProp = new string[] { DB, "UseProp" };
    public static readonly string[] DB_UsePropSucc = new string[] { DB, "UsePropSuccess" };
    public static readonly string[] DB_SyncUserInfo = new string[] { DB, "SyncUserInfo" };
    public static readonly string[] DB_SyncUserInfoSuccess = new string[] { DB, "SyncUserInfoSuccess" };
    public static readonly string[] DB_SyncProp = new string[] { DB, "SyncProp" };
    public static readonly string[] DB_SyncPropSuccess = new string[] { DB, "SyncPropSuccess" };
    /// <summary>
    /// The two Updater paths have three segments, so both land under DB, Updater and differ only in
    /// Seed or Prop.
    /// </summary>
    public static readonly string[] DB_UpdaterHitSeed = new string[] { DB, "Updater", "Seed" };
    public static readonly string[] DB_UpdaterHitProp = new string[] { DB, "Updater", "Prop" };

    /// <summary>
    /// All three register events share the lowercase "register" category; AccessPageRegSucc reports
    /// "registerSucc".
    /// </summary>
    public static readonly string[] AccessPageRegSucc = new string[] { register, "registerSucc" };
    public static readonly string[] AccessPageRegistration = new string[] { register, "registration" };
    public static readonly string[] AccessPageIdentification = new string[] { register, "identification" };


    /// <summary>
    /// The category is written inline as "UI" rather than through a constant, so renaming it must
    /// be done here.
    /// </summary>
    public static readonly string[] UI_DoubleClick = new string[] { "UI", "DoubleClick" };

    public static readonly string[] TransportationAppear = new string[] { HYPERLINK_TRANSPORTATION, "Appear" };
    public static readonly string[] TransportationClick = new string[] { HYPERLINK_TRANSPORTATION, "Click" };

    /// <summary>
    /// These use three segments (Pay, PCScan, action), so Show, Return and Confirm all sit under
    /// Pay, PCScan.
    /// </summary>
    public static readonly string[] PCScanShow = new string[] { PAY_CATEGORY,PC_SCAN, "Show" };
    public static readonly string[] PCScanReturn = new string[] { PAY_CATEGORY,PC_SCAN, "Return" };
    public static readonly string[] PCScanConfirm = new string[] { PAY_CATEGORY, PC_SCAN, "Confirm" };

    public static readonly string[] MatchSlideCovers = new string[] { Match, "SlideCovers" };//划动切换游戏封面数据，无需上报
    /// <summary>
    /// Most two-segment Match actions start with Click and name the control, e.g. {"Match",
    /// "ClickCover"}.
    /// </summary>
    public static readonly string[] MatchClickMyRankEntry = new string[] { Match, "ClickMyRankEntry" };
    public static readonly string[] MatchClickSignUpEntry = new string[] { Match, "ClickSignUpEntry" };
    public static readonly string[] MatchClickCover = new string[] { Match, "ClickCover" };
    public static readonly string[] MatchClickSignUpBtn = new string[] { Match, "ClickSignUpBtn" };
    public static readonly string[] MatchClickRankBtn = new string[] { Match, "ClickRankBtn" };
    public static readonly string[] MatchClickInfoBtn = new string[] { Match, "ClickInfoBtn" };
    public static readonly string[] MatchClickReturn = new string[] { Match, "ClickReturn" };

    public static readonly string[] MatchClickDesktopBoard = new string[] { Match, "ClickDesktopBoard" };
    public static readonly string[] MatchClickNewShare = new string[] { Match, "ClickNewShare" };
    public static readonly string[] MatchClickNewDetailInfo = new string[] { Match, "ClickNewDetailInfo" };
    /// <summary>
    /// From this field to MatchClickNewNextPage, the action text repeats the Match prefix, so the
    /// path reads Match, MatchClickNewClose. MatchClickNewShare above reports just ClickNewShare.
    /// </summary>
    public static readonly string[] MatchClickNewClose = new string[] { Match, "MatchClickNewClose" };
    public static readonly string[] MatchClickNewGoToTop = new string[] { Match, "MatchClickNewGoToTop" };
    public static readonly string[] MatchClickNewPrevPage = new string[] { Match, "MatchClickNewPrevPage" };
    public static readonly string[] MatchClickNewNextPage = new string[] { Match, "MatchClickNewNextPage" };

    /// <summary>
    /// The reported action is "StartPage", the page reached, while the other Match3 fields report a
    /// button name.
    /// </summary>
    public static readonly string[] Match3ReturnBtnToStartPage = new string[] { Match3, "StartPage" };//【返回】按钮（从任意位置点击【返回】，回到游戏封面页）
    public static readonly string[] Match3RestartBtn = new string[] { Match3, "BtnPlayAgain" };//【再玩一局】按钮
    public static readonly string[] Match3CloseGameBtn = new string[] { Match3, "CloseGameBtn" };//【退出游戏】按钮
    public static readonly string[] Match3StartGameBtn = new string[] { Match3, "StartGameBtn" };//【开始游戏】按钮
    public static readonly string[] Match3ShareBtn = new string[] { Match3, "ShareBtn" };//【分享】按钮

    /// <summary>
    /// MusicBox has one event, the return click.
    /// </summary>
    public static readonly string[] MusicBoxClickReturn = new string[] { MusicBox, "ClickReturn" };


    /// <summary> 点击隐私弹窗接受按钮 </summary>
    public static readonly string[] PrivacyPolicyAcceptButton = new string[] { PRIVACY_POLICY, "AcceptButton" };
    /// <summary>
    /// The two link fields drop the word Link in their reported text, e.g.
    /// PrivacyPolicyClickPrivacyLink reports "ClickPrivacyPolicy".
    /// </summary>
    public static readonly string[] PrivacyPolicyRejectButton = new string[] { PRIVACY_POLICY, "RejectButton" };
    public static readonly string[] PrivacyPolicyClickUserAgreementLink = new string[] { PRIVACY_POLICY, "ClickUserAgreement" };
    public static readonly string[] PrivacyPolicyClickPrivacyLink = new string[] { PRIVACY_POLICY, "ClickPrivacyPolicy" };
    public static readonly string[] PrivacyPolicyIKnowButton = new string[] { PRIVACY_POLICY, "IKnowButton" };
    public static readonly string[] PrivacyPolicyCustomerServiceButton = new string[] { PRIVACY_POLICY, "CustomerServiceButton" };

    /// <summary>
    /// The category is "serverEvent" and the action is "Open", although the field name says
    /// Subcribe.
    /// </summary>
    public static readonly string[] ServerEventSubcribe = new string[] {SERVER_EVENT, "Open"};//beginAccess(设备唯一识别号，推送id)
    /// <summary>
    /// Despite the ServerEvent prefix in their names, this field and the next four report under the
    /// "task" category.
    /// </summary>
    public static readonly string[] ServerEventTaskListBtnOnClick = new string[] {Task, "TaskListBtnOnClick"};//任务列表按钮，主页【任务】按钮的点击行为
    public static readonly string[] ServerEventTaskListStoreBtnOnClick = new string[] {Task, "TaskListStoreBtnOnClick"};//领取任务列表里任务奖励【领取】按钮的点击行为
    public static readonly string[] ServerEventTaskListWindowCloseBtnOnClick = new string[] {Task, "TaskListWindowCloseBtnOnClick"};
    public static readonly string[] ServerEventTaskListWindowMoreTask = new string[] {Task, "TaskListWindowMoreTask"};
    public static readonly string[] ServerEventShowTaskDetailPanelOnClick = new string[] {Task, "ShowTaskDetailPanelOnClick"};
    /// <summary>
    /// Three segments (task, Mainline, SkipFinishEffect), so this event sits one level below the
    /// other task actions.
    /// </summary>
    public static readonly string[] TaskMainlineSkipFinishEffect = new string[] { Task, "Mainline", "SkipFinishEffect" };

    /// <summary>
    /// Home reports under the lowercase "home". Its four entrance actions reuse the same strings as
    /// the Room group below, but under a different category.
    /// </summary>
    public static readonly string[] HomeShowEntrancePropGuide = new string[] {Home, "ShowEntrancePropGuide"};//某入口下方滴入的引导道具跳动引导显示
    public static readonly string[] HomeReactEntrancePropGuide = new string[] {Home, "ReactEntrancePropGuide"};//某入口下方滴入的引导道具跳动被玩家点击
    public static readonly string[] HomeGotoEntranceFromGuide = new string[] {Home, "GotoEntranceFromGuide"};//通过点击道具跳动引导的道具进入到对应游戏房间
    public static readonly string[] HomeIgnoreJumpEntranceFromGuide = new string[] {Home, "IgnoreJumpEntranceFromGuide"};//在给出跳动引导道具提示后，玩家选择退出前往游戏房间
    public static readonly string[] HomeClickEntranceServer = new string[] {Home, "ClickEntranceServer"};//点击服务器类型进入服务器列表界面事件
    public static readonly string[] HomeClickEntranceGame = new string[] {Home, "ClickEntranceGame"};//点击游戏玩法类型进入游戏房间列表界面事件
    public static readonly string[] HomeClickEntranceMoreGame = new string[] {Home, "ClickEntranceMoreGame"};//点击进入游戏玩法大厅
    public static readonly string[] HomeClickEntranceMoreServer = new string[] {Home, "ClickEntranceMoreServer"};//点击进入服务器大厅


    /// <summary>
    /// Same four action strings as the Home entrance fields; only the category, "Room" rather than
    /// "home", tells the two apart in reports.
    /// </summary>
    public static readonly string[] RoomClickEntranceServer = new string[] {Room, "ClickEntranceServer"};//点击服务器类型进入服务器列表界面事件
    public static readonly string[] RoomClickEntranceGame = new string[] {Room, "ClickEntranceGame"};//点击游戏玩法类型进入游戏房间列表界面事件
    public static readonly string[] RoomClickEntranceMoreGame = new string[] {Room, "ClickEntranceMoreGame"};//点击进入游戏玩法大厅
    public static readonly string[] RoomClickEntranceMoreServer = new string[] {Room, "ClickEntranceMoreServer"};//点击进入服务器大厅

    /// <summary>
    /// Top bar events report under "tab", not under home, and HomeTopbarSwitchUser reports "head".
    /// </summary>
    public static readonly string[] HomeTopbarSwitchUser = new string[] {HomeTab, "head"};
    public static readonly string[] HomeTopbarExit = new string[] {HomeTab, "exit"};
    public static readonly string[] HomeTopbarContactCustomerService = new string[] {HomeTab, "contactCustomerService"};
    public static readonly string[] HomeTopbarGameRecord = new string[] {HomeTab, "gameRecord"};

    //帮会
    /// <summary> 进入了帮会系统的显示部分 </summary>
    public static readonly string[] HomeConsortia_Entrance = new string[] {HomeConsortia, "Entrance"};
    /// <summary> 手机玩家进入点击帮会创建的按钮 显示创建信息输入框</summary>
    public static readonly string[] HomeConsortia_Create = new string[] {HomeConsortia, "Create"};
    /// <summary> 手机玩家在输入点击确定创建帮会的按钮</summary>
    public static readonly string[] HomeConsortia_ConfirmCreate = new string[] {HomeConsortia, "ConfirmCreate"};
    /// <summary> 手机玩家进入关闭帮会创建的面板</summary>
    public static readonly string[] HomeConsortia_CloseCreate = new string[] {HomeConsortia, "CloseCreate"};
    /// <summary> 手机玩家在帮会系统查询帮会信息的按钮 </summary>
    public static readonly string[] HomeConsortia_Search = new string[] {HomeConsortia, "Search"};
    /// <summary> 手机玩家在查询信息界面点击加入帮会的按钮</summary>
    public static readonly string[] HomeConsortia_Apply = new string[] {HomeConsortia, "Apply"};
    /// <summary> 手机玩家在加入帮会界面点击输入信息后确认加入按钮</summary>
    public static readonly string[] HomeConsortia_ConfirmApply = new string[] {HomeConsortia, "ConfirmApply"};
    /// <summary> 手机玩家在加入帮会界面点击没有推荐人选项</summary>
    public static readonly string[] HomeConsortia_NoneHelp = new string[] {HomeConsortia, "NoneHelp"};
    /// <summary> 手机玩家在系统中点击查看有哪些入会申请 </summary>
    public static readonly string[] HomeConsortia_ReviewApply = new string[] {HomeConsortia, "ReviewApply"};
    /// <summary> 手机玩家在日志菜单点击同意入会按钮 </summary>
    public static readonly string[] HomeConsortia_AgreeApply = new string[] {HomeConsortia, "AgreeApply"};
    /// <summary> 手机玩家在日志菜单点击拒绝入会按钮 </summary>
    public static readonly string[] HomeConsortia_RefuseApply = new string[] {HomeConsortia, "RefuseApply"};
    /// <summary> 手机玩家在主页打开或者关闭日志 </summary>
    public static readonly string[] HomeConsortia_OpenLog = new string[] {HomeConsortia, "OpenLog"};
    /// <summary> 手机玩家请求打开成员列表的时刻 </summary>
    public static readonly string[] HomeConsortia_MembersList = new string[] {HomeConsortia, "MembersList"};
    /// <summary> 手机玩家点击退会按钮 </summary>
    public static readonly string[] HomeConsortia_Quit = new string[] {HomeConsortia, "Quit"};
    /// <summary> 手机玩家确认退会按钮 </summary>
    public static readonly string[] HomeConsortia_ConfirmQuit = new string[] {HomeConsortia, "ConfirmQuit"};
    /// <summary> 帮会长点击修改内部通知按钮 </summary>
    public static readonly string[] HomeConsortia_ModifyInNotice = new string[] {HomeConsortia, "ModifyInNotice"};
    /// <summary> 帮会长确认内广修改按钮 </summary>
    public static readonly string[] HomeConsortia_ConfirmModifyInNotice = new string[] {HomeConsortia, "ConfirmModifyInNotice"};
    /// <summary> 帮会长点击修改外部通知按钮 </summary>
    public static readonly string[] HomeConsortia_ModifyOutNotice = new string[] {HomeConsortia, "ModifyOutNotice"};
    /// <summary> 帮会长确认外广修改按钮 </summary>
    public static readonly string[] HomeConsortia_ConfirmModifyOutNotice = new string[] {HomeConsortia, "ConfirmModifyOutNotice"};
    /// <summary> 帮会长邀请玩家加入帮会 </summary>
    public static readonly string[] HomeConsortia_Help = new string[] {HomeConsortia, "Help"};
    /// <summary> 帮会长点击开除玩家按钮 </summary>
    public static readonly string[] HomeConsortia_Kick = new string[] {HomeConsortia, "Kick"};
    /// <summary> 帮会长确认开除按钮 </summary>
    public static readonly string[] HomeConsortia_ConfirmKick = new string[] {HomeConsortia, "ConfirmKick"};
    /// <summary>
    /// Uses gameRecordManage, the category for managing saved records; the replay fields further
    /// down use game_record.
    /// </summary>
    public static readonly string[] GameRecord_ClickCollectBtn = new string[] {GameRecordManage, "ClickCollectBtn"};//点击收录按钮
    public static readonly string[] GameRecord_ClickClearBtn = new string[] {GameRecordManage, "ClickClearBtn"};//点击删档按钮
    public static readonly string[] GameRecord_ConfirmClear = new string[] {GameRecordManage, "ConfirmClear"};//确认删档
    public static readonly string[] GameRecord_Praise = new string[] {GameRecordManage, "Praise"};//点赞
    public static readonly string[] GameRecord_Share = new string[] {GameRecordManage, "Share"};//分享
    /// <summary>
    /// Three segments (gameRecordManage, Share, Game-inFriend), so this event nests under the same
    /// Share action that GameRecord_Share reports on its own.
    /// </summary>
    public static readonly string[] GameRecord_ShareGameinFriend = new string[] {GameRecordManage, "Share", "Game-inFriend"};//分享棋盘图
    public static readonly string[] GameRecord_Play = new string[] {GameRecordManage, "Play"};//回看、上桌玩
    public static readonly string[] GameRecord_ClickDeleteCollectBtn = new string[] {GameRecordManage, "ClickDeleteCollectBtn"};//点击删除收录按钮
    public static readonly string[] GameRecord_ConfirmDeleteCollect = new string[] {GameRecordManage, "ConfirmDeleteCollect"};//确认删除
    public static readonly string[] GameRecord_ClickSearch = new string[] {GameRecordManage, "ClickSearch"};//点击搜索
    /// <summary>
    /// A separate action from GameRecord_Play, so playing from a search result is counted apart
    /// from other plays.
    /// </summary>
    public static readonly string[] GameRecord_SearchThenPlay = new string[] {GameRecordManage, "SearchThenPlay"};//搜索出的结果上桌玩
    public static readonly string[] GameRecord_ContactCustomerService = new string[] {GameRecordManage, "ContactCustomerService"};//联系客服
    
    /// <summary>保存的棋谱回放界面的GA上传定义</summary>
    /// <summary>视频暂停</summary>
    public static readonly string[] GameRecord_PauseReplay = new string[] {GameRecord, "click_pause"};
    /// <summary>视频继续播放</summary>
    public static readonly string[] GameRecord_ContinueReplay = new string[] {GameRecord, "click_play"};
    /// <summary>重播按钮</summary>
    public static readonly string[] GameRecord_PlayAgain = new string[] {GameRecord, "click_replay"};
    /// <summary>设置回放速度</summary>
    /// <remarks>参数2:+-双倍速度|仅在特殊速度按钮按下时上传</remarks>
    /// <remarks>参数3:pause-等待</remarks>
    public static readonly string[] GameRecord_SetReplaySpeed = new string[] {GameRecord, "set_speed"};
    /// <summary>退出保存的棋谱回放界面</summary>
    public static readonly string[] GameRecord_ExitReplay = new string[] {GameRecord, "exit_replay"};
    /// <summary>点击屏幕</summary>
    public static readonly string[] GameRecord_ClickScreen = new string[] {GameRecord, "click_screen"};
    /// <summary>喜欢</summary>
    public static readonly string[] GameRecord_ClickLike = new string[] {GameRecord, "like"};
    /// <summary>取消喜欢</summary>
    public static readonly string[] GameRecord_ClickUnLike = new string[] {GameRecord, "unlike"};
    /// <summary>打开调试模式</summary>
    public static readonly string[] GameRecord_OpenDebugMode = new string[] {GameRecord, "open_debug"};
    /// <summary>点击专辑</summary>
    public static readonly string[] GameRecord_ClickStyles = new string[] {GameRecord, "styles"};

    /// <summary>
    /// Scanner events cover the scan, a click and a parse failure under one category.
    /// </summary>
    public static readonly string[] Scanner_Scan = new string[] {Scanner, "Scan"};
    public static readonly string[] Scanner_OnClick = new string[] {Scanner, "OnClick"};
    public static readonly string[] Scanner_ParseError = new string[] {Scanner, "ParseError"};

    /// <summary>
    /// Share_Prop, Share_ShowQRCode and Share_Screenshot have two segments, while the GameResult
    /// group below has three.
    /// </summary>
    public static readonly string[] Share_Prop = new string[] {Share, "Prop"};
    public static readonly string[] Share_ShowQRCode = new string[] {Share, "ShowQRCode"};
    public static readonly string[] Share_Screenshot = new string[] {Share, "Screenshot"};
    /// <summary>
    /// GAImportRoom.Share reports these four with the current game sign and one more value
    /// appended, e.g. ShareTo adds the channel.
    /// </summary>
    public static readonly string[] Share_GameResult_ClickEntry = new string[] {Share, "GameResult", "ClickEntry"};
    public static readonly string[] Share_GameResult_ShareTo = new string[] {Share, "GameResult", "ShareTo"};//不保证成功
    /// <summary>
    /// ShareSucc and ShareFail report the outcome as events separate from the ShareTo attempt.
    /// </summary>
    public static readonly string[] Share_GameResult_ShareSucc = new string[] {Share, "GameResult", "ShareSucc"};
    public static readonly string[] Share_GameResult_ShareFail = new string[] {Share, "GameResult", "ShareFail"};

    /// <summary>
    /// The path is Network, HeartBeat, then the action.
    /// </summary>
    public static readonly string[] Heartbeat_Timeout = new string[] { Network, Heartbeat, "Timeout" };//超时（失去连接）
    public static readonly string[] Heartbeat_Dead = new string[] { Network, Heartbeat, "Dead" };//与服务器的通信不正常
    /// <summary>
    /// Only the path is fixed here; any delay number is supplied with the report call.
    /// </summary>
    public static readonly string[] Heartbeat_DelayLocalAvg = new string[] { Network, Heartbeat, "DelayLocalAvg" };
    public static readonly string[] Heartbeat_DelayLocalMax = new string[] { Network, Heartbeat, "DelayLocalMax" };

    /// <summary>
    /// New and Finish mark the two ends of an HTTP request under Network, Http.
    /// </summary>
    public static readonly string[] Http_NewRequest = new string[] { Network, Http, "New" };
    public static readonly string[] Http_FinishRequest = new string[] { Network, Http, "Finish" };

    /// <summary>
    /// voucher is lowercase, like login and register.
    /// </summary>
    public static readonly string[] voucher_Change = new string[] { voucher, "change" };
    

    /// <summary>账号重置</summary>
    public static readonly string[] ResetPassword_Start = new string[] { ResetPassword, "Start" };
    /// <summary>从手机号重置页面切换到邮箱重置页面</summary>
    public static readonly string[] ResetPassword_SwitchToResetByEmail = new string[] { ResetPassword, ResetByPhone, ResetSwitchTo, ResetByMail }; 
    /// <summary>关闭手机号重置界面</summary>
    public static readonly string[] ResetPassword_CloseResetByPhone = new string[] { ResetPassword, ResetByPhone, ResetClose }; 
    /// <summary>点击返回按钮从手机号重置页面返回</summary>
    public static readonly string[] ResetPassword_GoBackFromResetByPhone = new string[] { ResetPassword, ResetByPhone, ResetBack };
    /// <summary>点击下一步手机号重置结果(成功/失败)</summary>
    public static readonly string[] ResetPassword_ResetByPhoneNextStepResult = new string[] { ResetPassword, ResetByPhone, ResetNext };
    /// <summary>从邮箱重置页面切换回手机号重置页面</summary>
    public static readonly string[] ResetPassword_SwitchToResetByPhone = new string[] { ResetPassword, ResetByMail, ResetSwitchTo, ResetByPhone }; 
    /// <summary>关闭邮箱重置界面</summary>
    public static readonly string[] ResetPassword_CloseResetByEmail = new string[] { ResetPassword, ResetByMail, ResetClose }; 
    /// <summary>点击返回按钮从邮箱重置页面返回</summary>
    public static readonly string[] ResetPassword_GoBackFromResetByEmail = new string[] { ResetPassword, ResetByMail, ResetBack };
    /// <summary>点击下一步邮箱重置结果(成功/失败)</summary>
    public static readonly string[] ResetPassword_ResetByEmailNextStepResult = new string[] { ResetPassword, ResetByMail, ResetNext };
    /// <summary>点击刷新图形验证码按钮</summary>
    public static readonly string[] ResetPassword_RefreshImageVerificationCode = new string[] { ResetPassword, "RefreshImageVCode" };
    /// <summary>点击刷新手机验证码按钮</summary>
    public static readonly string[] ResetPassword_RefreshPhoneVerificationCode = new string[] { ResetPassword, "RefreshPhoneVCode" };
    

    /// <summary>
    /// Device events cover the aspect ratio, an unexpected ratio, low memory and a failed info
    /// read.
    /// </summary>
    public static readonly string[] DeviceAspectRatio = new string[] { Device, "AspectRatio" };
    public static readonly string[] DeviceAspectRatioUnexpected = new string[] { Device, "AspectRatioUnexpected" };
    public static readonly string[] DeviceLowMemory = new string[] { Device, "LowMemory" };
    public static readonly string[] DeviceReadInfoFail = new string[] { Device, "ReadInfoFail" };

    /// <summary>
    /// The category is written inline as "DailySignIn"; no constant exists for it.
    /// </summary>
    public static readonly string[] DailySignInAbort = new string[] { "DailySignIn", "AbortButton" };

    /// <summary>
    /// Uses the public Broadcast constant, so paths built elsewhere with Broadcast group with this
    /// one.
    /// </summary>
    public static readonly string[] BroadcastClick = new string[] { Broadcast, "Click" };

    /// <summary>
    /// Diagnose events cover start, report, rerun and close clicks and a failed upload.
    /// </summary>
    public static readonly string[] DiagnoseStart = new string[] { Diagnose, "Start" };
    public static readonly string[] DiagnoseClickReport = new string[] { Diagnose, "ClickReport" };
    public static readonly string[] DiagnoseClickRerun = new string[] { Diagnose, "ClickRerun" };
    public static readonly string[] DiagnoseClickClose = new string[] { Diagnose, "ClickClose" };
    /// <summary>
    /// The reported action is "UploadReportFail" while the field name ends in Failed.
    /// </summary>
    public static readonly string[] DiagnoseUploadReportFailed = new string[] { Diagnose, "UploadReportFail" };

    /// <summary>
    /// Reporter has one event, reported with the exact text SendFailed.
    /// </summary>
    public static readonly string[] ReporterSendFailed = new string[] { Reporter, "SendFailed" };
}
