/*
 * Scene-singleton base for audio managers whose only behaviour, playOneShot, hands a clip to
 * App.audioPlayer on the BGM source type.
 */
using UnityEngine;

using App = Components.App;
using Components;

namespace GameBase
{
    public class AudioSourceMgr<T> : SingletonSceneMonoBehaviour<T> where T : MonoBehaviour
    {

        public AudioSource m_defaultAudioSource;

        /// <summary>
        /// 播放制定clip一次返回长度
        /// </summary>
        /// <param name="clip"></param>
        /// <returns></returns>
        protected float playOneShot(AudioClip clip)
        {
            // Returns whatever float the shared player reports for this clip.
            return App.audioPlayer.PlayOneShot(clip, Components.Audio.AudioSourceType.BGM);
        }

    }
}
