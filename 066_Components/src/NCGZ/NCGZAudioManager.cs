/*
 * Plays sound effects and seat voices for NCGZ card moves. OnCardCmds takes each batch of moves
 * and skips history batches. PlayCardMoveAudio picks a deal, dun or out-cards sound by move type
 * and card count. For played cards it also voices the shape, using _prevAlias so that repeating
 * the last shape plays the larger voice instead; ResetAlias clears that memory. DunSFXPlayer plays
 * the dun effect once when its object starts, if the audio singleton exists.
 */
using ChinesePokerAI;
using Common;
using Components.Card;
using GameBase;
using UnityEngine;

namespace NCGZ
{
    public class DunSFXPlayer : MonoBehaviour
    {
        private void Start()
        {
            if (PokerAudioManager<NCGZAudioManager>.Instance != null)
            {
                PokerAudioManager<NCGZAudioManager>.Instance.PlayDunFx();
            }
        }
    }
    
    public class NCGZAudioManager : PokerAudioManager<NCGZAudioManager>
    {
        /// <summary>
        /// Voice keys handed to playOnPlayer for the seat: one per shape, plus pass and larger.
        /// </summary>
        [SerializeField] private string _pass = "不要";
        [SerializeField] private string _larger = "大你";
        [SerializeField] private string _single = "单张";
        [SerializeField] private string _pair = "对子";
        [SerializeField] private string _triple = "3张";
        [SerializeField] private string _bomb = "炸弹";
        [SerializeField] private string _dun = "墩";

        [SerializeField] private AudioClip _gotScoreClip;
        [SerializeField] private AudioClip _dunOutClip;
        [SerializeField] private AudioClip _dunFxClip;
        
        /// <summary>
        /// Shape of the last voiced play; it decides whether the next play gets its shape voice or
        /// the larger voice.
        /// </summary>
        private CardsAlias _prevAlias;
        
        public void PlayGotScore()
        {
            playOneShot(m_SystemAudio, _gotScoreClip);
        }

        public void PlayDunOut()
        {
            playOneShot(m_SystemAudio, _dunOutClip);
        }

        public void PlayDunFx()
        {
            playOneShot(m_SystemAudio, _dunFxClip);
        }

        private void PlayVoice(TSeatType seat, string voiceDescription)
        {
            playOnPlayer(seat, voiceDescription);
        }

        public void PlayPass(TSeatType seat)
        {
            PlayVoice(seat, _pass);
        }

        public void PlayLarger(TSeatType seat)
        {
            PlayVoice(seat, _larger);
        }

        public void ResetAlias()
        {
            _prevAlias = CardsAlias.Null;
        }

        public void OnCardCmds(CardCmds cmds)
        {
            if (cmds.isHistory)
            {
                return;
            }
            foreach (CardMove move in cmds.moves)
            {
                PlayCardMoveAudio(move);
            }
        }

        private void PlayCardMoveAudio(CardMove move)
        {
            switch (move.action)
            {
                case CardAction.Deal:
                    // Deal plays its sound for 1.5 seconds and returns before any shape logic.
                    StartCoroutine(PlayDealCardsForSecondsCo(1.5f));
                    return;

                case CardAction.Out:
                case CardAction.OutRemind:
                    break;
                default:
                    return;
            }
            var cnt = (move.cards == null) ? 0 : move.cards.Length;
            if (cnt == 0)
            {
                return;
            }
            
            // check dun sound
            if (cnt >= 7)
            {
                // 7 and 4 here are hard-coded. They match kNormalDunCount and kBoombCount in
                // NCGZAI.dunBoombSetting but are not read from it, so changing those thresholds
                // leaves these sounds as they are.
                PlayDunOut();
            }
            else
            {
                // Example: 2 cards give type 0 and 5 cards give type 1; 7 or more took the dun
                // branch above.
                int sndType = cnt < 4 ? 0 : 1;
                PlayOutCards(sndType);
            }

            // Only Out voices the shape, while OutRemind gets the card sound alone. cardsInfo
            // carries the alias and srcIndex carries the seat.
            if (move.action == CardAction.Out)
            {
                PlayCardAliasVoice((CardsAlias) move.cardsInfo, (TSeatType) move.srcIndex);
            }
        }

        private void PlayCardAliasVoice(CardsAlias alias, TSeatType seat)
        {
            // A shape equal to the previous one plays the larger voice and leaves _prevAlias
            // unchanged. After ResetAlias, a move whose alias is Null also takes this path.
            if (alias == _prevAlias)
            {
                PlayLarger(seat);
                return;
            }
            _prevAlias = alias;
            switch (alias)
            {
                case CardsAlias.Single:
                    PlayVoice(seat, _single);
                    break;
                case CardsAlias.Pair:
                    PlayVoice(seat, _pair);
                    break;
                case CardsAlias.Triple:
                    PlayVoice(seat, _triple);
                    break;
                case CardsAlias.Boomb:
                    PlayVoice(seat, _bomb);
                    break;
                case CardsAlias.Dun:
                    PlayVoice(seat, _dun);
                    break;
                default:
                    break;
            }
        }
    }
}
