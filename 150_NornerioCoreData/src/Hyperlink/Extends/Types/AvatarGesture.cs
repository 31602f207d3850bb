using Nornerio.CoreData.Pattern;
using System;

namespace Nornerio.CoreData.Hyperlink.Extends.Types
{
    /// <summary>
    /// 头像手势
    /// </summary>
    [Serializable]
    public enum AvatarGesture
    {
        /// <summary>
        /// 未定义
        /// </summary>
        [UnknownField]
        None = -1,

        /// <summary>
        /// 播放开始坐标
        /// </summary>
        [CommField("avatar-anim.gesture/start-pose")]
        StartPose = 0,

        /// <summary>
        /// 坐下待机
        /// </summary>
        [CommField("avatar-anim.gesture/idle")]
        Idle = 1,

        /// <summary>
        /// 站立坐下待机
        /// </summary>
        [CommField("avatar-anim.gesture/waiting")]
        Waiting = 2,

        /// <summary>
        /// 播放胜利
        /// </summary>
        [CommField("avatar-anim.gesture/victory")]
        Victory = 3,

        /// <summary>
        /// 播放失败
        /// </summary>
        [CommField("avatar-anim.gesture/defeat")]
        Defeat = 4,

        /// <summary>
        /// 播放动画
        /// </summary>
        [CommField("avatar-anim.gesture/play")]
        Play = 5,

        /// <summary>
        /// 催促动画
        /// </summary>
        [CommField("avatar-anim.gesture/hurry")]
        Hurry = 6,
        /// <summary>
        /// 角色孵化
        /// </summary>
        [CommField("avatar-anim.gesture/dress-up")]
        DressUp = 7,

        /// <summary>
        /// 应用胜利
        /// </summary>
        [CommField("avatar-anim.gesture/win-game")]
        WinGame = 8,

        /// <summary>
        /// 跳跃
        /// </summary>
        [CommField("avatar-anim.gesture/jump")]
        Jump = 9,

        /// <summary>
        /// 垃圾话
        /// </summary>
        [CommField("avatar-anim.gesture/trash-talk")]
        TrashTalk = 10,

        /// <summary>
        /// 通用动作
        /// </summary>
        [CommField("avatar-anim.gesture/generic")]
        Generic = 11,

        /// <summary>
        /// 问卡牌吧
        /// </summary>
        [CommField("avatar-anim.gesture/ask-card")]
        AskCard = 12,

        /// <summary>
        /// 移动到目标桌子的角色后播放 要能离开
        /// </summary>
        [CommField("avatar-anim.gesture/move")]
        Move = 13,

        /// <summary>
        /// 坐下待机 -- 等待开局开始后播放 的循环动作
        /// </summary>
        [CommField("avatar-anim.gesture/idle-group")]
        IdleGroup = AvatarAnimConstants.GroupAnimStart,

        /// <summary>
        /// 播放动画--等待开局开始后播放 的循环动作
        /// </summary>
        [CommField("avatar-anim.gesture/play-group")]
        PlayGroup,

        // Played by the client only (animation clip keys), never sent by the server.
        BlowKiss = 14,
        mj_chi = 15,
        Yawning = 16,
        PingJu_TianMen = 17,
        BreathingN = 18,
        L_FootLoop = 19,
        GestureUI = 20,
        FootLoopN = 21,
        Enthusastic = 22,
        EndUI = 23,
        Double = 24,
        Disc = 25,
        hc = 26,
        greetings = 27,
        WordsDisplayGesture = 28,
        WinHappy = 29,
        Walk = 30,
        VictoryLeft = 31,
        UnderTable = 32,
        Throw = 33,
        TakeCard2Hand = 34,
        Stand = 35,
        Saunter = 36,
        SDH_ChongGuan = 37,
        QiShouHu = 38,
        LoseAngry = 39,
        HoldingMicro = 40,
        Heart = 41,
        GreetToMale = 42,
        GSTAttack = 43,
        FriendUse = 44,
        Emotion = 45,
        BreakDance = 46,
        Angry = 47,
    }
}
