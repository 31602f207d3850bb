using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.StoredItem
{
    /// <summary>
    /// 商品类型
    /// </summary>
    public enum StoredItemType
    {
        /// <summary>
        /// Null = 0 carries UnknownField. tableTopMat is pinned to 1, and every member after it
        /// counts up implicitly from there. Inserting a member in the middle renumbers all later
        /// types, so new types belong at the end. The group for each type is set one member at a
        /// time. For example, camera, gameRight, chatRight, match3PieceTheme, gameAssistant,
        /// twoFactorAuthentication and mahjongLayout are Private, but audioRight is Public even
        /// though it sits between Private rights. Code that filters by PullGroup will treat these
        /// members differently. hostEffect and pokerFaceStyle have string codes that differ from
        /// their member names ("host-fx" and "poker-face-style"), so lookups must go through the
        /// attribute string, not the member name.
        /// </summary>
        [UnknownField]
        Null = 0,

        /// <summary>
        /// 牌桌桌面皮肤
        /// </summary>
        [CommField("store.type/table-top-mat", null, PullGroup.Public)]
        tableTopMat = 1,

        /// <summary>
        /// 牌桌桌面背景
        /// </summary>
        [CommField("store.type/table-top-img", null, PullGroup.Public)]
        tableTopImg,

        /// <summary>
        /// 牌桌桌腿皮肤
        /// </summary>
        [CommField("store.type/table-edge-mat", null, PullGroup.Public)]
        tableEdgeMat,

        /// <summary>
        /// 牌桌桌腿背景
        /// </summary>
        [CommField("store.type/table-edge-img", null, PullGroup.Public)]
        tableEdgeImg,

        /// <summary>
        /// 牌桌氛围
        /// </summary>
        [CommField("store.type/table-atmosphere", null, PullGroup.Public)]
        tableAtmosphere,

        /// <summary>
        /// 上衣
        /// </summary>
        [CommField("store.type/clothes-upper", null, PullGroup.Public)]
        clothesUpper,

        /// <summary>
        /// 下衣
        /// </summary>
        [CommField("store.type/clothes-lower", null, PullGroup.Public)]
        clothesLower,

        /// <summary>
        /// 头发
        /// </summary>
        [CommField("store.type/avatar-hair", null, PullGroup.Public)]
        avatarHair,

        /// <summary>
        /// 脸
        /// </summary>
        [CommField("store.type/avatar-face", null, PullGroup.Public)]
        avatarFace,

        /// <summary>
        /// 头 环绕 依附效果
        /// </summary>
        [CommField("store.type/halo", null, PullGroup.Public)]
        halo,

        /// <summary>
        /// 游戏抽奖视角和动效皮肤
        /// </summary>
        [CommField("store.type/game-action", null, PullGroup.Public)]
        gameAction,

        /// <summary>
        /// 房间主题
        /// </summary>
        [CommField("store.type/room-theme", null, PullGroup.Public)]
        roomTheme,

        /// <summary>
        /// 爵位
        /// </summary>
        [CommField("store.type/honor", null, PullGroup.Public)]
        honor,
        
        /// <summary>
        /// 倒计时
        /// </summary>
        [CommField("store.type/countdown-timer", null, PullGroup.Public)]
        countdownTimer,

        /// <summary>
        /// 摄像头
        /// </summary>
        [CommField("store.type/camera", null, PullGroup.Private)]
        camera,

        /// <summary>
        /// 游戏权限
        /// </summary>
        [CommField("store.type/game-right", null, PullGroup.Private)]
        gameRight,

        /// <summary>
        /// 聊天
        /// </summary>
        [CommField("store.type/chat-right", null, PullGroup.Private)]
        chatRight,

        /// <summary>
        /// 语音
        /// </summary>
        [CommField("store.type/audio-right", null, PullGroup.Public)]
        audioRight,

        /// <summary>
        /// 麻将牌主题
        /// </summary>
        [CommField("store.type/mahjong-theme", null, PullGroup.Public)]
        mahjongTheme,

        /// <summary>
        /// 3消游戏棋子主题
        /// </summary>
        [CommField("store.type/match-three-piece-theme", null, PullGroup.Private)]
        match3PieceTheme,

        /// <summary>
        /// 字牌子核心的牌面
        /// </summary>
        [CommField("store.type/zipai-card-theme", null, PullGroup.Public)]
        ziPaiCardTheme,

        /// <summary>
        /// 头像框,头像气泡 备注从使用性来看在DecorationEffect中展现的
        /// </summary>
        [CommField("store.type/avatar-decoration", null, PullGroup.Public)]
        avatarDecoration,

        /// <summary>
        /// 会客厅
        /// </summary>
        [CommField("store.type/home-court", null, PullGroup.Public)]
        homeCourt,

        /// <summary>
        /// 游戏助手
        /// </summary>
        [CommField("store.type/game-assistant", null, PullGroup.Private)]
        gameAssistant,

        /// <summary>
        /// 分镜播放权限
        /// </summary>
        [CommField("store.type/storyboard-right", null, PullGroup.Public)]
        storyboardRight,

        /// <summary>
        /// 卡通类型皮肤上部,即上衣
        /// </summary>
        [CommField("store.type/avatar-body-upper", null, PullGroup.Public)]
        avatarBodyUpper,

        /// <summary>
        /// 卡通类型皮肤下部,即裤子或者裙子
        /// </summary>
        [CommField("store.type/avatar-body-lower", null, PullGroup.Public)]
        avatarBodyLower,

        /// <summary>
        /// 鞋
        /// </summary>
        [CommField("store.type/clothes-shoes", null, PullGroup.Public)]
        clothesShoes,

        /// <summary>
        /// 房间天空盒
        /// </summary>
        [CommField("store.type/room-skybox", null, PullGroup.Public)]
        roomSkybox,

        /// <summary>
        /// 双因素认证
        /// </summary>
        [CommField("store.type/two-factor-authentication", null, PullGroup.Private)]
        twoFactorAuthentication,

        /// <summary>
        /// 麻将框布局
        /// </summary>
        [CommField("store.type/mahjong-layout", null, PullGroup.Private)]
        mahjongLayout,
        
        /// <summary>
        /// 主机特效
        /// </summary>
        [CommField("store.type/host-fx", null, PullGroup.Public)]
        hostEffect,

        /// <summary>
        /// 基本表情
        /// </summary>
        [CommField("store.type/poker-face-style", null, PullGroup.Public)]
        pokerFaceStyle,
        /// <summary>
        /// 个性牌桌
        /// </summary>
        [CommField("store.type/personality-table", null, PullGroup.Public)]
        PERSONALITY_TABLE,
        /// <summary>
        /// 积分个性牌桌
        /// </summary>
        [CommField("store.type/points-personality-table", null, PullGroup.Public)]
        POINTS_PERSONALITY_TABLE,
        /// <summary>
        /// 奖杯个性牌桌
        /// </summary>
        [CommField("store.type/cup-personality-table", null, PullGroup.Public)]
        CUP_PERSONALITY_TABLE,
        /// <summary>
        /// 比赛个性牌桌
        /// </summary>
        [CommField("store.type/match-personality-table", null, PullGroup.Public)]
        MATCH_PERSONALITY_TABLE,
        /// <summary>
        /// 荣誉奖杯边框
        /// </summary>
        [CommField("store.type/honor-cup-border", null, PullGroup.Public)]
        HONOR_CUP_BORDER,
        /// <summary>
        /// 荣誉积分牌
        /// </summary>
        [CommField("store.type/honor-points-board", null, PullGroup.Public)]
        HONOR_POINTS_BOARD,
        /// <summary>
        /// 荣誉限时边框
        /// </summary>
        [CommField("store.type/honor-time-limit-border", null, PullGroup.Public)]
        HONOR_TIME_LIMIT_BORDER,
        /// <summary>
        /// 游戏主题
        /// </summary>
        [CommField("store.type/game-theme", null, PullGroup.Public)]
        GAME_THEME
    }
}
