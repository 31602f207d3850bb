// Stands in for the engine's audio module (AudioClip, AudioSource, AudioListener, FFTWindow and UnityEngine.Audio's
// AudioMixer, AudioMixerGroup): no sound is output. A clip has the length its samples give, a source plays a clip for
// that length in game time (a one-shot beside it too), and a mixer keeps the parameters set on it.
using System;
using UnityEngine.Audio;

namespace UnityEngine
{
    public enum FFTWindow { Rectangular = 0, Triangle = 1, Hamming = 2, Hanning = 3, Blackman = 4, BlackmanHarris = 5 }

    public sealed class AudioClip : Object
    {
        int samples, frequency = 44100;

        public float length => frequency > 0 ? (float)samples / frequency : 0f;

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
            => new AudioClip { name = name, samples = lengthSamples, frequency = frequency };
    }

    public sealed class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
    }

    public sealed class AudioSource : Behaviour
    {
        [NonSerialized] float startedAt;
        [NonSerialized] float pausedAt = -1f;
        [NonSerialized] bool playing;
        [NonSerialized] float oneShotsEndAt = -1f;

        public AudioClip clip { get; set; }
        public AudioMixerGroup outputAudioMixerGroup { get; set; }
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;

        float Elapsed => ((pausedAt >= 0f ? pausedAt : Time.time) - startedAt) * Math.Abs(pitch);

        // A source plays while its clip has time left (always, when looping), in game time.
        public bool isPlaying => playing && pausedAt < 0f && clip && (loop || Elapsed < clip.length) || Time.time < oneShotsEndAt;
        public float time
        {
            get => !playing || !clip ? 0f : loop && clip.length > 0f ? Elapsed % clip.length : Math.Min(Elapsed, clip.length);
            set { startedAt = (pausedAt >= 0f ? pausedAt : Time.time) - value / Math.Max(Math.Abs(pitch), 1e-6f); }
        }

        public void Play() { playing = true; pausedAt = -1f; startedAt = Time.time; }
        public void Stop() { playing = false; pausedAt = -1f; oneShotsEndAt = -1f; }
        public void Pause() { if (playing && pausedAt < 0f) pausedAt = Time.time; }
        // A one-shot plays beside the source's own clip, for its length.
        public void PlayOneShot(AudioClip clip) { if (clip) oneShotsEndAt = Math.Max(oneShotsEndAt, Time.time + clip.length); }
        public void PlayOneShot(AudioClip clip, float volumeScale) => PlayOneShot(clip);
        public void GetSpectrumData(float[] samples, int channel, FFTWindow window) => Array.Clear(samples, 0, samples.Length);
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Map<string, float> exposed = new Map<string, float>();

        public bool SetFloat(string name, float value) { exposed[name] = value; return true; }
        public bool GetFloat(string name, out float value) => exposed.TryGetValue(name, out value);
        public AudioMixerGroup outputAudioMixerGroup { get; set; }
    }

    public class AudioMixerGroup : Object
    {
        public AudioMixer audioMixer { get; internal set; }
    }
}
