/*
 * Maps integer card numbers to rank and suit through fixed lookup tables, and builds card numbers
 * back from a suit and a rank. TCardsInfo holds raw card numbers whose type and top rank come from
 * AiCommon. TUCardsInfo.getUCardsInfoFromCardsInfo turns such a group into a rank-only shape: a
 * run of repeated ranks plus leftover attached ranks, which getUCards can expand back into a flat
 * rank list. TUCardsInfo also compares two shapes for equality and for beating. Combination is a
 * separate enumerator that yields every n-of-m index subset in turn.
 */
using Components.Card;

namespace ChinesePokerAI
{
    /// <summary>
    /// 卡牌定义, 全局静态方法放在这里
    /// </summary>
    public static class CardsCommon
    {
        /// <summary>
        /// Rows are picked by (int)suit and columns by (int)num, so both enum orders must match
        /// this layout. In each suit row, column 0 is crBack, followed by 3 through K, A, 2 and
        /// both jokers. Row 0 holds one default TCardNo and the last two rows hold one joker each.
        /// Those rows only accept column 0, which NewCard relies on by forcing num to ucError.
        /// </summary>
        private static readonly TCardNo[][] SuitNumToCard =
        {
            new TCardNo[1],
            new[] { TCardNo.crBack, TCardNo.crDiamond_3, TCardNo.crDiamond_4, TCardNo.crDiamond_5, TCardNo.crDiamond_6, TCardNo.crDiamond_7, TCardNo.crDiamond_8, TCardNo.crDiamond_9, TCardNo.crDiamond_T, TCardNo.crDiamond_J, TCardNo.crDiamond_Q, TCardNo.crDiamond_K, TCardNo.crDiamond_A, TCardNo.crDiamond_2, TCardNo.crBlackJoker, TCardNo.crRedJoker },
            new[] { TCardNo.crBack, TCardNo.crClub_3, TCardNo.crClub_4, TCardNo.crClub_5, TCardNo.crClub_6, TCardNo.crClub_7, TCardNo.crClub_8, TCardNo.crClub_9, TCardNo.crClub_T, TCardNo.crClub_J, TCardNo.crClub_Q, TCardNo.crClub_K, TCardNo.crClub_A, TCardNo.crClub_2, TCardNo.crBlackJoker, TCardNo.crRedJoker },
            new[] { TCardNo.crBack, TCardNo.crHeart_3, TCardNo.crHeart_4, TCardNo.crHeart_5, TCardNo.crHeart_6, TCardNo.crHeart_7, TCardNo.crHeart_8, TCardNo.crHeart_9, TCardNo.crHeart_T, TCardNo.crHeart_J, TCardNo.crHeart_Q, TCardNo.crHeart_K, TCardNo.crHeart_A, TCardNo.crHeart_2, TCardNo.crBlackJoker, TCardNo.crRedJoker },
            new[] { TCardNo.crBack, TCardNo.crSpade_3, TCardNo.crSpade_4, TCardNo.crSpade_5, TCardNo.crSpade_6, TCardNo.crSpade_7, TCardNo.crSpade_8, TCardNo.crSpade_9, TCardNo.crSpade_T, TCardNo.crSpade_J, TCardNo.crSpade_Q, TCardNo.crSpade_K, TCardNo.crSpade_A, TCardNo.crSpade_2, TCardNo.crBlackJoker, TCardNo.crRedJoker },
            new[] { TCardNo.crBlackJoker },
            new[] { TCardNo.crRedJoker },
        };


