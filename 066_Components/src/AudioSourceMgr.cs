/*
 * Registers the scene's audio sources with App.audioPlayer and plays fixed system clips and
 * per-seat voice clips on request. Awake registers the two serialized sources as the Sound and BGM
 * channels. It then makes sure two child AudioSources exist for audition music and audition sound
 * and registers them too. OnDestroy clears the static instance and unregisters all four sources.
 * The play* helpers send their clip through playOneShot to the player's Sound channel. Per-seat
 * voice data comes from delegates stored with SetVoice, and playOnPlayer plays clips on a seat
 * avatar's own voice source.
 */
using Common;
using GameBase;
using System.Collections.Generic;
using Components;
using Components.Attributes;
using Components.Audio;
using UnityEngine;

public class AudioSourceMgr : MonoBehaviour
{
    /// <summary>
    /// Cached instance, filled lazily by instance() and cleared in OnDestroy.
    /// </summary>
    private static AudioSourceMgr g_SourceMgr = null;
    [SerializeField]
    protected AudioSource m_SystemAudio;
    [SerializeField]
    protected AudioSource m_BackgroundAudio;

    protected AudioSource m_AuditionedAudioMusic;
    protected AudioSource m_AuditionedAudioSound;

    public AudioClip m_ButtonClickClip;
    public AudioClip m_ClockWarningClip;
    public AudioClip m_GameStartClip;
    public AudioClip m_UpgradeClip;
    public AudioClip m_AddExpClip;
    [AllowNone]
    public AudioClip _moneyChangeClip;
    public AudioClip m_battleEpicWinClip;
    [SerializeField] protected Common.GameType gameTag;

    /// <summary>
    /// Searches the scene only while the cache is empty, which means the first call or any call
    /// after the cached object was destroyed. If no manager exists it logs a warning and returns
    /// null, so callers must handle null.
    /// </summary>
    public static AudioSourceMgr instance()
    {
        if (g_SourceMgr == null)
        {
            g_SourceMgr = GameObject.FindObjectOfType(typeof(AudioSourceMgr)) as AudioSourceMgr;
            if (g_SourceMgr == null)
                Debug.LogWarning("Can't find AudioSourceMgr");
        }
        return g_SourceMgr;
    }
    public UnityEngine.Audio.AudioMixerGroup systemMixer
    {
        // Yields null when no system source is assigned, instead of throwing.
        get { return m_SystemAudio == null ? null : m_SystemAudio.outputAudioMixerGroup; }
    }

    /// <summary>
    /// Stores a delegate per seat rather than a value, so each GetVoice call invokes it and reads
    /// whatever it returns at that moment.
    /// </summary>
    private Dictionary<TSeatType, System.Func<PlayerVoiceInfo>> _voiceInfosDelegateMap =
        new Dictionary<TSeatType, System.Func<PlayerVoiceInfo>>(8);

    public void gameOver()
    {
    }

    public float playGameStart()
    {
        return playOneShot(m_SystemAudio, m_GameStartClip);
    }

    public float playBattleEpicWin()
    {
        return playOneShot(m_SystemAudio, m_battleEpicWinClip);
    }

    public float playAddExp()
    {
        return playOneShot(m_SystemAudio, m_AddExpClip);
    }

    public float playUpgrade()
    {
        return playOneShot(m_SystemAudio, m_UpgradeClip);
    }

    public float playClockWarning(GameBase.TSeatType st)
    {
        return playOneShot(m_SystemAudio, m_ClockWarningClip);
    }

    public float playClockWarning()
    {
        return playOneShot(m_SystemAudio, m_ClockWarningClip);
    }

    protected virtual void Awake()
    {
        // Registration happens in Awake, which Unity runs before any Start, so the channels are
        // known before other components begin playing.
        App.audioPlayer.Register(AudioSourceType.Sound, m_SystemAudio, AudioGroupType.Sound);
        App.audioPlayer.Register(AudioSourceType.BGM, m_BackgroundAudio, AudioGroupType.BGM);
        CreateAudioSource();
    }

