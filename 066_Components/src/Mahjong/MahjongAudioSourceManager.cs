/*
 * Plays the mahjong table's sounds on top of the shared audio manager. Fixed sound effects go
 * through playOneShot on the system source. Spoken calls (tile names, actions, win types, the
 * draw-game call) are turned into text by a dialect object, then loaded and played per seat
 * through VoiceResourceManager. The dialect is created once in Awake by the subclass's
 * InitDialect, so every vocal method needs Awake to have run first. Overloads taking a
 * WindDirection look up that seat's voice (sex and region) with GetVoice and reuse the wind's
 * numeric value as the seat type.
 */
using AppIntegrated;
using Components.Audio;
using System;
using System.Threading.Tasks;
using UnityEngine;

namespace Mahjong
{
    public abstract class MahjongAudioSourceManager : AudioSourceMgr
    {
        [SerializeField]
        protected AudioClip _dragonSfx;

        [SerializeField]
        protected AudioClip _huangzhuangSfx;

        [SerializeField]
        protected AudioClip _rollDiceSfx;

        [SerializeField]
        protected AudioClip _dealTilesSfx;

        [SerializeField]
        protected AudioClip _drawTileSfx;

        [SerializeField]
        protected AudioClip _discardTileSfx;

        [SerializeField]
        protected AudioClip _loseSfx;

        [SerializeField]
        protected AudioClip _moneyChangeSfx;

        [SerializeField]
        protected AudioClip _tileBaseTone;

        [SerializeField]
        protected TileMusicBoxPlayer _tileMusicBox;

        [SerializeField]
        protected AudioClip _tilePutSfx;

        [SerializeField]
        protected AudioClip _hurryClickDeskSfx;

        protected MahjongDialect _dialect;

        protected abstract MahjongDialect InitDialect();

        /// <summary>
        /// Resolves through the base singleton with an 'as' cast, so it is null when the registered
        /// manager is not a mahjong one.
        /// </summary>
        public static MahjongAudioSourceManager Instance => AudioSourceMgr.instance() as MahjongAudioSourceManager;

        protected override void Awake()
        {
            base.Awake();

            // Set after base.Awake; until this runs _dialect is null and no vocal method can build
            // a description.
            _dialect = InitDialect();
        }

        /// <summary>
        /// Each Play*Sfx method returns whatever playOneShot returns for its clip on the system
        /// audio source.
        /// </summary>
        public float PlayDragonSfx() => playOneShot(m_SystemAudio, _dragonSfx);
        public float PlayHuangZhuangSfx() => playOneShot(m_SystemAudio, _huangzhuangSfx);
        public float PlayRollDiceSfx() => playOneShot(m_SystemAudio, _rollDiceSfx);
        public float PlayDealTilesSfx() => playOneShot(m_SystemAudio, _dealTilesSfx);
        public float PlayDrawTileSfx() => playOneShot(m_SystemAudio, _drawTileSfx);
        public float PlayDiscardTileSfx() => playOneShot(m_SystemAudio, _discardTileSfx);

        public float PlayLoseSfx() => playOneShot(m_SystemAudio, _loseSfx);
        public float PlayWinPutTileSfx() => playOneShot(m_SystemAudio, _tilePutSfx);
        public float PlayHurryKickDeskSfx() => playOneShot(m_SystemAudio, _hurryClickDeskSfx);

        public void ToggleMoneyChangeSfx(AudioSource src, bool isOn)
        {
            if (src == null)
                return;

            // Switching off, or a muted Sound group, stops the source and clears its clip, leaving
            // it silent and empty rather than paused.
            if (!isOn || !Components.App.audioPlayer.IsAudioGroupOn(AudioGroupType.Sound))
            {
                src.Stop();
                src.clip = null;
                return;
            }

            src.clip = _moneyChangeSfx;
            src.Play();
        }

        public void PlayTileMusicBox(float pitch)
        {
            // A NaN pitch is ignored; any other value goes to the music box with a callback that
            // plays the base tone on the source the box supplies.
            if (float.IsNaN(pitch))
                return;

            _tileMusicBox.Play(pitch, box => playOneShot(box, _tileBaseTone));
        }

