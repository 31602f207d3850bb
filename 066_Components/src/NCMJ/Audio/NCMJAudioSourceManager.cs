/*
 * Plays NCMJ sound effects. Each public method sends one serialized clip through playOneShot on
 * the shared m_SystemAudio source, and a clip left unassigned in the inspector reaches playOneShot
 * as null. InitDialect supplies the dialect the generic base class asks for, here an NCMJDialect.
 */
using UnityEngine;
using DG.Tweening;
using CSMJ.Logic;
using Mahjong;

namespace NCMJ.Audio
{
    public class NCMJAudioSourceManager : MahjongAudioSourceManagerGeneric<NCMJAudioSourceManager>
    {
        [SerializeField]
        private AudioClip _chaozhuangClip;
        [SerializeField]
        private AudioClip _getJingClip;
        [SerializeField]
        private AudioClip _haveXiaJingClip;
        [SerializeField]
        private AudioClip _missXiaJingClip;
        [SerializeField, Tooltip("翻上精音效")] 
        private AudioClip _fanShangJingClip;
        [SerializeField, Tooltip("翻下精音效")] 
        private AudioClip _fanXiaJingClip;
        
        /// <summary>
        /// Returns a new NCMJDialect on every call; nothing here caches it.
        /// </summary>
        protected override MahjongDialect InitDialect()
        {
            return new NCMJDialect();
        }

        public void PlayChaoZhuangSfx()
        {
            playOneShot(m_SystemAudio, _chaozhuangClip);
        }

        public void PlayGetJingSfx()
        {
            playOneShot(m_SystemAudio, _getJingClip);
        }

        public void PlayHaveXiaJingSfx()
        {
            playOneShot(m_SystemAudio, _haveXiaJingClip);
        }

        public void PlayMissXiaJingClip()
        {
            playOneShot(m_SystemAudio, _missXiaJingClip);
        }

        public void PlayFanShangJingClip()
        {
            playOneShot(m_SystemAudio, _fanShangJingClip);
        }

        public void PlayFanXiaJingClip()
        {
            playOneShot(m_SystemAudio, _fanXiaJingClip);
        }
    }
}
