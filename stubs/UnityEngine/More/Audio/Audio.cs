// Stands in for the engine's audio module (AudioClip, AudioSource, AudioListener, AudioSettings and UnityEngine.Audio's
// AudioMixer, AudioMixerGroup, AudioMixerSnapshot): no sound is output. Clips hold their samples, a source plays a clip
// for its length in game time, and a mixer keeps the parameters set on it.
using System;
using System.Collections.Generic;
using UnityEngine.Audio;

namespace UnityEngine
{
    public enum AudioType { UNKNOWN = 0, ACC = 1, AIFF = 2, IT = 10, MOD = 12, MPEG = 13, OGGVORBIS = 14, S3M = 17, WAV = 20, XM = 21, XMA = 22, VAG = 23, AUDIOQUEUE = 24 }
    public enum FFTWindow { Rectangular = 0, Triangle = 1, Hamming = 2, Hanning = 3, Blackman = 4, BlackmanHarris = 5 }
    public enum AudioDataLoadState { Unloaded = 0, Loading = 1, Loaded = 2, Failed = 3 }
    public enum AudioRolloffMode { Logarithmic = 0, Linear = 1, Custom = 2 }

    public sealed class AudioClip : Object
    {
        float[] data = new float[0];

        public int samples { get; private set; }
        public int channels { get; private set; } = 1;
        public int frequency { get; private set; } = 44100;
        public float length => frequency > 0 ? (float)samples / frequency : 0f;
        public AudioDataLoadState loadState => AudioDataLoadState.Loaded;
        public bool preloadAudioData => true;
        public bool LoadAudioData() => true;
        public bool UnloadAudioData() => true;

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, data = new float[lengthSamples * channels] };
        }
        public bool GetData(float[] data, int offsetSamples)
        {
            Array.Copy(this.data, Math.Min(offsetSamples * channels, this.data.Length), data, 0, Math.Min(data.Length, Math.Max(0, this.data.Length - offsetSamples * channels)));
            return true;
        }
        public bool SetData(float[] data, int offsetSamples)
        {
            Array.Copy(data, 0, this.data, Math.Min(offsetSamples * channels, this.data.Length), Math.Min(data.Length, Math.Max(0, this.data.Length - offsetSamples * channels)));
            return true;
        }
    }

    public class AudioBehaviour : Behaviour { }

    public sealed class AudioListener : AudioBehaviour
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
        public static void GetSpectrumData(float[] samples, int channel, FFTWindow window) => Array.Clear(samples, 0, samples.Length);
    }

    public static class AudioSettings
    {
        public static double dspTime => Time.realtimeSinceStartup;
        public static int outputSampleRate { get; set; } = 48000;
    }

    public sealed class AudioSource : AudioBehaviour
    {
        [NonSerialized] float startedAt;
        [NonSerialized] float pausedAt = -1f;
        [NonSerialized] bool playing;

        public AudioClip clip { get; set; }
        public AudioMixerGroup outputAudioMixerGroup { get; set; }
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        public bool mute { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public float panStereo { get; set; }
        public float spatialBlend { get; set; }
        public int priority { get; set; } = 128;
        public float minDistance { get; set; } = 1f;
        public float maxDistance { get; set; } = 500f;
        public AudioRolloffMode rolloffMode { get; set; }
        public bool ignoreListenerPause { get; set; }
        public bool ignoreListenerVolume { get; set; }
        public bool bypassEffects { get; set; }

        float Elapsed => ((pausedAt >= 0f ? pausedAt : Time.time) - startedAt) * Math.Abs(pitch);

        // A source plays while its clip has time left (always, when looping), in game time.
        public bool isPlaying => playing && pausedAt < 0f && clip && (loop || Elapsed < clip.length);
        public float time
        {
            get => !playing || !clip ? 0f : loop && clip.length > 0f ? Elapsed % clip.length : Math.Min(Elapsed, clip.length);
            set { startedAt = (pausedAt >= 0f ? pausedAt : Time.time) - value / Math.Max(Math.Abs(pitch), 1e-6f); }
        }
        public int timeSamples { get => clip ? (int)(time * clip.frequency) : 0; set { if (clip) time = (float)value / clip.frequency; } }

        public void Play() { playing = true; pausedAt = -1f; startedAt = Time.time; }
        public void Play(ulong delay) => PlayDelayed(delay / 44100f);
        public void PlayDelayed(float delay) { Play(); startedAt += delay; }
        public void PlayScheduled(double time) => PlayDelayed((float)(time - AudioSettings.dspTime));
        public void Stop() { playing = false; pausedAt = -1f; }
        public void Pause() { if (playing && pausedAt < 0f) pausedAt = Time.time; }
        public void UnPause() { if (pausedAt >= 0f) { startedAt += Time.time - pausedAt; pausedAt = -1f; } }
        public void PlayOneShot(AudioClip clip) { }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
        public void GetSpectrumData(float[] samples, int channel, FFTWindow window) => Array.Clear(samples, 0, samples.Length);
        public void GetOutputData(float[] samples, int channel) => Array.Clear(samples, 0, samples.Length);
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Map<string, float> exposed = new Map<string, float>();
        readonly List<AudioMixerGroup> groups = new List<AudioMixerGroup>();

        public AudioMixerGroup outputAudioMixerGroup { get; set; }
        public AudioMixerUpdateMode updateMode { get; set; }

        public bool SetFloat(string name, float value) { exposed[name] = value; return true; }
        public bool GetFloat(string name, out float value) => exposed.TryGetValue(name, out value);
        public bool ClearFloat(string name) => exposed.Remove(name);
        public AudioMixerGroup[] FindMatchingGroups(string subPath)
        {
            if (groups.Count == 0) groups.Add(new AudioMixerGroup { name = "Master", audioMixer = this });
            return groups.FindAll(g => string.IsNullOrEmpty(subPath) || g.name.Contains(subPath)).ToArray();
        }
        public AudioMixerSnapshot FindSnapshot(string name) => new AudioMixerSnapshot { name = name, audioMixer = this };
        public void TransitionToSnapshots(AudioMixerSnapshot[] snapshots, float[] weights, float timeToReach) { }
    }

    public enum AudioMixerUpdateMode { Normal = 0, UnscaledTime = 1 }

    public class AudioMixerGroup : Object
    {
        public AudioMixer audioMixer { get; internal set; }
    }

    public class AudioMixerSnapshot : Object
    {
        public AudioMixer audioMixer { get; internal set; }
        public void TransitionTo(float timeToReach) { }
    }
}
