/*
 * Plays the sound effects and spoken prompts of an SDH game through the audio sources inherited
 * from AudioSourceMgr. Fixed clips go straight to the system source. Prompts are resolved from tag
 * strings through VoiceResourceManager. Player calls are spoken on the seat's source, using the
 * player's sex and region plus a description text. That text comes from a fixed field or from
 * cardColorDescription, filtered by game phase. Clips and texts are set in the Unity inspector,
 * and the field initialisers act as defaults.
 */
using UnityEngine;
using GameBase;
using System.Linq;
using System;
using Cheers;
using Components;
using Components.Attributes;
using TSDH = ChinesePokerAI.SDH;
using AppIntegrated;

namespace SDH
{
    [Serializable]
    public class CardColorClipName
    {
        public TSDH.TCardHostType type;
        public string description;

        [FlagEnum, Help("在哪个游戏阶段播放该音效")]
        public Phase forPhases;

        /// <summary>
        /// These are flag bits, so one entry can cover several phases; the default entries use
        /// (Phase)(-1) to set every bit and so match any phase.
        /// </summary>
        [Flags]
        public enum Phase
        {
            ChoosingHost = 0x01,
            Playing = 0x02,
        }
    }

    [Serializable]
    public class ScoreRankClipName
    {
        public ScoreRank rank;
        public int level;
        public string clipName;

        /// <summary>
        /// An entry with rank Invalid matches on level alone. A requested rank below Master, or a
        /// level of zero or less, compares rank only. Otherwise both rank and level must be equal,
        /// so an entry (Master, 2) matches (Master, 2) but not (Master, 3).
        /// </summary>
        public bool IsMatch(ScoreRank r, int l)
        {
            if (rank == ScoreRank.Invalid) return l == level;
            if (r < ScoreRank.Master || l <= 0) return r == rank;

            return r == rank && l == level;
        }
    }

    public class SDHAudioSourceMgr : AudioSourceMgr
    {
        [Header("======牌面音效======")]
        [SerializeField]
        AudioClip[] _outCardsClips;
        [Header("======流程提示======")]
        [SerializeField] string _askScoreClipTag;
        [SerializeField] string _chooseHostClipTag;
        [SerializeField] string _pickBaseCardsClipTag;
        [SerializeField] string _shuaiErrorClipTag;
        [Header("======游戏音效======")]
        [SerializeField] AudioClip _gotScoreClip;
        [SerializeField] AudioClip _rankUpClip;
        [SerializeField] AudioClip _winResultClip;
        [SerializeField] AudioClip _loseResultClip;
        [SerializeField] AudioClip _winBalanceClip;
        [SerializeField] AudioClip _loseBalanceClip;
        [SerializeField] AudioClip _giveUpBgmClip;
        [SerializeField, AllowNone] AudioClip _chongGuanFxClip;
        [SerializeField] AudioClip _chooseHostClickClip;
        [Header("======玩家人声======")]
        [SerializeField] int _skipScore = 0;
        [SerializeField]
        string skipAskDescription = "不叫";
        [SerializeField]
        string giveUpDescription = "投降";
        /// <summary>
        /// PlayColorClip takes the first entry whose type matches and whose forPhases contains the
        /// phase; the two chtHost entries give different text for choosing and for playing.
        /// </summary>
        [SerializeField]
        CardColorClipName[] cardColorDescription = new CardColorClipName[]
        {
            new CardColorClipName() {type = TSDH.TCardHostType.chtHost, forPhases = CardColorClipName.Phase.ChoosingHost, description = "无主"},
            new CardColorClipName() {type = TSDH.TCardHostType.chtHost, forPhases = CardColorClipName.Phase.Playing, description = "吊主"},
            new CardColorClipName() {type = TSDH.TCardHostType.chtDiamond, forPhases = (CardColorClipName.Phase)(-1), description = "方片"},
            new CardColorClipName() {type = TSDH.TCardHostType.chtClub, forPhases = (CardColorClipName.Phase)(-1), description = "梅花"},
            new CardColorClipName() {type = TSDH.TCardHostType.chtHeart, forPhases = (CardColorClipName.Phase)(-1), description = "红桃"},
            new CardColorClipName() {type = TSDH.TCardHostType.chtSpade, forPhases = (CardColorClipName.Phase)(-1), description = "黑桃"},
        };
        [SerializeField]
        string pairDescription = "对";
        [SerializeField]
        string tractorDescription = "拖拉机";
        [SerializeField]
        string shuaiDescription = "甩";
        /// <summary>
        /// Only for SDH(桌游亮主)
        /// </summary>
        public static new SDHAudioSourceMgr Instance => instance() as SDHAudioSourceMgr;

        public void PlayDealCards()
        {
            // Dealing reuses the out-cards clip at index 2, so _outCardsClips needs at least three
            // entries.
            playOneShot(m_SystemAudio, _outCardsClips[2]);
        }

