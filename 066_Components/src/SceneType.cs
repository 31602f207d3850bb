using System;
/// <summary>
/// BuildIndex is taken to be the Unity build-settings index of the scene.
/// </summary>
public interface ISceneConfig
{
    int BuildIndex { get; }
    SceneType SceneType { get; }
    SceneType[] SubScenes { get; }
}

/// <summary>
/// The values are spaced out so new scene kinds can be inserted between them without renumbering.
/// </summary>
public enum SceneType
{
    Null = -1,

    /// <summary>
    /// 主要管理过场和初始化使用
    /// </summary>
    Main = 0,

    /// <summary>
    /// 从启动场景到主页的过渡场景
    /// </summary>
    ApplicationEntryScenes = 1,
    /// <summary>
    /// 主页，主城主界面场景
    /// </summary>
    Home = 2,

    /// <summary>
    /// 捏脸场景
    /// </summary>
    CreateAvatarScene = 3,

    /// <summary>
    /// 默认的对局场景
    /// </summary>
    RoomScene = 10,

    /// <summary>
    /// 结算场景
    /// </summary>
    FinalBalanceScene = 20,

    /// <summary>
    /// 麻将学校
    /// </summary>
    [Obsolete]
    MJSchoolScene = 30,

    /// <summary>
    /// 对局（默认）
    /// </summary>
    RoomDefault = 40,

    /// <summary>
    /// 对局（牌桌）
    /// </summary>
    RoomTable = 50,

    /// <summary>
    /// 玩家
    /// </summary>
    PlayerScene = 60,

    /// <summary>
    /// 全局默认(基础类大厅场景)
    /// </summary>
    GlobalDefault = 70,

    /// <summary>
    /// 小小游戏
    /// </summary>
    XiaoXiaoLe = 80,

    /// <summary>
    /// 机补启场景
    /// </summary>
    [Obsolete]
    JiBuQi = 90,

    /// <summary>
    /// 全局测试
    /// </summary>
    GlobalTest = 1000,

    /// <summary>
    /// 场景转换
    /// </summary>
    Transfer = 1100,
}
