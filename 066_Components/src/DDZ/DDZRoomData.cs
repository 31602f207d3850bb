/*
 * Holds one room's round state on top of PokerRoomData: the game phase, the dealt, base and deck
 * cards, the bid, the bomb and spring multipliers, the scores and per-seat flags, plus the
 * AskScoreModel, DaoFanModel and CardCountModel that views read. Win and dealer checks compare a
 * seat index with m_MakerSeatIdx, and every other seat gets the opposite result. restartGame
 * returns each field to its starting value between rounds. MakeGameInfo copies a subset of the
 * fields into a GameInfoModel for display.
 */
using System;
using ChinesePokerAI;
using Common;
using GameBase;
using Cheers;
using Common.GameModel;
using DDZ.Model;
using UnityEngine;

namespace DDZ
{
    public class DDZRoomData : PokerRoomData<PokerRoomCharacter>
    {
        public DDZGamePhase GamePhase;
        public int DealtCardsPlayerCount;
        public TCardNo[] BaseCards;
        public int SpringMultiplier;
        public int[] PlayerScores;
        public bool isDealerWin;
        public bool IsLeadingRound; // 头家出牌状态
        public bool[] IsPlayersFengDing;
        public TCardNo[] DeckCards;
        public AskScoreModel AskScoreModel = new AskScoreModel();
        /// <summary>
        /// -1 means no bid has been recorded yet, and 0 means the player gave up; IsGiveup and
        /// MakeGameInfo both test for 0.
        /// </summary>
        public int AskedScore = -1;
        /// <summary>
        /// Starts at -1 and is set back to -1 by restartGame.
        /// </summary>
        public int BombCount = -1;
        public int BombMultiplier = 1;
        public DaoFanModel DaoFanModel = new DaoFanModel();
        public CardCountModel CardCountModel = new CardCountModel();

        #region 房间倒计时文字

        public override string CountdownTip { get { return String.Empty; } }

        #endregion
        
        public bool IsGiveup { get { return AskedScore == 0; } }

        /// <summary>
        /// Only the maker seat takes isDealerWin as it is, and every other seat gets its negation.
        /// For example, with maker seat 1 and isDealerWin false, seat 1 returns false and seats 0
        /// and 2 return true.
        /// </summary>
        public bool IsWin(int seatIndex)
        {
            if (seatIndex == m_MakerSeatIdx)
            {
                return isDealerWin;
            }
            return !isDealerWin;
        }

        public bool IsSelfWin
        {
            get
            {
                return IsWin(m_SeatIdx);
            }
        }
        public bool IsSelfDealer { get { return IsDealer(m_SeatIdx); } }
        public bool IsDealer(int seatIndex) { return m_MakerSeatIdx == seatIndex; }

        /// <summary>
        /// Fills all 54 entries with crBack and stores the same array in DeckCards, so writes
        /// through the returned array also show in DeckCards.
        /// </summary>
        public TCardNo[] ResetDeck()
        {
            var cards = new TCardNo[54];
            for (var i = 0; i < cards.Length; i++)
            {
                cards[i] = TCardNo.crBack;
            }

            DeckCards = cards;
            return cards;
        }
        
        /// <summary>
        /// isSpring is true only when SpringMultiplier is above 1, and restartGame sets it to 0.
        /// baseCards hands over the BaseCards array reference itself.
        /// </summary>
        public GameInfoModel MakeGameInfo() {
            return new GameInfoModel() {
                askedScore=AskedScore,
                bombCount=BombCount,
                baseCards=BaseCards,
                isHistory=m_IsInGameHistroy,
                isGiveUp=AskedScore==0,
                isSpring = SpringMultiplier>1
            };
        }

        /// <summary>
        /// The array is created on first use with PlayerCount entries, so seatIndex must be below
        /// PlayerCount at that time.
        /// </summary>
        public void SetFengDing(int seatIndex) {
            if (IsPlayersFengDing == null) {
                IsPlayersFengDing = new bool[PlayerCount];
            }
            IsPlayersFengDing[seatIndex] = true;
        }

        /// <summary>
        /// The base reset runs first, then every round field goes back to its starting value: -1
        /// for the bid and bomb count, 1 for the bomb multiplier, null arrays and new model
        /// instances.
        /// </summary>
        public override void restartGame()
        {
            base.restartGame();
            AskScoreModel = new AskScoreModel();
            GamePhase = DDZGamePhase.NotStarted;
            DealtCardsPlayerCount = 0;
            DeckCards = null;
            CardCountModel = new CardCountModel();
            AskedScore = -1;
            BombCount = -1;
            BombMultiplier = 1;
            SpringMultiplier = 0;
            PlayerScores = null;
            isDealerWin = false;
            BaseCards = null;
            DaoFanModel = new DaoFanModel();
            IsLeadingRound = true;
            IsPlayersFengDing = null;
        }
    }
}
