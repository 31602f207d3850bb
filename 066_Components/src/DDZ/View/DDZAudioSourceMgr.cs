/*
 * Plays this game's voice lines and effect sounds on top of PokerAudioManager. Voice ids are built
 * from serialized string fragments, some joined with numbers (a score plus fen, a count plus
 * zhang), and passed with a seat to playOnPlayer. Effect clips go through playOneShot on
 * m_SystemAudio. Card moves in a CardCmds pick a sound from their action and card count. A
 * CardSfxRequest waits for its delay in a coroutine and then picks an effect by combo type.
 * Commands marked as history play nothing.
 */
using System.Collections;
using Common;
using Components.Card;
using DG.Tweening;
using GameBase;
using static PrettyLog;
using UnityEngine;

namespace DDZ.View
{
    public class DDZAudioSourceMgr : PokerAudioManager<DDZAudioSourceMgr>
    {
        /// <summary>
        /// Once the component is serialized, the inspector values are used instead of these
        /// initializers.
        /// </summary>
        [Header("======叫分======")] [SerializeField] private string buJiao = "不叫";

        [SerializeField] private string fen = "分";

        [Header("======打牌======")] [SerializeField] private string buYao = "不要";
        [SerializeField] private string dui = "对";
        [SerializeField] private string feijidaichibang = "飞机带翅膀";
        [SerializeField] private string huojian = "火箭";
        [SerializeField] private string sanshun = "三顺";
        [SerializeField] private string shuangshun = "双顺";
        [SerializeField] private string shun = "顺";
        [SerializeField] private string zhadan = "炸弹";
        [SerializeField] private string sandaiyi = "三带一";
        [SerializeField] private string sandaier = "三带二";
        [SerializeField] private string sidaier = "4带二";

        [Header("======倒反跟======")] [SerializeField] private string dao = "倒";

        [SerializeField] private string fan = "反";

        [SerializeField] private string gen = "跟";

        [Header("======剩余手牌提示======")] [SerializeField]
        private string zhang = "张";

        [Header("======特效音效=======")] [SerializeField]
        AudioClip _bombSfx;

        [SerializeField] AudioClip _aircraftSfx;
        [SerializeField] AudioClip _rocketSfx;
        [SerializeField] AudioClip _springSfx;
        [SerializeField] AudioClip _winFireworks;


        /// <summary>
        /// Hides the base Instance and casts the shared instance() with as, so the result is null
        /// if that object is a different type.
        /// </summary>
        public static new DDZAudioSourceMgr Instance { get { return instance() as DDZAudioSourceMgr; } }

        public void playJiaoFen(TSeatType seat, int score)
        {
            // A score of 0 uses buJiao, and any other score becomes digits plus fen; for example,
            // 2 gives "2" followed by the fen fragment.
            var voiceId = (score == 0) ? this.buJiao : (score.ToString() + this.fen);
            if (voiceId != null)
            {
                playOnPlayer(seat, voiceId);
            }
        }

       
        public void OnCardCmds(CardCmds cmds)
        {
            // History commands replay moves without sound.
            if (cmds.isHistory)
            {
                return;
            }
            foreach (var cardMove in cmds.moves)
            {
                PlayCardMoveAudio(cardMove);
            }
        }

        void PlayCardMoveAudio(CardMove move)
        {
            switch (move.action)
            {
                case CardAction.Deal:
                    // Each Deal move starts its own 1.5 second dealing coroutine.
                    StartCoroutine(PlayDealCardsForSecondsCo(1.5f));
                    break;
                case CardAction.GetBase:
                    // Taking the base cards always uses intensity 1.
                    PlayOutCards(1);
                    break;
                case CardAction.DisCard:
                    var intensity = 0;
                    // Null cards count as 5, so they use intensity 1. One card or an empty array
                    // gives 0, 2 to 5 cards give 1, and 6 or more give 2. For example, 8 cards
                    // give 2.
                    var cardCount = move.cards == null ? 5 :move.cards.Length;
                    if (cardCount > 1 && cardCount <= 5)
                    {
                        intensity = 1;
                    }
                    else if(cardCount > 5)
                    {
                        intensity = 2;
                    }
                    PlayOutCards(intensity);
                    break;
            }
        }

