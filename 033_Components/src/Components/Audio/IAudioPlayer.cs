/*
 * Minimal one-shot playback contract; AudioPlayerHub implements it through its Sound source.
 */
using UnityEngine;

namespace Components.Audio
{
    public interface IAudioPlayer
    {
        /// <returns>音频播放的时长(sec)</returns>
        float PlayOneShot(AudioClip audioClip);
    }
}
