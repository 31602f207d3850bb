/*
 * Holds the per-game state of an SDH room on top of PokerRoomData: called scores, points taken,
 * host cards, base cards, foul flags and the current phase. Per-seat arrays are stored by seat
 * index. The methods that hand them to views reorder them by SeatIndexToSeatType. The score-call
 * array is created lazily, with -1 meaning that seat has not called yet. restartGame puts every
 * field back to its start value between games. SDHRoomCharacter removes played cards from a hand
 * and records them for a round.
 */
using System.Collections.Generic;
using ChinesePokerAI;
using Common;
using Common.GameModel;
using GameBase;

namespace SDH
{
    public class SDHRoomData : PokerRoomData<SDHRoomCharacter>
    {
        #region 属性

        public int DealCardCount;       // 已发牌数量

        public int AskScore;            // 叫分
        protected int[] PlayerAskedScores; // 玩家叫分数据
        public int GotScore;            // 得分
        public ScoreRank GotScoreRank;  // 得分档位
        public HostInfo HostInfo;       // 本局主牌信息
        public TCardNo[] BaseCards;     // 底牌(庄家已知)
        public bool[] OutCardErrors;   // 每个玩家出牌是否犯规
        public int Round;               // 回合数
        public bool IsDealerGiveUp;     // 是否庄家跑了
        public int WinLevel;            // 赢几级，0表示输
        public bool IsDigged;           //是否有人插底，反主
        public List<TCardNo> ScoreCards = new List<TCardNo>(); //旁家得的分牌
        
        public bool IsRoundLeaderPlaying = true;  // 在发牌阶段是不是可以出牌，一般情况出牌必然是有一人领打，但是领打的人被跑了跳级的时候，最后出的局部牌不一定有人领打。
         /// <summary>
         /// This is true only while the array has not been created. It turns false as soon as it is
         /// allocated, even if every seat still holds -1, whereas IsNotAskedYet checks the values
         /// themselves.
         /// </summary>
         public bool IsNotAskScoreYet => PlayerAskedScores == null;
        public int Multiplier = -1;
        public SDHGamePhase GamePhase = SDHGamePhase.NotStarted;
        #endregion

        public override string CountdownTip
        {
            get
            {
                // Every phase other than these three yields an empty tip.
                switch (GamePhase)
                {
                    case SDHGamePhase.AskingScore:
                        return "叫分中";
                    case SDHGamePhase.ChooseHostBegin:
                        return "叫主中";
                    case SDHGamePhase.PickBaseCardsBegin:
                        return "扣底中";
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// This relies on the order of the ScoreRank enum: any rank below PlayerWin3 counts as a
        /// dealer win.
        /// </summary>
        public bool IsDealerWin => GotScoreRank < ScoreRank.PlayerWin3;
        public void AddScoreCards(IEnumerable<TCardNo> cards)
        {
            ScoreCards.AddRange(cards);
        }

        public bool UpdateGotScore(int score, ScoreRank scoreRank)
        {
            GotScore = score;
            // The old rank is compared before it is overwritten. The result is true only when the
            // rank actually changes, even if the score moved.
            var isRankChanged = scoreRank != GotScoreRank;
            GotScoreRank = scoreRank;
            return isRankChanged;
        }

        public void SetHostInfo(TCardColor hostColor)
        {
            HostInfo = HostInfo.Create(hostColor);
        }

        // 收集玩家的叫分信息
        public void ResetPlayerAskedScoresIfNecessary()
        {
            // The array is allocated only once, so values already recorded survive later calls. -1
            // marks a seat that has not called.
            if (PlayerAskedScores == null)
            {
                PlayerAskedScores = new int[PlayerCount];
                for (int i = 0; i < PlayerAskedScores.Length; i++)
                {
                    PlayerAskedScores[i] = -1;
                }
            }
        }

        public void UpdatePlayerAskedScores(int seatIndex, int score)
        {
            ResetPlayerAskedScoresIfNecessary();

            // An out-of-range seat index is ignored, but the array has still been allocated by the
            // call above.
            if (seatIndex >= 0 && seatIndex < PlayerCount)
            {
                PlayerAskedScores[seatIndex] = score;
            }
        }

        public PlayerScore[] GetAskedScores()
        {
            var scores = new PlayerScore[PlayerCount];
            for (var i = 0; i < scores.Length; i++)
            {
                var chara = getPlayerInfoBySeatIdx(i);
                // This reads PlayerAskedScores directly, so it needs to have been created first.
                // The entry for seat index i is stored at position SeatIndexToSeatType(i).
                var pScore = new PlayerScore(PlayerAskedScores[i], chara.VoiceInfo);
                scores[(int)SeatIndexToSeatType(i)] = pScore;
            }

            return scores;
        }

        public bool IsNotAskedYet()
        {
            // This is true when every seat still holds -1. Like GetAskedScores, it needs the array
            // to exist.
            foreach (var score in PlayerAskedScores)
            {
                if (score != -1)
                {
                    return false;
                }
            }

            return true;
        }

        public bool[] ResetOutCardErrors()
        {
            OutCardErrors = new bool[PlayerCount];
            return OutCardErrors.ArrayCopy();
        }

        public bool[] UpdateOutCardErrors(int seatIndex, bool isError)
        {
            if (OutCardErrors == null)
            {
                OutCardErrors = new bool[PlayerCount];
            }

            // seatIndex has no range check here, so it must lie between 0 and PlayerCount - 1.
            OutCardErrors[seatIndex] = isError;
            
            var array = new bool[OutCardErrors.Length];
            for (int i = 0; i < array.Length; i++)
            {
                // The returned array is ordered by seat type: the flag for seat index i lands at
                // SeatIndexToSeatType(i). The stored OutCardErrors stays in seat-index order.
                array[(int) SeatIndexToSeatType(i)] = OutCardErrors[i];
            }

            return array;
        }
        
        // 本玩家是赢家
        public bool IsSelfWin => IsPlayerWin(m_SeatIdx);

        public bool IsPlayerWin(int seatIndex)
        {
            // The seat at m_MakerSeatIdx wins exactly when the dealer side wins, and every other
            // seat wins exactly when it loses. For example, on a dealer win a non-maker seat gives
            // true == false, which is false.
            var isMakerWin = seatIndex == m_MakerSeatIdx;
            return IsDealerWin == isMakerWin;
        }

        #region others

        public override void restartGame()
        {
            base.restartGame();
            
            ScoreCards = new List<TCardNo>();
            BaseCards = null;
            HostInfo = null;
            // -1 marks the score, call and multiplier values as not yet set for the new game.
            // GotScoreRank starts at DealerWin3.
            AskScore = -1;
            Multiplier = -1;
            PlayerAskedScores = null;
            GotScore = -1;
            GotScoreRank = ScoreRank.DealerWin3;
            IsDealerGiveUp = false;
            DealCardCount = 0;
            IsDigged = false;
            GamePhase = SDHGamePhase.NotStarted;
            Round = 0;
            IsRoundLeaderPlaying = true;
            OutCardErrors = new bool[PlayerCount];
            WinLevel = 0;
        }

        #endregion
    }

    public class SDHRoomCharacter : PokerRoomCharacter
    {
        public void outCards(int round, TCardNo[] cards)
        {
            // Cards are removed from the hand before they are recorded as this round's out cards.
            delCards(cards);
            addOutCards(round, cards);
        }
    }
}
