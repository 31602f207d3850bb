/*
 * Message that asks AudioPlayerHub to register an AudioSource under a source type and group or,
 * with isRegister false, to unregister it. AudioSourceRegisterView publishes both kinds.
 */
using UnityEngine;

namespace Components.Audio
{
    /// <summary>
    /// 音源  重复输出的游戏内父事件 || 不循环播放的源
    /// </summary>
    public class AudioSourceRegisterEvent
    {
        public bool IsRegister;
        public AudioSource AudioSource;
        public AudioSourceType AudioSourceType;
        public AudioGroupType AudioGroupType;

        /// <summary>
        /// Both types default to Sound.
        /// </summary>
        public AudioSourceRegisterEvent(bool isRegister, AudioSource audioSource, AudioSourceType audioSourceType = AudioSourceType.Sound, AudioGroupType audioGroupType = AudioGroupType.Sound)
        {
            IsRegister = isRegister;
            AudioSource = audioSource;
            AudioSourceType = audioSourceType;
            AudioGroupType = audioGroupType;
        }
    }
}