        public void PlayAskingScore()
        {
            PlayVoiceByTagsStr(m_SystemAudio, _askScoreClipTag);
        }

        public void PlayChoosingHost()
        {
            PlayVoiceByTagsStr(m_SystemAudio, _chooseHostClipTag);
        }

        public void PlayPickingBaseCards()
        {
            PlayVoiceByTagsStr(m_SystemAudio, _pickBaseCardsClipTag);
        }

        public void PlayResultSfx(bool isWin)
        {
            playOneShot(m_SystemAudio, isWin ? _winResultClip : _loseResultClip);
        }

        public void PlayBalanceSfx (bool isWin)
        {
            playOneShot(m_SystemAudio, isWin ? _winBalanceClip : _loseBalanceClip);
        }

        public void PlayGotScore ()
        {
            playOneShot (m_SystemAudio, _gotScoreClip);
        }

        public void PlayRankUp ()
        {
            playOneShot (m_SystemAudio, _rankUpClip);
        }

        public void PlayOutCards(int level)
        {
            // level is used directly as the array index and must lie within _outCardsClips.
            playOneShot(m_SystemAudio, _outCardsClips[level]);
        }

        public void PlayShuaiError()
        {
            PlayVoiceByTagsStr(m_SystemAudio, _shuaiErrorClipTag);
        }

        public void PlayGiveUpBgm()
        {
            playOneShot(m_SystemAudio, _giveUpBgmClip);
        }

        public void PlayChongGuanFx()
        {
            playOneShot(m_SystemAudio, _chongGuanFxClip);
        }

        public void PlayChooseHostClick()
        {
            playOneShot(m_SystemAudio, _chooseHostClickClip);
        }

        /// <summary>
        /// Tags are split on '-', the matching audio ids are gathered with the editor flag passed
        /// through, and one id is picked at random and loaded asynchronously. Playback happens only
        /// after loading, so the sound can start after this method has returned to its caller.
        /// </summary>
        async void PlayVoiceByTagsStr (AudioSource audioSource, string tagsStr)
        {
            var audioClip = await VoiceResourceManager.LoadAudioClipById
                (VoiceResourceManager.ChooseRandom(VoiceResourceManager.GetAudioIds(tagsStr.Split("-"), FeatureConfig.IsInEditor)));

            playOneShot(audioSource, audioClip);
        }

        void PlayVoice(TSeatType seat, PlayerVoiceInfo voice, string description)
        {
            // The seat selects the audio source, while the sex tag, region id and description
            // together choose the recorded line.
            VoiceResourceManager.PlayAudio(
                GetPlayerAudioSource(seat),
                VoiceResourceManager.ToSexTag(voice.sex),
                voice.region.regionID,
                description
            );
        }

        public void PlayAskScore(TSeatType seat, int score, PlayerVoiceInfo voice)
        {
            if (score < _skipScore) return;
            // With _skipScore 0, score 0 speaks "不叫" and score 30 speaks "30分".
            var description = score > _skipScore ? score + "分" : skipAskDescription;
            PlayVoice(seat, voice, description);
        }

        void PlayColorClip(TSeatType seat, TSDH.TCardHostType color, 
        CardColorClipName.Phase phase, PlayerVoiceInfo voice)
        {
            // This bitwise test checks that every bit of phase is set in forPhases; for example,
            // chtHost with Playing skips the 无主 entry and returns 吊主.
            var cfg = cardColorDescription.FirstOrDefault
            (c => (c.forPhases & phase) == phase && c.type == color);
            if (cfg == null)
            {
                PrettyLog.Error("Cannot find color clip name: {0} for {1}", color, phase);
                return;
            }
            PlayVoice(seat, voice, cfg.description);
        }

        public void PlayChoostHost(TSeatType seat, TSDH.TCardHostType color, PlayerVoiceInfo voice)
        {
            PlayColorClip(seat, color, CardColorClipName.Phase.ChoosingHost, voice);
        }

        public void PlayOutColor(TSeatType seat, TSDH.TCardHostType color, PlayerVoiceInfo voice)
        {
            PlayColorClip(seat, color, CardColorClipName.Phase.Playing, voice);
        }

        public void PlayGiveUp(TSeatType seat, PlayerVoiceInfo voice)
        {
            PlayVoice(seat, voice, giveUpDescription);
        }

        public void PlayPair(TSeatType seat, PlayerVoiceInfo voice)
        {
            PlayVoice(seat, voice, pairDescription);
        }

        public void PlayTractor(TSeatType seat, PlayerVoiceInfo voice)
        {
            PlayVoice(seat, voice, tractorDescription);
        }

        public void PlayShuai(TSeatType seat, PlayerVoiceInfo voice)
        {
            PlayVoice(seat, voice, shuaiDescription);
        }
    }
}