        /// <summary>
        /// Indexed by (int)TCardNo. Entry 0 is the back, then come four blocks of 13 running A to
        /// K, then the black and red jokers at 53 and 54, for 55 entries in all. For example, card
        /// number 15 is the second entry of the second block, uc2; cardNoToCardColor says it is a
        /// diamond.
        /// </summary>
        public static readonly TUCardNo[] cardNoToUCardNo =
        {
            TUCardNo.ucError,
            TUCardNo.ucA, TUCardNo.uc2, TUCardNo.uc3, TUCardNo.uc4, TUCardNo.uc5, TUCardNo.uc6, TUCardNo.uc7, TUCardNo.uc8, TUCardNo.uc9,
            TUCardNo.ucT, TUCardNo.ucJ, TUCardNo.ucQ, TUCardNo.ucK, TUCardNo.ucA, TUCardNo.uc2, TUCardNo.uc3, TUCardNo.uc4, TUCardNo.uc5,
            TUCardNo.uc6, TUCardNo.uc7, TUCardNo.uc8, TUCardNo.uc9, TUCardNo.ucT, TUCardNo.ucJ, TUCardNo.ucQ, TUCardNo.ucK, TUCardNo.ucA,
            TUCardNo.uc2, TUCardNo.uc3, TUCardNo.uc4, TUCardNo.uc5, TUCardNo.uc6, TUCardNo.uc7, TUCardNo.uc8, TUCardNo.uc9, TUCardNo.ucT,
            TUCardNo.ucJ, TUCardNo.ucQ, TUCardNo.ucK, TUCardNo.ucA, TUCardNo.uc2, TUCardNo.uc3, TUCardNo.uc4, TUCardNo.uc5, TUCardNo.uc6,
            TUCardNo.uc7, TUCardNo.uc8, TUCardNo.uc9, TUCardNo.ucT, TUCardNo.ucJ, TUCardNo.ucQ, TUCardNo.ucK,
            TUCardNo.ucB, TUCardNo.ucR
        };

        /// <summary>
        /// Uses the same indexing as cardNoToUCardNo: entries 1-13 are clubs, 14-26 diamonds, 27-39
        /// hearts and 40-52 spades. Each suit block therefore lines up with one A-to-K block of
        /// ranks.
        /// </summary>
        public static readonly TCardColor[] cardNoToCardColor =
        {
            TCardColor.ccBack,
            TCardColor.ccClub, TCardColor.ccClub, TCardColor.ccClub, TCardColor.ccClub, TCardColor.ccClub, TCardColor.ccClub, TCardColor.ccClub, TCardColor.ccClub,
            TCardColor.ccClub, TCardColor.ccClub, TCardColor.ccClub, TCardColor.ccClub, TCardColor.ccClub,
            TCardColor.ccDiamond, TCardColor.ccDiamond, TCardColor.ccDiamond, TCardColor.ccDiamond, TCardColor.ccDiamond, TCardColor.ccDiamond, TCardColor.ccDiamond, TCardColor.ccDiamond,
            TCardColor.ccDiamond, TCardColor.ccDiamond, TCardColor.ccDiamond, TCardColor.ccDiamond, TCardColor.ccDiamond,
            TCardColor.ccHeart, TCardColor.ccHeart, TCardColor.ccHeart, TCardColor.ccHeart, TCardColor.ccHeart, TCardColor.ccHeart, TCardColor.ccHeart, TCardColor.ccHeart, TCardColor.ccHeart,
            TCardColor.ccHeart, TCardColor.ccHeart, TCardColor.ccHeart, TCardColor.ccHeart,
            TCardColor.ccSpade, TCardColor.ccSpade, TCardColor.ccSpade, TCardColor.ccSpade, TCardColor.ccSpade, TCardColor.ccSpade, TCardColor.ccSpade, TCardColor.ccSpade, TCardColor.ccSpade,
            TCardColor.ccSpade, TCardColor.ccSpade, TCardColor.ccSpade, TCardColor.ccSpade,
            TCardColor.ccBlackJoker, TCardColor.ccRedJoker
        };

        /// <summary>
        /// Builds a card number by a lookup in SuitNumToCard with no range check, so a suit or rank
        /// outside the table throws IndexOutOfRangeException.
        /// </summary>
        public static TCardNo NewCard(TCardColor suit, TUCardNo num)
        {
            switch (suit)
            {
                // Back and joker rows have only one column, so num is overwritten before the
                // lookup; this requires (int)TUCardNo.ucError to be 0.
                case TCardColor.ccBack:
                case TCardColor.ccRedJoker:
                case TCardColor.ccBlackJoker:
                    // joker & back 忽略 num 参数
                    num = TUCardNo.ucError;
                    break;
            }
            return SuitNumToCard[(int)suit][(int)num];
        }

        /// <summary>
        /// Both converters index the tables directly, so only card numbers 0 through 54 work; any
        /// other value throws IndexOutOfRangeException.
        /// </summary>
        public static TUCardNo no2uno(TCardNo no) { return cardNoToUCardNo[(int)no]; }
        public static TCardColor no2color(TCardNo no) { return cardNoToCardColor[(int)no]; }
        public static bool IsJoker(TCardNo card) { return card == TCardNo.crBlackJoker || card == TCardNo.crRedJoker; }

