using UnityEngine;
using Nornerio.CoreData.Pattern;

namespace Components.Timeline
{
    public enum TimelineId
    {
        /// <summary>
        /// Unknown is 0; the other ids are pinned to 1 to 7, so stored numbers stay stable.
        /// </summary>
        Unknown,
        /// <summary>
        /// 抓动画
        /// </summary>
        Grab = 1,
        /// <summary>
        /// 丢动画
        /// </summary>
        Throw = 2,
        /// <summary>
        /// 喝动画
        /// </summary>
        Drink = 3,
        /// <summary>
        /// 吐动画
        /// </summary>
        ThrowUp = 4,
        /// <summary>
        /// 拍翅膀动画
        /// </summary>
        Flap = 5,
        /// <summary>
        /// 嗅动画
        /// </summary>
        Smell = 6,
        /// <summary>
        /// 吃动画
        /// </summary>
        Eat = 7
    }

    /// <summary>
    /// 轨道绑定目标类型
    /// </summary>
    public enum TrackBindTarget
    {
        /// <summary>
        /// 通过GameObject的Id绑定
        /// </summary>
        ByGameObjectId = 0,
        
        /// <summary>
        /// 主摄像机
        /// </summary>
        MainCamera = 1,
        
        /// <summary>
        /// 音频源
        /// </summary>
        AudioSourceSound = 101,
        AudioSourceBGM,
        AudioSourcePlayer,
        AudioSourceAuditionMusic,
        AudioSourceAuditionSound,
        AudioSourceSoundFlow,
        AudioSourceEmotionBGM,
        AudioSourceCountdown
    }
}