        /// <summary>
        /// Each combo maps to one voice fragment, and both airplane variants share feijidaichibang.
        /// FourWithTwoPairs and any combo not listed return without a sound.
        /// </summary>
        public void PlayCardAliasVoice(OutComboType alias, TSeatType seat)
        {
            var voiceId = "";
            switch (alias)
            {
                case OutComboType.Pair:
                    voiceId = this.dui;
                    break;
                case OutComboType.Triple:
                    // Builds the same id that PlayCardCount builds for a count of 3.
                    voiceId = 3.ToString() + this.zhang;
                    break;
                case OutComboType.Bomb:
                    voiceId = this.zhadan;
                    break;
                case OutComboType.Rocket:
                    voiceId = this.huojian;
                    break;
                case OutComboType.Straight:
                    voiceId = this.shun;
                    break;
                case OutComboType.TriplesWithWings:
                case OutComboType.TriplesWithPairs:
                    voiceId = this.feijidaichibang;
                    break;
                case OutComboType.PairStraight:
                    voiceId = this.shuangshun;
                    break;
                case OutComboType.TripleStraight:
                    voiceId = this.sanshun;
                    break;
                case OutComboType.TripleWithSingle:
                    voiceId = this.sandaiyi;
                    break;
                case OutComboType.TripleWithPair:
                    voiceId = this.sandaier;
                    break;
                case OutComboType.FourWithTwo:
                    voiceId = this.sidaier;
                    break;
                case OutComboType.FourWithTwoPairs:
                    return;
                default:
                    return;
            }
            playOnPlayer(seat, voiceId);
        }

        public void PlayBuYao(TSeatType seat)
        {
            playOnPlayer(seat, this.buYao);
        }

        /// <summary>
        /// Only Dao, Fan and Gen have a voice, and every other type plays nothing.
        /// </summary>
        public void PlayDaoFan(TSeatType seat, DaoFanType type)
        {
            string voiceId = "";
            switch (type)
            {
                case DaoFanType.Dao:
                    voiceId = this.dao;
                    break;
                case DaoFanType.Fan:
                    voiceId = this.fan;
                    break;
                case DaoFanType.Gen:
                    voiceId = this.gen;
                    break;
                default:
                    return;
            }
            playOnPlayer(seat, voiceId);
        }

        /// <summary>
        /// The id is the count's digits plus zhang; for example, 2 gives "2" followed by zhang.
        /// </summary>
        public void PlayCardCount(TSeatType seat, int cardCount)
        {
            playOnPlayer(seat, cardCount.ToString() + this.zhang);
        }

        public void playWinSound(TSeatType seat)
        {
            playOnPlayer(seat, "赢了");
        }

        public void OnCardSfx(CardSfxRequest sfxReq)
        {
            StartCoroutine(CardSfxOnCardsInfoCo(sfxReq));
        }

        IEnumerator CardSfxOnCardsInfoCo(CardSfxRequest sfxReq)
        {
            // The wait is skipped when the delay is 0 or negative.
            if (sfxReq.delay > 0)
            {
                yield return new WaitForSeconds(sfxReq.delay);
            }
            // cardsInfo is read as an OutComboType. Only bombs, rockets and the two airplane types
            // have an effect, and other values play nothing.
            var comboType = (OutComboType) sfxReq.cardsInfo;
            switch (comboType)
            {
                case OutComboType.Bomb:
                    PlayBombSfx();
                    break;
                case OutComboType.Rocket:
                    PlayRocketSfx();
                    break;
                case OutComboType.TriplesWithPairs:
                case OutComboType.TriplesWithWings:
                    PlayAircraftSfx();
                    break;
            }
        }

        /// <summary>
        /// These effect clips play on the shared system source, not at a player's seat.
        /// </summary>
        public void PlayBombSfx()
        {
            playOneShot(m_SystemAudio, _bombSfx);
        }

        public void PlayAircraftSfx()
        {
            playOneShot(m_SystemAudio, _aircraftSfx);
        }

        public void PlayRocketSfx()
        {
            playOneShot(m_SystemAudio, _rocketSfx);
        }

        public void PlaySpringSfx()
        {
            playOneShot(m_SystemAudio, _springSfx);
        }

        public void PlayWinFireworks()
        {
            playOneShot(m_SystemAudio, _winFireworks);
        }
    }
}
