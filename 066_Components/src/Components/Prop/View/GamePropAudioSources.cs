/*
 * Registers this scene's sound and background AudioSources with the app audio player while this
 * component exists, and unregisters them in OnDestroy. A static accessor exposes the live
 * instance, which can play the open-box sound.
 */
using Components.Audio;
using UnityEngine;

namespace Components.Prop.View
{
    public class GamePropAudioSources : MonoBehaviour
    {
        [SerializeField]
        private AudioSource m_BackgroundAudio;
        [SerializeField]
        private AudioSource m_SystemAudio;

        [SerializeField]
        private AudioClip openBoxClip;

        private static GamePropAudioSources g_SourceMsg;
        /// <summary>
        /// True means g_SourceMsg has already been resolved, possibly to null.
        /// </summary>
        private static bool g_IsDone;

        void Awake()
        {
            g_SourceMsg = this;
            g_IsDone = true;
            
            App.audioPlayer.Register(AudioSourceType.Sound,m_SystemAudio,AudioGroupType.Sound);
            App.audioPlayer.Register(AudioSourceType.BGM,m_BackgroundAudio,AudioGroupType.BGM);
        }
        
        void OnDestroy()
        {
            g_SourceMsg = null;
            g_IsDone = false;
            App.audioPlayer.Unregister(AudioSourceType.Sound, m_SystemAudio);
            App.audioPlayer.Unregister(AudioSourceType.BGM, m_BackgroundAudio);
        }

        /// <summary>
        /// When Awake hasn't run, the first call searches the scene and caches the result even if
        /// it is null. Later calls then return that cached value until OnDestroy resets the flag.
        /// </summary>
        public static GamePropAudioSources instance()
        {
            if (!g_IsDone)
            {
                g_SourceMsg = (GamePropAudioSources)FindObjectOfType(typeof(GamePropAudioSources));
                g_IsDone = true;
            }
            return g_SourceMsg;
        }

        /// <summary>
        /// Plays through the Sound source registered in Awake.
        /// </summary>
        public void PlayOpenBoxSound()
        {
            App.audioPlayer.PlayOneShot(openBoxClip,AudioSourceType.Sound);
        }
    }
}
