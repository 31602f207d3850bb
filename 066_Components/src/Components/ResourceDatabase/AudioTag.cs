using Nornerio.ResourceManager;
using Nornerio.CoreData;
using LitJson;

namespace Components.ResourceDatabase
{
    public enum AudioTag
    {
        /// <summary>
        /// Unknown is 0, so an unset tag is Unknown and never Default.
        /// </summary>
        Unknown,
        /// <summary>
        /// 后台音乐
        /// </summary>
        Bgm,
        /// <summary>
        /// 音效-胜利
        /// </summary>
        SoundEffectWin,
        /// <summary>
        /// 音效-失败
        /// </summary>
        SoundEffectLose,
        /// <summary>
        /// 音效-开始游戏
        /// </summary>
        SoundEffectStartPlay,
        /// <summary>
        /// 服务器场景人声(识途老马)
        /// </summary>
        MusicServerScene,
        /// <summary>
        /// 等待开始的音乐
        /// </summary>
        MusicWaiting,
        /// <summary>
        /// 紧迫音乐
        /// </summary>
        MusicUrgency,
        /// <summary>
        /// 开局敲锣
        /// </summary>
        MusicGongStart,
        /// <summary>
        /// 麻将音效 - 弹出菜单
        /// </summary>
        SoundEffectMjPopupMenu,
        /// <summary>
        /// 麻将音效 - 吃碰杠
        /// </summary>
        SoundEffectChipenggang,
        /// <summary>
        /// 炸弹
        /// </summary>
        SoundEffectBoom,
        /// <summary>
        /// 掉落
        /// </summary>
        SoundEffectFallDown,
        /// <summary>
        /// 合成
        /// </summary>
        SoundEffectPutTogether,
        /// <summary>
        /// 麻将的开始
        /// </summary>
        SoundEffectMjStart,
        /// <summary>
        /// 吃碰必杠
        /// </summary>
        SoundEffectZpChiPengBi,
        /// <summary>
        /// 碰撞
        /// </summary>
        SoundCollisionZp,
        /// <summary>
        /// 合成
        /// </summary>
        SoundComposition,
        /// <summary>
        /// 拖拽
        /// </summary>
        SoundDrag,
        SoundHu,
        /// <summary>
        /// 机械
        /// </summary>
        SoundMachine,
        /// <summary>
        /// 弹窗
        /// </summary>
        SoundPopup,
        /// <summary>
        /// 得分
        /// </summary>
        SoundScore,
        /// <summary>
        /// 回收
        /// </summary>
        SoundTakeItBack,
        /// <summary>
        /// 牌发射
        /// </summary>
        SoundLicensing,
        /// <summary>
        /// 魔力移动，跟随
        /// </summary>
        SoundMagicMove,
        /// <summary>
        /// The three honor sounds are consecutive, so an index 0 to 2 can be added to SoundHonor0
        /// to pick one.
        /// </summary>
        SoundHonor0,
        SoundHonor1,
        SoundHonor2,
        /// <summary>
        /// 任务失败
        /// </summary>
        MissionFailedSerious,
        SoundKuaZhuang,
        /// <summary>
        /// 点击得分按钮
        /// </summary>
        SoundButtonScore,
        /// <summary>
        /// 扑克牌加强状态
        /// </summary>
        SoundPokerLight,
        /// <summary>
        /// 定花色
        /// </summary>
        SoundDecideSuits,

        /// <summary>
        /// Voice when a player declares or cancels listening (ready hand).
        /// </summary>
        VO_Listen,
        VO_CancelListen,
        /// <summary>
        /// Default is last, so its value shifts whenever a tag is inserted before it; add new tags
        /// above it only if numbers are never stored.
        /// </summary>
        Default
    }
}
