/*
 * Tracks one poker player's cards within a hand: the cards still held, and the cards played in
 * each round. Cards join the hand through addCards and leave it through delCards, while
 * addOutCards records each round's played set and keeps the highest round in LastRound. Reset
 * clears all of this and is called by both reset and correctInfo. assign copies the state across
 * through restoreInfo.
 */
using System.Collections.Generic;
using ChinesePokerAI;
using GameBase;

namespace Common
{
    public class PokerRoomCharacter : TGameRoomCharacter
    {
        /// <summary>
        /// Held cards in the order added; crBack entries stand for cards whose face is unknown.
        /// </summary>
        List<TCardNo> m_RemainCards = new List<TCardNo>();
        /// <summary>
        /// Played cards keyed by round; storing a round that is already present overwrites it.
        /// </summary>
        Dictionary<int, TCardNo[]> m_OutCards = new Dictionary<int, TCardNo[]>();
        /// <summary>
        /// Highest round key, 0 when nothing has been played.
        /// </summary>
        int m_LastRound;
        public int LastRound
        {
            get { return m_LastRound; }
        }

        public override void reset()
        {
            base.reset();
            Reset();
        }

        public void Reset()
        {
            // 每副牌开始需要清空的
            m_RemainCards.Clear();
            m_OutCards.Clear();
            m_LastRound = 0;
        }

        public override TCharacterBase deepCopy()
        {
            PokerRoomCharacter model = new PokerRoomCharacter();
            model.assign(this);
            return model;
        }

        /// <summary>
        /// Does nothing for null or for itself. When src is not a poker character, the poker fields
        /// come from a copy of this object, so the hand and history stay as they were while the
        /// base data is taken from src.
        /// </summary>
        public override void assign(TCharacterBase src)
        {
            PokerRoomCharacter srcModel = null;
            if (src != null && src != this)
            {
                if (src is PokerRoomCharacter)
                {
                    srcModel = (PokerRoomCharacter)src;
                }
                else
                {
                    srcModel = (PokerRoomCharacter)deepCopy();
                }

                base.assign(src);
                restoreInfo(srcModel);
            }
        }

        /// <summary>
        /// New containers are built, but each round's card array is shared with chr. LastRound is
        /// rebuilt as the largest key, e.g. keys 1, 2, 4 give 4.
        /// </summary>
        protected virtual void restoreInfo(PokerRoomCharacter chr)
        {
            // 特化当前扑克的数据字段
            m_RemainCards = new List<TCardNo>(chr.m_RemainCards);
            m_OutCards = new Dictionary<int, TCardNo[]>(chr.m_OutCards);
            m_LastRound = 0;
            m_OutCards.Keys.ForEach(r =>
            {
                m_LastRound = (r > m_LastRound) ? r : m_LastRound;
            });
        }

        public override void correctInfo()
        {
            base.correctInfo();
            Reset();
        }

        #region 手牌处理相关接口
        public bool addCards(TCardNo[] cards)
        {
            if (cards != null && cards.Length > 0)
            {
                m_RemainCards.AddRange(cards);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Each card removes its first exact match, or else one crBack, so a hidden hand shrinks by
        /// the right count. Returns how many were removed, e.g. two cards against [crBack, crBack]
        /// give 2.
        /// </summary>
        public int delCards(TCardNo[] cards)
        {
            int delCnt = 0;
            if (cards != null)
            {
                for (int i = 0; i < cards.Length; i++)
                {
                    int idx = m_RemainCards.IndexOf(cards[i]);
                    if (idx == -1)
                    {
                        idx = m_RemainCards.IndexOf(TCardNo.crBack);       // 牌面不明，匹配对应数量的crBack
                    }
                    if (idx != -1)
                    {
                        m_RemainCards.RemoveAt(idx);
                        delCnt++;
                    }
                }
            }
            return delCnt;
        }

        public TCardNo[] remainCards
        {
            get
            {
                // Returns a copy, so editing it leaves the hand unchanged.
                return m_RemainCards.ToArray();
            }
        }

        public bool isExistCard(TCardNo cardNo)
        {
            return (m_RemainCards.Count > 0 && (m_RemainCards.IndexOf(cardNo) != -1));
        }

        public int getCardIndex(TCardNo cardNo)
        {
            return m_RemainCards.IndexOf(cardNo);
        }

        public void clearCards()
        {
            m_RemainCards.Clear();
        }

        public int remainCardCount
        {
            get { return m_RemainCards.Count; }
        }
        #endregion

        #region 出牌历史处理
        /// <summary>
        /// 出牌历史
        /// </summary>
        /// <param name="round"> 回数 </param>
        /// <param name="cards"> 牌 </param>
        public void addOutCards(int round, TCardNo[] cards)
        {
            // LastRound only grows, e.g. rounds 3 then 1 leave it at 3.
            m_LastRound = (round > m_LastRound) ? round : m_LastRound;
            m_OutCards[round] = cards;
        }

        public TCardNo[] getOutCardsByRound(int round)
        {
            TCardNo[] item = null;
            m_OutCards.TryGetValue(round, out item);
            return item;
        }

        public List<TCardNo> getAllOutCards()
        {
            List<TCardNo> all = new List<TCardNo>();
            foreach (var item in m_OutCards.Values)
            {
                all.AddRange(item);
            }
            return all;
        }

        public List<TCardNo> getAllCards()
        {
            // Played cards come first, then the cards still held.
            List<TCardNo> all = getAllOutCards();
            all.AddRange(remainCards);
            return all;
        }
        #endregion
    }
}
