/*
 * Converts a 0 to 1 UI volume into decibels and writes it to the mixer parameter named
 * "{group}Volume".
 */
using UnityEngine;
using UnityEngine.Audio;
using ViewComponents.Data;

namespace Components.Audio
{
    public class AudioMixerController
    {
        /// <summary>
        /// The minimum sits above zero so that log10 stays finite: 0.0001 maps to -80 dB.
        /// </summary>
        static readonly FloatRange uiVolumeRange = new FloatRange(0.0001f, 1f);
        
        private AudioMixer _audioMixer;

        public AudioMixerController(AudioMixer audioMixer)
        {
            _audioMixer = audioMixer;
        }

        /// <summary>
        /// A uiVolume of 1 gives log10(1)*20 = 0 dB. A uiVolume of 0, or mute, gives -80 dB. A
        /// uiVolume of 0.5 lerps to 0.50005 and gives about -6 dB. Mathf.Lerp clamps uiVolume to
        /// the 0 to 1 range.
        /// </summary>
        public void SetVolume(AudioGroupType group, float uiVolume, bool mute)
        {
            // -80 ~ 0

            var floatVolume = Mathf.Log10(mute ? uiVolumeRange.Min : Mathf.Lerp(uiVolumeRange.Min, uiVolumeRange.Max, uiVolume)) * 20;
            var findProperty = _audioMixer.SetFloat($"{group}Volume", floatVolume);
            // SetFloat returns false when the mixer exposes no parameter with that name; the
            // volume is then left unchanged.
            if (!findProperty)
            {
                _audioMixer.GetFloat($"{group}Volume", out var f);
                return;
            }
        }
    }
}