        /// <summary>
        /// Red means diamond, heart or the red joker; clubs, spades, the black joker and the back
        /// are not red.
        /// </summary>
        public static bool IsRed(this TCardColor color) => color == TCardColor.ccDiamond || color == TCardColor.ccHeart || color == TCardColor.ccRedJoker;


        /// <summary> 卡牌的基础点数, 忽略颜色, A-K, 2, 大王, 小王 </summary>
        public static TUCardNo ToPoint(this TCardNo no) => no2uno(no);
        /// <summary> 将卡牌编号转换为颜色, 方块、梅花、红心、黑桃, 大王, 小王 </summary>
        public static TCardColor ToColor(this TCardNo no) => no2color(no);
        /// <summary> 将卡牌编号转换为颜色和点数 </summary>
        public static (TUCardNo Point, TCardColor Color) PointAndColor(this TCardNo no) => (no2uno(no), no2color(no));

        /// <summary>
        /// 转换为便于排序比较的int, 点数优先, 点数相同时按颜色
        /// </summary>
        public static int ToSortableValue(this TCardNo no) => (int)(no.ToColor()) + (int)(no.ToPoint()) * 10;

        /// <summary>
        /// A plain cast with no range check: any int becomes a TCardNo and only fails later, when
        /// it is used as a table index.
        /// </summary>
        public static TCardNo ForceToCardNo(this int cardNo) => (TCardNo)cardNo;



        /// <summary>
        /// 这个方法只用于 测试/debug 的时候打印人类可读的牌值. 
        /// </summary>
        public static string HumanReadableValue(this ICardObject cardObject)
        {
            string color;
            string point;

            // Both parts come from the lookup tables via cardObject.Value, so a value outside 0 to
            // 54 throws. A suit or rank with no case falls to default and gives an empty part, so
            // the back prints as an empty string.
            switch (no2color((TCardNo)cardObject.Value))
            {
                case TCardColor.ccDiamond: color = "♦\uFE0F"; break;
                case TCardColor.ccClub: color = "♣\uFE0F"; break;
                case TCardColor.ccHeart: color = "♥\uFE0F"; break;
                case TCardColor.ccSpade: color = "♠\uFE0F"; break;
                // Jokers combine this size mark with the point text below, so the black joker
                // prints as 小♛ and the red one as 大王.
                case TCardColor.ccBlackJoker: color = "小"; break;
                case TCardColor.ccRedJoker: color = "大"; break;
                default: color = ""; break;
            }

            switch (no2uno((TCardNo)cardObject.Value))
            {
                case TUCardNo.ucA: point = "A"; break;
                case TUCardNo.uc2: point = "2"; break;
                case TUCardNo.uc3: point = "3"; break;
                case TUCardNo.uc4: point = "4"; break;
                case TUCardNo.uc5: point = "5"; break;
                case TUCardNo.uc6: point = "6"; break;
                case TUCardNo.uc7: point = "7"; break;
                case TUCardNo.uc8: point = "8"; break;
                case TUCardNo.uc9: point = "9"; break;
                // Ten is written with two characters, so the printed width differs between cards.
                case TUCardNo.ucT: point = "10"; break;
                case TUCardNo.ucJ: point = "J"; break;
                case TUCardNo.ucQ: point = "Q"; break;
                case TUCardNo.ucK: point = "K"; break;
                case TUCardNo.ucB: point = "♛"; break;
                case TUCardNo.ucR: point = "王"; break;
                default: point = ""; break;
            }
            return $"{color}{point}";
        }
    }



