/*
 * Defines integer IDs for tracked user actions: clicks, a shown view, app payment outcomes and
 * long presses. Each enum member carries a CommField attribute with a string key, so every action
 * has both a fixed number and a text name. The key text begins with a prefix that marks the kind
 * of action, such as action.click, action.show, action.id or action.long-press. The types share no
 * state and have no methods.
 */
using Nornerio.CoreData.Pattern;

namespace Components.Topic.ActionTopic
{
    /// <summary>
    /// Values are grouped in blocks of hundreds: 0–11 are account registration and password
    /// recovery, 1xx is game entry, 2xx mainline, 3xx props and addresses, 4xx honor and halo
    /// items, 5xx sharing, 6xx direct view, 7xx match and friend, 8xx settings and 9xx music box.
    /// Then 10xx is miscellaneous entries, 11xx is a single game start, 12xx is game records, 13xx
    /// is a friend game and 14xx is the table board. Because values are explicit, inserting a
    /// member does not renumber the others.
    /// </summary>
    public enum ClickId
    {
        /// <summary>
        /// Unknown is 0, so a default or uninitialised ClickId reads as Unknown.
        /// </summary>
        [CommField("action.click/unknown")]
        Unknown = 0,
        /// <summary>
        /// This block runs 1 to 11 with no gaps: 1–5 are registration routes and 6–11 are password
        /// recovery routes.
        /// </summary>
        [CommField("action.click/register-nornerio")]
        ClickRegisterNornerio = 1,
        [CommField("action.click/register-by-phone")]
        ClickRegisterByPhone = 2,
        [CommField("action.click/register-by-wechat")]
        ClickRegisterByWeChat = 3,
        [CommField("action.click/register-by-qq")]
        ClickRegisterByQQ = 4,
        [CommField("action.click/register-by-apple")]
        ClickRegisterByApple = 5,
        [CommField("action.click/find-password-entry")]
        ClickFindPasswordEntry = 6,
        [CommField("action.click/find-password-by-phone")]
        ClickFindPasswordByPhone = 7,
        [CommField("action.click/find-password-by-safe-mobile")]
        ClickFindPasswordBySafeMobile = 8,
        [CommField("action.click/find-password-by-email")]
        ClickFindPasswordByEmail = 9,
        [CommField("action.click/find-password-by-wechat")]
        ClickFindPasswordByWechat = 10,
        [CommField("action.click/find-password-by-apple")]
        ClickFindPasswordByApple = 11,
        /// <summary>
        /// The game block starts at 101, and 109 is not used between TingPai (108) and
        /// ClickGameEntryGame (110).
        /// </summary>
        [CommField("action.click/quick-next-game")]
        ClickQuickNextGame = 101,
        [CommField("action.click/chat-entry")]
        ClickChatEntry = 102,
        [CommField("action.click/chat")]
        ClickChat = 103,
        [CommField("action.click/bid")]
        Bid = 104,
        [CommField("action.click/server-name")]
        ClickServerName = 105,
        [CommField("action.click/more-server")]
        ClickMoreServer = 106,
        [CommField("action.click/more-game")]
        ClickMoreGame = 107,
        /// <summary>
        /// The key text ready-hand does not follow the member name TingPai, so searching by key
        /// will not find the member name.
        /// </summary>
        [CommField("action.click/ready-hand")]
        TingPai = 108,
        [CommField("action.click/game-entry-game")]
        ClickGameEntryGame = 110,
        [CommField("action.click/game-entry-field")]
        ClickGameEntryField = 111,
        [CommField("action.click/game-entry-field-select")]
        ClickGameEntryFieldSelect = 112,
        [CommField("action.click/game-entry-field-unselect")]
        ClickGameEntryFieldUnselect = 113,
        [CommField("action.click/game-entry-field-delete")]
        ClickGameEntryFieldDelete = 114,
        [CommField("action.click/game-entry-go")]
        ClickGameEntryGo = 115,
        [CommField("action.click/game-entry-field-wuxing-limit")]
        ClickGameEntryFieldWuxingLimit = 116,
        [CommField("action.click/game-entry-only-multi")]
        ClickGameEntryOnlyMulti = 117,
        [CommField("action.click/game-entry-field-page")]
        ClickGameEntryFieldPage = 118,
        /// <summary>
        /// The mainline and task block covers 201–205.
        /// </summary>
        [CommField("action.click/mainline-container")]
        ClickMainlineContainer = 201,
        [CommField("action.click/buy-mainline")]
        ClickBuyMainline = 202,
        [CommField("action.click/start-mainline")]
        ClickStartMainline = 203,
        [CommField("action.click/goto-mainline")]
        ClickGoToMainline = 204,
        [CommField("action.click/task-button")]
        ClickTaskButton = 205,
        /// <summary>
        /// The prop block runs 301–321, and the address actions at 314–318 sit inside it.
        /// </summary>
        [CommField("action.click/prop-button")]
        ClickPropButton = 301,
        [CommField("action.click/prop-store")]
        ClickPropStore = 302,
        [CommField("action.click/wuxing-prop-store")]
        ClickWuxingPropStore = 303,
        [CommField("action.click/gem-prop-store")]
        ClickGemPropStore = 304,
        [CommField("action.click/prop")]
        ClickProp = 305,
        /// <summary>
        /// This key is the only ClickId key with the action.double-click prefix instead of
        /// action.click.
        /// </summary>
        [CommField("action.double-click/prop")]
        DoubleClickProp = 306,
        [CommField("action.click/buy-prop")]
        ClickBuyProp = 307,
        [CommField("action.click/pay-prop")]
        ClickPayProp = 308,
        [CommField("action.click/use-prop-in-panel")]
        ClickUsePropInPanel = 309,
        [CommField("action.click/transfer-prop-in-panel")]
        ClickTransferPropInPanel = 310,
        [CommField("action.click/cancel-transfer-prop-in-panel")]
        ClickCancelTransferPropInPanel = 311,
        [CommField("action.click/accept-transfer-prop-in-panel")]
        ClickAcceptTransferPropInPanel = 312,
        [CommField("action.click/recycle-prop-in-panel")]
        ClickRecyclePropInPanel = 313,
        [CommField("action.click/add-address")]
        ClickAddAddress = 314,
        [CommField("action.click/edit-address")]
        ClickEditAddress = 315,
        [CommField("action.click/save-address")]
        ClickSaveAddress = 316,
        [CommField("action.click/remove-address")]
        ClickRemoveAddress = 317,
        [CommField("action.click/close-address")]
        ClickCloseAddress = 318,
        [CommField("action.click/customize-seed-button")]
        ClickCustomizeSeedButton = 319,
        [CommField("action.click/customize-prop-button")]
        ClickCustomizePropButton = 320,
        [CommField("action.click/use-prop-in-box")]
        ClickUsePropInBox = 321,
        /// <summary>
        /// Honor, table atmosphere and halo items use 401–406; the 2D and 3D suffixes keep
        /// upper-case letters in the key.
        /// </summary>
        [CommField("action.click/honor-item-2D")]
        ClickHonorItem2D = 401,
        [CommField("action.click/honor-item-3D")]
        ClickHonorItem3D = 402,
        [CommField("action.click/honor-item-detail-button")]
        ClickHonorItemDetailButton = 403,
        [CommField("action.click/table-atmosphere")]
        ClickTableAtmosphere = 404,
        [CommField("action.click/halo-item")]
        ClickHaloItem = 405,
        [CommField("action.click/halo-item-detail-button")]
        ClickHaloItemDetailButton = 406,
        /// <summary>
        /// Sharing uses 501–505.
        /// </summary>
        [CommField("action.click/share-to-wechat")]
        ClickShareToWechat = 501,
        [CommField("action.click/share-to-wechat-moment")]
        ClickShareToWechatMoment = 502,
        [CommField("action.click/share-to-friend")]
        ClickShareToFriend = 503,
        [CommField("action.click/share-from-friend-game")]
        ClickShareFromFriendGame = 504,
        [CommField("action.click/share-from-rank-board")]
        ClickShareFromRankBoard = 505,
        /// <summary>
        /// Direct-view clicks use 601–602; the shown event is in ShowId instead.
        /// </summary>
        [CommField("action.click/direct-view-link")]
        ClickDirectViewLink = 601,
        [CommField("action.click/direct-view-close")]
        ClickDirectViewClose = 602,
        /// <summary>
        /// Match and friend entries share the 7xx block, 701–705.
        /// </summary>
        [CommField("action.click/match-entry")]
        ClickMatchEntry = 701,
        [CommField("action.click/match-apply")]
        ClickMatchApply = 702,
        [CommField("action.click/friend-entry")]
        ClickFriendEntry = 703,
        [CommField("action.click/friend-door")]
        ClickFriendDoor = 704,
        [CommField("action.click/friend-pip-close")]
        ClickFriendPipClose = 705,
        /// <summary>
        /// Settings actions fill 801–811.
        /// </summary>
        [CommField("action.click/setting")]
        ClickSetting = 801,
        [CommField("action.click/setting-feedback")]
        ClickSettingFeedback = 802,
        [CommField("action.click/setting-bind-phone")]
        ClickSettingBindPhone = 803,
        [CommField("action.click/setting-address")]
        ClickSettingAddress = 804,
        [CommField("action.click/setting-toggle")]
        ClickSettingToggle = 805,
        [CommField("action.click/setting-privacy")]
        ClickSettingPrivacy = 806,
        [CommField("action.click/setting-diagnose")]
        ClickSettingDiagnose = 807,
        [CommField("action.click/setting-account-security")]
        ClickSettingAccountSecurity = 808,
        [CommField("action.click/setting-close")]
        ClickSettingClose = 809,
        [CommField("action.click/setting-bind")]
        ClickSettingBind = 810,
        [CommField("action.click/setting-delete-account")]
        ClickSettingDeleteAccount = 811,
        /// <summary>
        /// The music-box block, 901–905, drops the Click prefix from member names, but its keys
        /// still use action.click.
        /// </summary>
        [CommField("action.click/music-box")]
        MusicBox = 901,
        [CommField("action.click/music-box-buy")]
        MusicBoxBuy = 902,
        [CommField("action.click/music-box-click")]
        MusicBoxClick = 903,
        [CommField("action.click/music-box-drag")]
        MusicBoxDrag = 904,
        [CommField("action.click/music-box-set-bgm")]
        MusicBoxSetBgm = 905,
        /// <summary>
        /// This key keeps an upper-case S, unlike the lower-case keys around it.
        /// </summary>
        [CommField("action.click/Scanner")]
        ClickScanner = 1001,
        [CommField("action.click/sign-in-calendar")]
        ClickSignInCalendar = 1002,
        [CommField("action.click/easel")]
        ClickEasel = 1003,
        [CommField("action.click/guide")]
        Guide = 1004,
        [CommField("action.click/consortia-entry")]
        ClickConsortiaEntry = 1005,
        [CommField("action.click/customer-service")]
        ClickCustomerService = 1006,
        [CommField("action.click/exit-app")]
        ClickExitApp = 1007,
        [CommField("action.click/team-task-share")]
        TeamTaskShare = 1008,
        [CommField("action.click/return-button")]
        ReturnButton = 1009,
        /// <summary>
        /// 1101 is the only member in the 11xx block.
        /// </summary>
        [CommField("action.click/start-xxl-game")]
        ClickStartXXLGame = 1101,
        /// <summary>
        /// The game-record block starts at 1200 rather than 1201, and runs to 1204.
        /// </summary>
        [CommField("action.click/game-record-entry")]
        ClickGameRecordEntry = 1200,
        [CommField("action.click/game-record-share")]
        ClickGameRecordShare = 1201,
        [CommField("action.click/game-record-play")]
        ClickGameRecordPlay = 1202,
        [CommField("action.click/game-record-like")]
        ClickGameRecordLike = 1203,
        [CommField("action.click/game-record-collect")]
        ClickGameRecordCollect = 1204,
        /// <summary>
        /// 1300 is the only member in the 13xx block.
        /// </summary>
        [CommField("action.click/friend-game")]
        FriendGame = 1300,
        /// <summary>
        /// The table-board block uses 1400–1404.
        /// </summary>
        [CommField("action.click/table-board")]
        ClickTableBoard = 1400,
        [CommField("action.click/table-board-twice")]
        ClickTableBoardTwice = 1401,
        [CommField("action.click/table-board-next")]
        ClickTableBoardNext = 1402,
        [CommField("action.click/table-board-previous")]
        ClickTableBoardPrevious = 1403,
        [CommField("action.click/table-board-drag")]
        ClickTableBoardDrag = 1404
    }

    /// <summary>
    /// ShowId reuses the member name ClickDirectViewLink, but with value 0 and an action.show key,
    /// so it is a separate value from ClickId 601.
    /// </summary>
    public enum ShowId
    {
        [CommField("action.show/direct-view")]
        ClickDirectViewLink = 0
    }

    /// <summary>
    /// Payment keys use the action.id prefix; FinishAppPay is 0, so a default value reads as
    /// finished.
    /// </summary>
    public enum PayActionId
    {
        [CommField("action.id/finish-app-pay")]
        FinishAppPay = 0,
        [CommField("action.id/cancel-app-pay")]
        CancelAppPay = 1
    }

    /// <summary>
    /// As in ClickId, Unknown is 0 and real long-press actions start at 1.
    /// </summary>
    public enum LongPressId
    {
        [CommField("action.long-press/unknown")]
        Unknown = 0,

        [CommField("action.long-press/avatar-panel")]
        AvatarPanel = 1,

        [CommField("action.long-press/drag-prop")]
        DragProp = 2,
    }
}