        Task<AudioClip> GetAudioClip(GameBase.TSex sex, string region, string voiceDescription) => VoiceResourceManager.GetAudioClip(VoiceResourceManager.ToSexTag(sex), region, voiceDescription);

        Task<float> playOnPlayer(GameBase.TSeatType seat, GameBase.TSex sex, string region, string voiceDescription) => VoiceResourceManager.PlayAudio(GetPlayerAudioSource(seat), VoiceResourceManager.ToSexTag(sex), region, voiceDescription);

        public Task<float> PlayHuangZhuangVocal()
        {
            var voiceInfo = GetVoice(GameBase.TSeatType.stBottom);

            // Always uses the bottom seat's voice settings and the bottom seat's audio source.
            return playOnPlayer(GameBase.TSeatType.stBottom, voiceInfo.sex, voiceInfo.region.regionID, _dialect.HuangZhuangVoiceDescription);
        }

        public Task<float> PlayTileVocal(Tile tile, GameBase.TSeatType seat, GameBase.TSex sex, String regionId)
        {
            var str = _dialect.GetTileDescription(tile);
            // If the dialect has no text for the tile, nothing plays and an already completed task
            // holding 0 is returned.
            if (str != null)
                return playOnPlayer(seat, sex, regionId, str);

            return Task.FromResult(0f);
        }

        public Task<float> PlayTileVocal(Tile tile, WindDirection wind)
        {
            // The wind's number is cast straight to a seat type, so WindDirection and TSeatType
            // must number the seats the same way.
            var voiceInfo = GetVoice((GameBase.TSeatType)(int)wind);

            return PlayTileVocal(tile, (GameBase.TSeatType)(int)wind, voiceInfo.sex, voiceInfo.region.regionID);
        }

        public async Task<float> GetWinTypeVocalDuration(string winType, WindDirection wind)
        {
            var voiceInfo = GetVoice((GameBase.TSeatType)(int)wind);

            // An unknown win type returns 0 without loading any clip.
            if(!_dialect.WinTypeMap.TryGetValue(winType, out var des))
                return 0.0f;

            var audioClip = await GetAudioClip(voiceInfo.sex, voiceInfo.region.regionID, des);

            // AudioClip.length is in seconds; a clip that failed to load counts as 0.
            return audioClip == null ? 0.0f : audioClip.length;
        }

        public Task<float> PlayWinTypeVocal(String winType, WindDirection wind)
        {
            var voiceInfo = GetVoice((GameBase.TSeatType)(int)wind);

            if (!_dialect.WinTypeMap.TryGetValue(winType, out var des))
                return Task.FromResult(0f);

            return playOnPlayer((GameBase.TSeatType)(int)wind, voiceInfo.sex, voiceInfo.region.regionID, des);
        }

        /// <summary>
        /// GetActionDescription indexes the dictionary directly, so a type missing from
        /// ActionVocals throws KeyNotFoundException instead of yielding 0.
        /// </summary>
        public Task<float> PlayActionVocal(MahjongActionVocalType type, GameBase.TSeatType seat, GameBase.TSex sex, String regionId) => playOnPlayer(seat, sex, regionId, _dialect.GetActionDescription(type));

        public Task<float> PlayActionVocal(MahjongActionVocalType type, WindDirection wind)
        {
            var voiceInfo = GetVoice((GameBase.TSeatType)(int)wind);

            return PlayActionVocal(type, (GameBase.TSeatType)(int)wind, voiceInfo.sex, voiceInfo.region.regionID);
        }
    }

    public abstract class MahjongAudioSourceManagerGeneric<T> : MahjongAudioSourceManager where T : MahjongAudioSourceManager
    {
        /// <summary>
        /// Casts the base instance to T: a null base stays null, and a mahjong manager of a
        /// different type throws InvalidCastException.
        /// </summary>
        public new static T Instance => (T)MahjongAudioSourceManager.Instance;
    }
}