    /// <summary>
    /// Holds a group of card numbers with its combination type and top rank; those two fields are
    /// filled by AiCommon, not computed here.
    /// </summary>
    public class TCardsInfo
    {
        public TCardNo[] cards;
        public TCardCombination type;
        public TPDKUCardNo mainUCard;
        public TCardsInfo()
        {
            // The empty default uses an empty array rather than null, so cards.Length can be read
            // without a null check.
            cards = new TCardNo[0];
            type = TCardCombination.cbUnknown;
            mainUCard = TPDKUCardNo.ucError;
        }
        public TCardsInfo(TCardNo[] _cards)
        {
            // The array reference is kept, not copied. Later changes to the caller's array show up
            // in cards but not in the already computed type and mainUCard.
            cards = _cards;
            AiCommon.getCardsInfo(cards, out type, out mainUCard);
        }
        public TCardsInfo(
          TCardCombination lastPlayCardsType,
          TPDKUCardNo lastPlayCardsMainUCard,
          int lastPlayCardsCount,
          TCardNo[] _cards)
        {
            cards = _cards;
            // Classifies the cards only as a follow to the previous play's type, top rank and
            // count. If they cannot follow, type becomes cbUnknown, while mainUCard keeps whatever
            // isCanFollow wrote to it.
            if (!AiCommon.isCanFollow(lastPlayCardsType, lastPlayCardsMainUCard, lastPlayCardsCount, _cards, out type, out mainUCard))
            {
                type = TCardCombination.cbUnknown;
            }
        }
    }
    /// <summary>
    /// Describes a play by ranks only: straightLength consecutive ranks counting down from
    /// mainUCard, each repeated repeatCount times, plus the attached ranks in ofUCards.
    /// </summary>
    public class TUCardsInfo
    {
        public TPDKUCardNo[] ofUCards;
        public TCardCombination type;
        public TPDKUCardNo mainUCard;
        /// <summary>
        /// Number of consecutive ranks in the main run; it is 1 for a lone pair, triple or bomb.
        /// </summary>
        public byte straightLength;
        public byte repeatCount;
        public byte biggerCount;
        /// <summary>
        /// Shows the type, the top rank and the expanded rank list from getUCards, with AiUnits
        /// turning ranks into text.
        /// </summary>
        public override string ToString() => string.Format("TUCardsInfo:{{type:{0},mainUCard:{1},ucards:[{2}]}}", (object)this.type, (object)AiUnits.ucardNoToChar(this.mainUCard), (object)AiUnits.ucardNosToString(this.getUCards()));
        public TUCardsInfo()
        {
        }
        public TUCardsInfo(TUCardsInfo info)
        {
            if (this == info)
                return;
            // Cloning gives the copy its own array, so editing one object's attached ranks leaves
            // the other unchanged; a null array stays null.
            if (info.ofUCards != null)
                this.ofUCards = (TPDKUCardNo[])info.ofUCards.Clone();
            this.type = info.type;
            this.mainUCard = info.mainUCard;
            this.straightLength = info.straightLength;
            this.repeatCount = info.repeatCount;
            this.biggerCount = info.biggerCount;
        }
        /// <summary>
        /// Expands the shape into a flat list of allCardsCount ranks: the run first, top rank
        /// first, then the attached ranks in stored order. For example, mainUCard m, straightLength
        /// 3, repeatCount 2 and one attached rank s give [m, m, m-1, m-1, m-2, m-2, s].
        /// </summary>
        public TPDKUCardNo[] getUCards()
        {
            TPDKUCardNo[] result = new TPDKUCardNo[allCardsCount];
            for (int step = 0; step < straightLength; ++step)
            {
                // Steps downward from mainUCard, so mainUCard must be the highest rank of the run.
                TPDKUCardNo ucard = (TPDKUCardNo)((int)mainUCard - step);
                for (int copy = 0; copy < (int)this.repeatCount; ++copy)
                    result[step * this.repeatCount + copy] = ucard;
            }
            for (int sub = 0; sub < this.subCardsCount; ++sub)
                result[this.repeatCount * straightLength + sub] = ofUCards[sub];
            return result;
        }
        /// <summary>
        /// Compares enum values, so the result is the highest rank among the run top and all
        /// attached ranks; with no attached ranks it is mainUCard.
        /// </summary>
        public TPDKUCardNo getMaxUCardNoInAllCards()
        {
            TPDKUCardNo maxUCard = mainUCard;
            if (ofUCards != null)
            {
                foreach (TPDKUCardNo ucard in ofUCards)
                {
                    if (ucard > maxUCard)
                        maxUCard = ucard;
                }
            }
            return maxUCard;
        }
        /// <summary>
        /// Two plays count as equal when type, top rank, run length and repeat count match,
        /// whatever is attached; both arguments must be non-null.
        /// </summary>
        public static bool isEqualIgnoreSubs(TUCardsInfo info1, TUCardsInfo info2) => info1.type == info2.type && info1.mainUCard == info2.mainUCard && (int)info1.straightLength == (int)info2.straightLength && (int)info1.repeatCount == (int)info2.repeatCount;