    private void CreateAudioSource()
    {
        // A child source is created only when the field is still null. playOnAwake is turned off
        // so the new source stays silent until the player uses it.
        if (m_AuditionedAudioMusic == null)
        {
            var go = new GameObject("AuditionedAudioMusic", typeof(AudioSource));
            go.transform.SetParent(transform);
            m_AuditionedAudioMusic = go.GetComponent<AudioSource>();
            m_AuditionedAudioMusic.playOnAwake = false;
        }

        // Registered whether the source was created here or was already set.
        App.audioPlayer.Register(AudioSourceType.AuditionMusic, m_AuditionedAudioMusic,
            AudioGroupType.BGM);

        if (m_AuditionedAudioSound == null)
        {
            var go = new GameObject("AuditionedAudioSound", typeof(AudioSource));
            go.transform.SetParent(transform);
            m_AuditionedAudioSound = go.GetComponent<AudioSource>();
            m_AuditionedAudioSound.playOnAwake = false;
        }

        App.audioPlayer.Register(AudioSourceType.AuditionSound, m_AuditionedAudioSound, AudioGroupType.Sound);
    }

    protected virtual void OnDestroy()
    {
        // Clearing the static lets instance() search the scene again once this object is gone.
        g_SourceMgr = null;
        App.audioPlayer.Unregister(AudioSourceType.Sound, m_SystemAudio);
        App.audioPlayer.Unregister(AudioSourceType.BGM, m_BackgroundAudio);
        App.audioPlayer.Unregister(AudioSourceType.AuditionMusic, m_AuditionedAudioMusic);
        App.audioPlayer.Unregister(AudioSourceType.AuditionSound, m_AuditionedAudioSound);
    }
    
    protected float playOneShot(AudioSource audioSource, AudioClip clip)
    {
        // Plays on the audio player's Sound channel and returns whatever float PlayOneShot
        // reports.
        return App.audioPlayer.PlayOneShot(clip, AudioSourceType.Sound);
    }

    public void ToggleMoneyChangeSfx(AudioSource src, bool isOn)
    {
        // Uses Unity's bool conversion, so a destroyed source is treated the same as null.
        if (!src)
        {
            return;
        }
        
        // Stops playback and clears the clip when the effect is switched off or the Sound group is
        // off. A later Play then cannot resume the old sound.
        if (!isOn || !App.audioPlayer.IsAudioGroupOn(AudioGroupType.Sound))
        {
            src.Stop();
            src.clip = null;
            return;
        }

        src.clip = _moneyChangeClip;
        src.Play();
    }
    
    public void SetVoice(TSeatType seat, System.Func<GameBase.PlayerVoiceInfo> voiceInfo)
    {
        // Setting a seat again replaces its previous delegate.
        _voiceInfosDelegateMap[seat] = voiceInfo;
    }

    protected PlayerVoiceInfo GetVoice(TSeatType seat)
    {
        // Seats with no delegate get default(PlayerVoiceInfo).
        if (_voiceInfosDelegateMap.TryGetValue(seat, out var func))
        {
            return func();
        }

        return default;
    }


    protected AudioSource GetPlayerAudioSource(TSeatType seat)
    {
        // Returns null when no room avatar instance is available.
        var roomAvatars = RoomPlayerAvatar.GetInstance(false);
        if (roomAvatars == null)
        {
            return null;
        }

        // The null-conditional turns a seat with no avatar into a null source.
        return roomAvatars[seat]?.GetVoiceSource();
    }

    /// <summary>
    /// Returns the clip length in seconds, or 0 when nothing plays. A missing source logs an error,
    /// but a missing clip returns silently.
    /// </summary>
    internal float playOnPlayer(TSeatType seat, AudioClip clip)
    {
        var src = GetPlayerAudioSource(seat);
        if (src == null)
        {
            DebugWrapper.LogError($"no audioSource found for player: {seat}");
            return 0f;
        }

        if (clip == null)
        {
            return 0f;
        }

        src.PlayOneShot(clip);
        return clip.length;
    }
}
