/*
 * Keeps one AudioSource per AudioSourceType, each tagged with an AudioGroupType, and gates
 * playback by a per-group on switch and a global mute. Callers use the public methods directly.
 * When an EventHub is passed in, they can also publish register, group, play, stop, pause and
 * restore events that the private Receive handlers forward to the same methods. Group and mute
 * changes start or stop only the sources whose loop flag is set; one-shot plays are simply refused
 * while muted or off. Group volumes are only stored and reported through onSetAudioSourceVolume,
 * while per-source volume goes through a perceptual curve.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Nornerio.Bamboo;
using Nornerio.Bamboo.Debug;
using UnityEngine;
using Components.EventHubSystem;
using ViewComponents.Async;
using ViewComponents.Data;
using ILogger = Nornerio.Bamboo.Debug.ILogger;

namespace Components.Audio
{
    public class AudioPlayerHub : IAudioPlayer, IDisposable
    {
        private const string TAG = "AudioPlayerHub";
        private readonly DisposableEventHub _eventHub;
        private readonly ILogger _logger;
        /// <summary>
        /// Per-group on state; a group with no stored state reads as on in IsAudioGroupOn.
        /// </summary>
        private readonly Map<AudioGroupType, AudioGroupOnData> groups = new Map<AudioGroupType, AudioGroupOnData>();
        private readonly Map<AudioGroupType, float> volumeGroups = new Map<AudioGroupType, float>();
        /// <summary>
        /// Registering the same source type again replaces the earlier entry.
        /// </summary>
        private readonly Map<AudioSourceType, AudioSourceData> sources = new Map<AudioSourceType, AudioSourceData>();

        private bool isMuteAll;
        public Action<AudioGroupType, bool> onSetAudioSourceOn;
        public Action<AudioGroupType, float> onSetAudioSourceVolume;

        public AudioPlayerHub(EventHub eventHub = null, ILogger logger = null)
        {
            this._logger = logger;
            // Without a hub only direct calls reach this object, and Dispose has nothing to
            // release.
            if (eventHub != null)
            {
                _eventHub = new DisposableEventHub(eventHub);
                _eventHub.Register<AudioSourceRegisterEvent>(Receive);
                _eventHub.Register<AudioGroupOnData>(Receive);
                _eventHub.Register<AudioPlayEvent>(Receive);
                _eventHub.Register<AudioSourceStopEvent>(Receive);
                _eventHub.Register<AudioRestoreEvent>(Receive);
                _eventHub.Register<AudioPauseEvent>(Receive);
            }
        }

        public void Dispose()
        {
            _eventHub?.Dispose();
        }

        private void Receive(AudioSourceRegisterEvent eve)
        {
            if (eve.IsRegister)
                Register(eve.AudioSourceType, eve.AudioSource, eve.AudioGroupType);
            else
                Unregister(eve.AudioSourceType, eve.AudioSource);
        }

        private void Receive(AudioGroupOnData data)
        {
            SetAudioGroupOn(data.AudioGroupType, data.IsOn);
        }

        /// <summary>
        /// For a one-shot the handler awaits the clip length, so its task ends about when the clip
        /// would; when nothing plays the length is 0.
        /// </summary>
        private async Task Receive(AudioPlayEvent eve)
        {
            if (eve.IsLoop)
                PlayLoop(eve.AudioClip, eve.AudioSourceType);
            else
            {
                var seconds = PlayOneShot(eve.AudioClip, eve.AudioSourceType);
                await new WaitForSeconds(seconds);
            }
        }

        private void Receive(AudioSourceStopEvent data)
        {
            Stop(data.AudioSourceType);
        }

        private void Receive(AudioRestoreEvent data)
        {
            Restore(data.AudioSourceType);
        }

        private void Receive(AudioPauseEvent data)
        {
            Pause(data.AudioSourceType);
        }

        public void Restore(AudioSourceType audioSourceType)
        {
            var data = sources[audioSourceType];
            // Pause and Stop act whatever the group state, but resuming respects group switches
            // and mute.
            if (data != null && CanPlay(data.groupType))
            {
                data.Restore();
            }
        }

        public void Pause(AudioSourceType audioSourceType)
        {
            var data = sources[audioSourceType];
            data?.Pause();
        }

        public void Stop(AudioSourceType audioSourceType)
        {
            var data = sources[audioSourceType];
            data?.Stop();
        }

        public bool IsMuteAll
        {
            get => isMuteAll;
            set
            {
                if (isMuteAll != value)
                {
                    isMuteAll = value;
                    // Only looping sources are touched. Muting calls source.Stop directly, which
                    // keeps the clip and loop flag, so unmuting can Play them again if their group
                    // is on.
                    sources.Values.Where(d => d?.IsLooping() ?? false)
                        .ForEach(d =>
                        {
                            if (isMuteAll)
                                d.source.Stop();
                            else if (IsAudioGroupOn(d.groupType))
                                d.source.Play();
                        });
                }
            }
        }

        public bool SetAudioGroupOn(AudioGroupType type, bool isOn)
        {
            // The previous state is read first so that looping sources are only restarted or
            // stopped on a real change; the callback still fires on every call.
            var lastOn = IsAudioGroupOn(type);
            groups.Assoc(type, new AudioGroupOnData(type, isOn));
            foreach (var data in sources.Values)
            {
                // Turning a group on plays its loops unless mute-all is set.
                if (data.groupType == type && data.IsLooping() && lastOn != isOn)
                {
                    if (CanPlay(type))
                        data.source.Play();
                    else
                        data.source.Stop();
                }
            }

            onSetAudioSourceOn?.Invoke(type, isOn);
            return isOn;
        }

        public bool ToggleAudioGroupOn(AudioGroupType type)
        {
            return SetAudioGroupOn(type, !IsAudioGroupOn(type));
        }

        public bool IsAudioGroupOn(AudioGroupType type)
        {
            return groups[type]?.IsOn ?? true;
        }

        public bool CanPlay(AudioGroupType type)
        {
            return !IsMuteAll && IsAudioGroupOn(type);
        }

        public void SetAudioGroupVolume(AudioGroupType type, float volume)
        {
            volumeGroups.Assoc(type, volume);
            onSetAudioSourceVolume?.Invoke(type, volume);
            _logger?.Log($"{TAG}, {type}, SetAudioGroupVolume, {volume}");
        }

        public float GetAudioVolume(AudioGroupType type)
        {
            // Groups without a stored volume report full volume, 1.
            if (!volumeGroups.ContainsKey(type))
            {
                return 1;
            }

            return volumeGroups[type];
        }

        public void Register(AudioSourceType type, AudioSource audioSource, AudioGroupType groupType = AudioGroupType.Sound)
        {
            _logger?.Log($"{TAG}, Register {type}, {audioSource.name}.");
            // originVolume records the source's volume at registration and is the base that
            // SetAudioSourceVolume scales.
            sources.Assoc(type, new AudioSourceData
            {
                groupType = groupType,
                source = audioSource,
                originVolume = audioSource.volume
            });
        }

        public AudioSource GetAudioSource(AudioSourceType type)
        {
            var data = sources[type];
            return data?.source;
        }

        public void Unregister(AudioSourceType type, AudioSource audioSource)
        {
            _logger?.Log($"{TAG}, Unregister {type}, {audioSource.name}.");
            var data = sources[type];
            // Removing only when the stored source is the same object keeps an unregister for a
            // replaced source from dropping the newer registration.
            if (data?.source == audioSource)
                sources.Dissoc(type);
        }
        
        /// <returns>音频播放的时长(sec)</returns>
        public float PlayOneShot(AudioClip audioClip, AudioSourceType type = AudioSourceType.Sound)
        {
            var data = sources[type];
            var willPlay = data != null && CanPlay(data.groupType) && audioClip != null;
            _logger?.Log($"{TAG}, {type}, PlayOneShot={willPlay}, {audioClip} (mute={isMuteAll})");
            // Returns 0 when there is no source, the group cannot play or the clip is null.
            return willPlay ? data.PlayOneShot(audioClip) : 0;
        }

        public void PlayLoop(AudioClip audioClip, AudioSourceType type = AudioSourceType.BGM)
        {
            var data = sources[type];
            // The clip and loop flag are set even while the group cannot play, so the loop starts
            // later when the group is turned on or mute is cleared.
            var willLoop = data != null && audioClip != null;
            if (willLoop)
                data.SetLoop(audioClip, CanPlay(data.groupType));
            _logger?.Log($"{TAG}, {type}, PlayLoop={willLoop}, {audioClip} (mute={isMuteAll})");
        }

        #region IAudioPlayer

        float IAudioPlayer.PlayOneShot(AudioClip audioClip)
        {
            // Goes to the Sound source type through the default argument.
            return PlayOneShot(audioClip);
        }

        #endregion

        /// <summary>
        /// 设置Volume（使用心理音量算法）
        /// </summary>
        public void SetAudioSourceVolume(AudioSourceType type, float volume)
        {
            // The requested volume is scaled by the registration volume before the curve: for
            // example, 0.5 on a source registered at 1 gives 0.25.
            var data = sources[type];
            if (data != null)
                // ReSharper disable once PossibleNullReferenceException
                data.source.volume = PsychoVolumeToRealVolume(volume * data.originVolume);
            _logger?.Log($"{TAG}, {type}, SetAudioSourceVolume={data != null}, {volume}");
        }

        /// <param name="psychoVolume">Peak-Dbfs (0~1)</param>
        private float PsychoVolumeToRealVolume(float psychoVolume)
        {
            // Values at or below 0 and at or above 1 pass through unchanged. In between, the
            // result is 2 to the power 4·(v−1), so 0.75 gives 0.5 and 0.5 gives 0.25, halving for
            // each quarter step down.
            return psychoVolume is <= 0 or >= 1 ? psychoVolume : Mathf.Pow(2, 40f * (psychoVolume - 1) / 10);
        }
    }
    
    public class AudioPlayEvent
    {
        public AudioClip AudioClip;
        public AudioSourceType AudioSourceType;
        public bool IsLoop;

        /// <summary>
        /// Defaults to a one-shot on the Sound source.
        /// </summary>
        public AudioPlayEvent(AudioClip audioClip, AudioSourceType audioSourceType = AudioSourceType.Sound, bool isLoop = false)
        {
            AudioClip = audioClip;
            this.AudioSourceType = audioSourceType;
            IsLoop = isLoop;
        }
    }

    public class AudioRestoreEvent
    {
        public AudioSourceType AudioSourceType;

        public AudioRestoreEvent(AudioSourceType audioSourceType)
        {
            this.AudioSourceType = audioSourceType;
        }
    }
    
    /// <summary>
    /// Per-source state held by AudioPlayerHub: the group, the Unity source and its volume at
    /// registration. Every method here checks the source for null before using it.
    /// </summary>
    internal class AudioSourceData
    {
        public AudioGroupType groupType;
        public AudioSource source;
        public float originVolume;

        public float PlayOneShot(AudioClip audioClip)
        {
            if (audioClip == null)
                return 0;
            if (source != null)
            {
                source.PlayOneShot(audioClip);
                return audioClip.length;
            }

            return 0;
        }

        /// <summary>
        /// 如果会循环，那么进行循环
        /// </summary>
        public void SetLoop(AudioClip audioClip, bool play)
        {
            if (source != null)
            {
                // Asking for the clip already assigned does not restart it; it only starts when it
                // is not playing and play is allowed.
                if (source.clip == audioClip)
                {
                    if (!source.isPlaying & play)
                        source.Play();
                }
                else
                {
                    source.clip = audioClip;
                    source.loop = true;
                    if (play)
                        source.Play();
                }
            }
        }

        public void Stop()
        {
            if (source != null)
            {
                // Clearing the clip and loop flag makes IsLooping false, so later mute or group
                // changes leave this source silent.
                source.clip = null;
                source.loop = false;
                source.Stop();
            }
        }

        public void Pause()
        {
            if (source != null)
            {
                source.Pause(); // continue
            }
        }

        public void Restore()
        {
            if (source != null && !source.isPlaying)
            {
                source.Play();
            }
        }

        public bool IsLooping()
        {
            // Reports the loop flag, not whether the source is playing.
            return source != null && source.loop;
        }
    }
}