        /// <summary>
        /// Works out repeatCount and straightLength from the type and card count, then treats the
        /// leftover cards as attached ranks. Types not listed keep repeatCount 1 and straightLength
        /// 1, so every card but one counts as attached.
        /// </summary>
        public static TUCardsInfo getUCardsInfoFromCardsInfo(TCardsInfo info)
        {
            TUCardsInfo result = new TUCardsInfo();
            result.type = info.type;
            result.mainUCard = info.mainUCard;
            result.ofUCards = null;
            result.straightLength = (byte)1;
            result.repeatCount = (byte)1;
            if (info.type == TCardCombination.cbPair || info.type == TCardCombination.cbChopsticks)
            {
                result.repeatCount = (byte)2;
                // Pairs and runs of pairs: six cards give a run of three ranks with nothing
                // attached.
                result.straightLength = (byte)(info.cards.Length / (int)result.repeatCount);
            }
            else if (info.type == TCardCombination.cbTriple || info.type == TCardCombination.cbTriples || (info.type == TCardCombination.cbTripleOfSingle || info.type == TCardCombination.cbTripleOfPair) || (info.type == TCardCombination.cbTriplesOfSingle || info.type == TCardCombination.cbTriplesOfPair))
            {
                result.repeatCount = (byte)3;
                // Each run rank costs four cards in a triple-with-single and five in a
                // triple-with-pair. So eight cards of cbTriplesOfSingle give straightLength 2 with
                // 2 attached cards, and ten cards of cbTriplesOfPair give straightLength 2 with 4
                // attached cards.
                if (info.type == TCardCombination.cbTripleOfSingle || info.type == TCardCombination.cbTriplesOfSingle)
                    result.straightLength = (byte)(info.cards.Length / 4);
                else if (info.type == TCardCombination.cbTripleOfPair || info.type == TCardCombination.cbTriplesOfPair)
                    result.straightLength = (byte)(info.cards.Length / 5);
                else
                    result.straightLength = (byte)(info.cards.Length / 3);
            }
            else if (info.type == TCardCombination.cbBomb || info.type == TCardCombination.cbFourOfTowSingle || info.type == TCardCombination.cbFourOfTowPair)
            {
                // Always one rank of four; with two singles attached, six cards leave 2 attached
                // ranks.
                result.repeatCount = (byte)4;
                result.straightLength = (byte)1;
            }
            else if (info.type == TCardCombination.cbSingle || info.type == TCardCombination.cbRocket || info.type == TCardCombination.cbStraight)
            {
                result.repeatCount = (byte)1;
                // One card per rank, so the run length equals the card count: a five-card straight
                // has straightLength 5 and a rocket has 2.
                result.straightLength = (byte)(info.cards.Length / (int)result.repeatCount);
            }
            // Anything not in the run is attached. When nothing is left, ofUCards stays null,
            // which subCardsCount reads as 0.
            int subCount = info.cards.Length - result.repeatCount * (int)result.straightLength;
            if (subCount > 0)
                result.ofUCards = new TPDKUCardNo[subCount];
            if (result.ofUCards != null)
            {
                // counts is indexed by rank value. Each run rank first gives up repeatCount
                // copies, clamped at zero if it has fewer. What remains, scanned from the lowest
                // rank up, fills ofUCards. For example, a cbTripleOfPair of three 7s and two 4s,
                // with mainUCard at the 7, leaves counts[7] at 0 and counts[4] at 2, so ofUCards
                // becomes [4, 4].
                byte[] counts = AiCommon.counTPDKUCardNos(info.cards);
                for (int step = 0; step < (int)result.straightLength; ++step)
                {
                    int ucardIndex = (int)result.mainUCard - step;
                    if (counts[ucardIndex] >= (int)result.repeatCount)
                        counts[ucardIndex] -= result.repeatCount;
                    else
                        counts[ucardIndex] = (byte)0;
                }
                int subIndex = 0;
                for (int ucard = 0; ucard < counts.Length; ++ucard)
                {
                    if (counts[ucard] > (byte)0)
                    {
                        for (int n = 0; n < (int)counts[ucard]; ++n)
                        {
                            // Extra leftover cards beyond the free slots are dropped, so ofUCards
                            // never holds more than subCount entries.
                            if (subIndex < result.ofUCards.Length)
                            {
                                result.ofUCards[subIndex] = (TPDKUCardNo)ucard;
                                ++subIndex;
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// When the type and run shape match, only the top rank decides and attached cards are
        /// ignored. Otherwise only a rocket or bomb can win: it beats any other type, and against
        /// another rocket or bomb the higher mainUCard wins.
        /// </summary>
        public bool isBiggerThanSpecialInfoIgnoreSubs(TUCardsInfo info)
        {
            // Ties on mainUCard return false, so an equal play never counts as bigger.
            if (info.type == type && (int)info.straightLength == (int)straightLength && (int)info.repeatCount == (int)repeatCount)
                return mainUCard > info.mainUCard;
            return (type == TCardCombination.cbRocket || type == TCardCombination.cbBomb) && (info.type != TCardCombination.cbRocket && info.type != TCardCombination.cbBomb || mainUCard > info.mainUCard);
        }

        public int subCardsCount
        {
            get
            {
                int count = 0;
                if (ofUCards != null)
                    count = ofUCards.Length;
                return count;
            }
        }
        /// <summary>
        /// Total cards in the play; for example, one triple with a pair attached gives 3*1+2 = 5.
        /// </summary>
        public int allCardsCount => (int)repeatCount * (int)straightLength + subCardsCount;
    }
    /// <summary>
    /// Enumerates every way to choose n positions out of m, handing out one combination per call to
    /// next, with the chosen positions in ascending order. It needs 0 ≤ n ≤ m; a larger n makes
    /// reset write past the end of m_coding and throw.
    /// </summary>
    internal class Combination
    {
        /// <summary>
        /// Mask of length m in which 1 marks a chosen position.
        /// </summary>
        private byte[] m_coding;
        /// <summary>
        /// Output buffer of length n. next returns this same array every time, so a caller must
        /// copy it before the following call if it keeps it.
        /// </summary>
        private int[] m_index;
        /// <summary>
        /// Set once the last combination has been handed out; after that, next returns false.
        /// </summary>
        private bool m_isEnd;
        public Combination(int m, int n)
        {
            m_coding = new byte[m];
            m_index = new int[n];
            reset();
        }
        /// <summary>
        /// Returns the current combination first and only then advances the mask, so the final
        /// combination still returns true and only the call after it returns false. For m=4 and n=2
        /// the masks run 1100, 1010, 0110, 1001, 0101, 0011 and give {0,1}, {0,2}, {1,2}, {0,3},
        /// {1,3}, {2,3}: six calls that return true.
        /// </summary>
        public bool next(out int[] index)
        {
            index = m_index;
            // After the end, index still points to the buffer holding the last combination.
            if (m_isEnd)
                return false;
            int selected = 0;
            for (int i = 0; i < m_coding.Length; ++i)
            {
                if (m_coding[i] != (byte)0)
                {
                    m_index[selected] = i;
                    ++selected;
                }
            }
            // Finds the leftmost 1 followed by a 0 and counts the ones before it. If there is no
            // such pair, all ones are packed at the right end, which is the last combination.
            int pivot = -1;
            int onesBefore = 0;
            for (int i = 0; i < m_coding.Length - 1; ++i)
            {
                if (m_coding[i] != (byte)0 && m_coding[i + 1] == (byte)0)
                {
                    pivot = i;
                    break;
                }
                if (m_coding[i] != (byte)0)
                    ++onesBefore;
            }
            // With n = 0 or n = m no pivot ever exists, so exactly one combination is returned.
            m_isEnd = pivot < 0;
            if (!m_isEnd)
            {
                // Moves that 1 one place right and packs the earlier ones back to the left start;
                // for example, 0110 has its pivot at 2 with one 1 before it and becomes 1001.
                m_coding[pivot] = (byte)0;
                m_coding[pivot + 1] = (byte)1;
                for (int i = 0; i < onesBefore; ++i)
                    m_coding[i] = (byte)1;
                for (int i = onesBefore; i < pivot; ++i)
                    m_coding[i] = (byte)0;
            }
            return true;
        }
        /// <summary>
        /// Starts with the first n positions chosen. It is private and only called by the
        /// constructor, so an instance cannot be restarted.
        /// </summary>
        private void reset()
        {
            m_isEnd = false;
            for (int i = 0; i < m_index.Length; ++i)
                m_coding[i] = (byte)1;
            for (int i = m_index.Length; i < m_coding.Length; ++i)
                m_coding[i] = (byte)0;
        }
    }
}
