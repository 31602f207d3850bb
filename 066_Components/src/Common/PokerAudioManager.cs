/*
 * Extends AudioSourceMgr with sounds shared by poker games: a deal sound looped for a set time, an
 * out-card sound chosen by level, and seat-based voice playback. T is the concrete subclass, so
 * Instance returns the singleton already typed. Reset, which Unity calls in the editor when the
 * component is added or reset, rebinds the system and background audio sources from child objects
 * found by name. Both card sounds play through m_SystemAudio.
 */
using GameBase;
using UnityEngine;
using Components.Audio;
using System.Collections;
using AppIntegrated;
using Components;
using System.Threading.Tasks;
using Cheers;

namespace Common
{
    /// <summary>
    /// 扑克游戏相关的音频管理类，比如通用音效播放
    /// </summary>
    public class PokerAudioManager<T> : AudioSourceMgr where T : AudioSourceMgr
    {
        #region 通用剪辑
        /// <summary>
        /// 发牌音效
        /// </summary>
        [SerializeField]
        [Header("======牌面音效======")]
        protected AudioClip _dealCardsClip;

        /// <summary>
        /// 出牌音效（外部通过实例调用传入代表出牌的牌值）
        /// </summary>
        [SerializeField]
        protected AudioClip[] _outCardsClips;
        #endregion

        public new static T Instance
        {
            get
            {
                // Casts whatever AudioSourceMgr.instance() returns, so the cast throws if that
                // object isn't a T.
                return (T)AudioSourceMgr.instance();
            }
        }

        protected void Reset()
        {
            ResetAudioSources();
            ResetGeneralAudioClips();
        }

        [ClickMe("重新绑定音源")]
        protected void ResetAudioSources()
        {
            Transform systemAudioSource = transform.Find("SystemAudioSource");
            Transform backgroundAudioSource = transform.Find("BackgroundAudioSource");
            // A missing child leaves the current binding as it is rather than clearing it.
            if (systemAudioSource != null)
                m_SystemAudio = systemAudioSource.GetComponent<AudioSource>();
            if (backgroundAudioSource != null)
                m_BackgroundAudio = backgroundAudioSource.GetComponent<AudioSource>();
        }

        [ClickMe("重新绑定通用剪辑")]
        protected void ResetGeneralAudioClips()
        {
        }


        #region 通用方法
        /// <summary>
        /// 发指定秒数的牌
        /// </summary>
        public virtual IEnumerator PlayDealCardsForSecondsCo(float duration)
        {
            // With the sound group off, nothing plays and the coroutine ends at once instead of
            // waiting out the duration.
            if (!App.audioPlayer.IsAudioGroupOn(AudioGroupType.Sound))
                yield break;

            m_SystemAudio.clip = _dealCardsClip;
            m_SystemAudio.loop = true;
            m_SystemAudio.Play();
            yield return new WaitForSeconds(duration);
            // Loop and clip are reset after stopping so that later plays on the system source
            // don't inherit them.
            m_SystemAudio.Stop();
            m_SystemAudio.loop = false;
            m_SystemAudio.clip = null;
        }

        /// <summary>
        /// 出不同级别的牌（打得过）
        /// </summary>
        /// <param name="level">出牌级别</param>
        public virtual void PlayOutCards(int level)
        {
            // level indexes _outCardsClips directly, so it must be between 0 and the array length
            // minus one.
            playOneShot(m_SystemAudio, _outCardsClips[level]);
        }

        #endregion

        #region 播放人声语音
        protected Task<float> playOnPlayer(TSeatType seat, string voiceDescription)
        {
            var voice = GetVoice(seat);
            // The seat's voice supplies the gender tag and region that pick the clip. The returned
            // task comes straight from VoiceResourceManager.
            return VoiceResourceManager.PlayAudio(GetPlayerAudioSource(seat), VoiceResourceManager.ToSexTag(voice.sex), voice.region.regionID, voiceDescription);
        }
        #endregion

    }
}
