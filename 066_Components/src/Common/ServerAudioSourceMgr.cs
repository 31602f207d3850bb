/*
 * Adds server-side one-shot sounds to the shared audio manager and plays them through its system
 * audio source.
 */
using Components.Attributes;
using UnityEngine;

namespace Common
{
    [AllowNone]
    public class ServerAudioSourceMgr : AudioSourceMgr
    {
        public static ServerAudioSourceMgr Ins
        {
            get
            {
                // Yields null when the shared instance is not this subclass.
                return AudioSourceMgr.instance() as ServerAudioSourceMgr;
            }
        }

        [SerializeField]
        private AudioClip m_BarcodeScanClip;

        public void PlayBarcodeScan()
        {
            // If either the source or the clip is unassigned, nothing plays.
            if (m_SystemAudio == null || m_BarcodeScanClip == null)
                return;

            m_SystemAudio.PlayOneShot(m_BarcodeScanClip);
        }

        [SerializeField]
        private AudioClip m_createConsortiaSuccClip;

        public void playCreateConsortiaSuccess()
        {
            if (m_SystemAudio == null)
                return;
            m_SystemAudio.PlayOneShot(m_createConsortiaSuccClip);
        }
    }
}
