/*
 * Card-rule helpers for a card-game AI. Tables turn card numbers into ranks and characters. Hands
 * become per-rank byte histograms indexed by the TSDHUCardNo value, and a histogram plus a card
 * count is classified into a TCardCombination with a main rank. isCanFollow lets bombs and rockets
 * beat other types; any other follow needs the same size and a higher main rank. The getAll
 * methods list every candidate play as TUCardsInfo records, while the getIsHave methods run the
 * same finders with a null list so the first hit ends the search. findStraightOfType changes the
 * shared histogram while it searches and puts every change back before it returns.
 */
using System;
using System.Collections.Generic;

namespace ChinesePokerAI.SDH {
    class AiCommon
    {
        /// <summary>
        /// Indexed by the TCardNo integer value. Index 0 gives ucError, indices 1–13, 14–26, 27–39
        /// and 40–52 each run A through K, 53 gives ucY and 54 gives ucZ. Every lookup below
        /// indexes this table directly, so a card value outside 0–54 throws.
        /// </summary>
        public static readonly TSDHUCardNo[] cardNoToUCardNo = {
            TSDHUCardNo.ucError,
            TSDHUCardNo.ucA,
            TSDHUCardNo.uc2,
            TSDHUCardNo.uc3,
            TSDHUCardNo.uc4,
            TSDHUCardNo.uc5,
            TSDHUCardNo.uc6,
            TSDHUCardNo.uc7,
            TSDHUCardNo.uc8,
            TSDHUCardNo.uc9,
            TSDHUCardNo.ucT,
            TSDHUCardNo.ucJ,
            TSDHUCardNo.ucQ,
            TSDHUCardNo.ucK,
            TSDHUCardNo.ucA,
            TSDHUCardNo.uc2,
            TSDHUCardNo.uc3,
            TSDHUCardNo.uc4,
            TSDHUCardNo.uc5,
            TSDHUCardNo.uc6,
            TSDHUCardNo.uc7,
            TSDHUCardNo.uc8,
            TSDHUCardNo.uc9,
            TSDHUCardNo.ucT,
            TSDHUCardNo.ucJ,
            TSDHUCardNo.ucQ,
            TSDHUCardNo.ucK,
            TSDHUCardNo.ucA,
            TSDHUCardNo.uc2,
            TSDHUCardNo.uc3,
            TSDHUCardNo.uc4,
            TSDHUCardNo.uc5,
            TSDHUCardNo.uc6,
            TSDHUCardNo.uc7,
            TSDHUCardNo.uc8,
            TSDHUCardNo.uc9,
            TSDHUCardNo.ucT,
            TSDHUCardNo.ucJ,
            TSDHUCardNo.ucQ,
            TSDHUCardNo.ucK,
            TSDHUCardNo.ucA,
            TSDHUCardNo.uc2,
            TSDHUCardNo.uc3,
            TSDHUCardNo.uc4,
            TSDHUCardNo.uc5,
            TSDHUCardNo.uc6,
            TSDHUCardNo.uc7,
            TSDHUCardNo.uc8,
            TSDHUCardNo.uc9,
            TSDHUCardNo.ucT,
            TSDHUCardNo.ucJ,
            TSDHUCardNo.ucQ,
            TSDHUCardNo.ucK,
            TSDHUCardNo.ucY,
            TSDHUCardNo.ucZ
        };
        /// <summary>
        /// Indexed by the TSDHUCardNo integer value, so its order must follow the enum.
        /// charToUCardNo maps each of these 20 characters back to the value it stands for, which
        /// lets toString and toUCardNos(string) round-trip.
        /// </summary>
        public static readonly char[] ucardNoToChar = {'*', '3', '4', '5', '6', '7', '8', '9', 'T', 'J', 'Q', 'K', 'A', '2', 'Y', 'Z', 'B', 'C', 'D', 'E' };

        /// <summary>
        /// Builds "[a,b,c]" by repeated concatenation, putting a comma between items but not after
        /// the last one; an empty list gives "[]".
        /// </summary>
        public static String arrayToString<T>(IList<T> array)
        {
            String r = "[";
            int count = array.Count;
            for (int i = 0; i < count; i++)
            {
                r += array[i];
                if( i + 1 < count)
                {
                    r += ",";
                }
            }
            r += "]";
            return r;
        }



        /// <summary>
        /// Mirrors ucardNoToChar. Any character not listed, including lower-case letters, falls to
        /// the default and yields ucError, the same value '*' gives.
        /// </summary>
        public static TSDHUCardNo charToUCardNo(char ucardChar)
        {
            switch (ucardChar)
            {
                case '*':
                    return TSDHUCardNo.ucError;
                case '3':
                    return TSDHUCardNo.uc3;
                case '4':
                    return TSDHUCardNo.uc4;
                case '5':
                    return TSDHUCardNo.uc5;
                case '6':
                    return TSDHUCardNo.uc6;
                case '7':
                    return TSDHUCardNo.uc7;
                case '8':
                    return TSDHUCardNo.uc8;
                case '9':
                    return TSDHUCardNo.uc9;
                case 'T':
                    return TSDHUCardNo.ucT;
                case 'J':
                    return TSDHUCardNo.ucJ;
                case 'Q':
                    return TSDHUCardNo.ucQ;
                case 'K':
                    return TSDHUCardNo.ucK;
                case 'A':
                    return TSDHUCardNo.ucA;
                case '2':
                    return TSDHUCardNo.uc2;
                case 'Y':
                    return TSDHUCardNo.ucY;
                case 'Z':
                    return TSDHUCardNo.ucZ;
                case 'B':
                    return TSDHUCardNo.ucSingle;
                case 'C':
                    return TSDHUCardNo.ucButt;
                case 'D':
                    return TSDHUCardNo.ucButt3;
                case 'E':
                    return TSDHUCardNo.ucButt4;
                default:
                    return TSDHUCardNo.ucError;
            }

        }

        /// <summary>
        /// Forward Fisher–Yates pass over the list in place. Lists of zero or one item are left
        /// unchanged because the loop body never runs.
        /// </summary>
        public static void shuffleOnce<T>(IList<T> array, Random rnd)
        {
            int count = array.Count;
            for (int i = 0; i < count - 1; i++)
            {
                // Random.Next excludes its upper bound, so a lies in [i, count) and position i may
                // keep its own item. For count 3, i=0 draws from 0–2 and i=1 from 1–2.
                int a = rnd.Next(i, count);
                T tempGO = array[i];
                array[i] = array[a];
                array[a] = tempGO;
            }
        }

        /// <summary>
        /// Sorts cards from high rank to low. The key is rank*64 + card number, and the result is
        /// y's key minus x's key. If x has the larger rank value the result is negative and x comes
        /// first. Because every card number is at most 54, which is below 64, the card number only
        /// orders cards of equal rank.
        /// </summary>
        public class TCardNoComparer : IComparer<TCardNo>
        {
            public virtual int Compare(TCardNo x, TCardNo y)
            {
                var vx = cardNoToUCardNo[(int)x];
                var vy = cardNoToUCardNo[(int)y];
                var vc = 64;
                return ((int)vy * vc + (int)y) - ((int)vx * vc + (int)x);
            }
        }

        /// <summary>
        /// Sorts the caller's list in place, highest rank first, by the comparer above.
        /// </summary>
        public static void sortCards(List<TCardNo> cards)
        {
            cards.Sort(new TCardNoComparer());
        }

        public static int indexOf(TCardNo[] cards, TCardNo card)
        {
            return Array.IndexOf<TCardNo>(cards, card);
        }

        /// <summary>
        /// Returns the position of the first card whose rank equals card, or -1 when none does.
        /// </summary>
        public static int indexOf(TCardNo[] cards, TSDHUCardNo card)
        {
            int count = cards.Length;
            for (int i = 0; i < count; i++)
            {
                if (cardNoToUCardNo[(int)cards[i]] == card)
                {
                    return i;
                }
            }
            return -1;
        }

        public static int indexOf(TSDHUCardNo[] cards, TSDHUCardNo card)
        {
            return Array.IndexOf<TSDHUCardNo>(cards, card);
        }

        /// <summary>
        /// Writes one rank per card into the caller's array, which must be at least as long as
        /// cradNos or the write throws.
        /// </summary>
        public static void toUCardNos(TCardNo[] cradNos, TSDHUCardNo[] ucardNos)
        {
            int count = cradNos.Length;
            for (int i = 0; i < count; i++)
            {
                ucardNos[i] = cardNoToUCardNo[(int)cradNos[i]];
            }
        }

        public static TSDHUCardNo[] toUCardNos(TCardNo[] cradNos)
        {
            var ucardNos = new TSDHUCardNo[cradNos.Length];
            toUCardNos(cradNos, ucardNos);
            return ucardNos;
        }

        /// <summary>
        /// Works on a clone of the hand, so the caller's fromHandCards keeps every card while
        /// picked cards are blanked in the copy.
        /// </summary>
        public static TCardNo[] toCardNos(TSDHUCardNo[] ucards, TCardNo[] fromHandCards)
        {
            return toCardNosWithTempCards(ucards, fromHandCards.Clone() as TCardNo[]);
        }

        /// <summary>
        /// Picks one physical card for each wanted rank, in order. Each picked slot is overwritten
        /// so the next request for the same rank moves on to another card. For wanted ranks [5,5]
        /// and a hand with two fives, the first five is taken, then the second. tempFromHandCards
        /// is changed in place.
        /// </summary>
        public static TCardNo[] toCardNosWithTempCards(TSDHUCardNo[] ucards, TCardNo[] tempFromHandCards)
        {
            TCardNo[] results = new TCardNo[ucards.Length];
            for (int i = 0; i < results.Length; i++)
            {
                var index = indexOf(tempFromHandCards, ucards[i]);
                if (index >= 0)
                {
                    results[i] = tempFromHandCards[index];
                    tempFromHandCards[index] = TCardNo.crBack;
                }
                else
                {
                    // On the first rank the hand cannot supply, that entry of the caller's ucards
                    // is overwritten with ucError and the method returns null instead of a partial
                    // result.
                    ucards[i] = TSDHUCardNo.ucError;
                    return null;
                }
            }
            return results;
        }


        /// <summary>
        /// Adds one to the bucket of each rank. With isInitCounts false the counts are added to
        /// whatever the array already holds, so several hands can be summed. For ranks 3,3,5 the
        /// uc3 bucket gains 2 and the uc5 bucket gains 1. The array must be longer than the largest
        /// rank value used.
        /// </summary>
        public static void counTSDHUCardNos(TSDHUCardNo[] ucZadNos, byte[] ucardNoCounts, bool isInitCounts)
        {
            if (isInitCounts)
            {
                int ucardNoLen = ucardNoCounts.Length;
                for (int k = 0; k < ucardNoLen; k++)
                {
                    ucardNoCounts[k] = 0;
                }
            }
            var count = ucZadNos.Length;
            for (int i = 0; i < count; i++)
            {
                ucardNoCounts[(int)ucZadNos[i]]++;
            }
        }

        /// <summary>
        /// Same counting as the overload above, but each card number is first turned into its rank
        /// through cardNoToUCardNo.
        /// </summary>
        public static void counTSDHUCardNos(IList<TCardNo> cradNos, byte[] ucardNoCounts, bool isInitCounts)
        {
            if (isInitCounts)
            {
                int ucardNoLen = ucardNoCounts.Length;
                for (int k = 0; k < ucardNoLen; k++)
                {
                    ucardNoCounts[k] = 0;
                }
            }
            var count = cradNos.Count;
            for (int i = 0; i < count; i++)
            {
                ucardNoCounts[(int)cardNoToUCardNo[(int)cradNos[i]]]++;
            }
        }

        /// <summary>
        /// Allocates the 20-bucket histogram that every classifier and finder below indexes by rank
        /// value. The array starts zeroed, so no clearing is asked for.
        /// </summary>
        public static byte[] counTSDHUCardNos(TSDHUCardNo[] ucZadNos)
        {
            var counts = new byte[20];
            counTSDHUCardNos(ucZadNos, counts, false);
            return counts;
        }

        public static byte[] counTSDHUCardNos(TCardNo[] cradNos)
        {
            return counTSDHUCardNos(toUCardNos(cradNos));
        }

        /// <summary>
        /// Maps each rank to one character, so a hand prints as a string such as "33A2".
        /// </summary>
        public static string toString(TSDHUCardNo[] ucardNos)
        {
            int count = ucardNos.Length;
            char[] cchars = new char[count];
            for (int i = 0; i < count; i++)
            {
                cchars[i] = (char)ucardNoToChar[(int)ucardNos[i]];
            }
            return new string(cchars);
        }

        public static string toString(TCardNo[] cardNos)
        {
            return toString(toUCardNos(cardNos));
        }

        /// <summary>
        /// Parses a string in the same character set; unknown characters become ucError.
        /// </summary>
        public static TSDHUCardNo[] toUCardNos(String ucardChars)
        {
            var v = new TSDHUCardNo[ucardChars.Length];
            for (int i = 0; i < ucardChars.Length; i++)
            {
                v[i] = charToUCardNo(ucardChars[i]);
            }
            return v;
        }

        /// <summary>
        /// Removes the given cards from the hand in place. A card that is not found is skipped. A
        /// card listed twice removes two equal entries only if the hand holds two.
        /// </summary>
        public static Boolean delHandCards(List<TCardNo> handCards, TCardNo[] delCards)
        {
            int cellCount = delCards.Length;
            for (int i = 0; i < cellCount; i++)
            {
                // List.IndexOf finds the first equal entry; that entry is then overwritten, so a
                // repeated delCard looks past it.
                int idx = handCards.IndexOf(delCards[i]);
                if (idx >= 0)
                {
                    handCards[idx] = TCardNo.crBack;
                }
            }
            int oldCount = handCards.Count;
            int w = 0;
            // Keeps only entries whose value is nonzero, packing them to the front in their
            // original order, then trims the tail.
            for (int i = 0; i < oldCount; i++)
            {
                if (handCards[i] != 0)
                {
                    handCards[w] = handCards[i];
                    w++;
                }
            }
            int newCount = w;
            handCards.RemoveRange(newCount, oldCount - newCount);
            // True only when exactly delCards.Length entries went away. For hand [a,b,c,d] and
            // delCards [b,x] with x absent, b is still removed, 3 cards remain, and 3 != 4-2 gives
            // false.
            return newCount == oldCount - cellCount;
        }

        /// <summary>
        /// Classifies a whole play by its rank histogram and card count only; suits play no part.
        /// </summary>
        public static void getCardsInfo(TCardNo[] cards, out TCardCombination type, out TSDHUCardNo mainUCard)
        {
            var count = cards.Length;
            getCardsInfo(counTSDHUCardNos(toUCardNos(cards)), count, out type, out mainUCard);
        }

        /// <summary>
        /// Decides whether a play beats the last one. A bomb or rocket beats any other type
        /// whatever its size. Against another bomb or rocket it needs a higher main rank. Any other
        /// play must have the same card count, and then the same type with a higher main rank.
        /// </summary>
        public static Boolean isCanFollow(TCardCombination lastPlayCardsType, TSDHUCardNo lastPlayCardsMainUCard, int lastPlayCardsCount, TCardCombination followType, TSDHUCardNo mainUCard, int cardsCount, byte[] try_counts, out TCardCombination out_try_type, out TSDHUCardNo out_try_mainUCard)
        {
            out_try_type = followType;
            out_try_mainUCard = mainUCard;
            // A rocket's main rank is always ucZ, so it beats a bomb whenever ucZ ranks above that
            // bomb's main rank.
            if (followType == TCardCombination.cbBomb || followType == TCardCombination.cbRocket)
            {
                return (lastPlayCardsType != TCardCombination.cbBomb && lastPlayCardsType != TCardCombination.cbRocket) || mainUCard > lastPlayCardsMainUCard;
            }
            else if (lastPlayCardsCount != cardsCount)
            {
                // Among ordinary types, a size mismatch loses at once, before any type check.
                return false;
            }
            else if (followType == lastPlayCardsType)
            {
                return mainUCard > lastPlayCardsMainUCard;
            }
            else
            {
                // When the play was classified as another type, the same histogram is tested again
                // against the last type. 33334444 matches both cbFourOfTowPair and
                // cbTriplesOfSingle, so the first-found type can differ from the one that was led.
                // The out values then report the type and main rank the comparison used.
                if (try_counts != null)
                {
                    if (matchCardsInfo(lastPlayCardsType, try_counts, cardsCount, out out_try_mainUCard))
                    {
                        out_try_type = lastPlayCardsType;
                        return out_try_mainUCard > lastPlayCardsMainUCard;
                    }
                    else
                    {
                        out_try_type = followType;
                        out_try_mainUCard = mainUCard;
                        return false;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Passes no histogram, so a play whose classified type differs from the last type always
        /// fails. The out arguments only overwrite this method's own parameters.
        /// </summary>
        public static Boolean isCanFollow(TCardCombination lastPlayCardsType, TSDHUCardNo lastPlayCardsMainUCard, int lastPlayCardsCount, TCardCombination followType, TSDHUCardNo mainUCard, int cardsCount)
        {
            return isCanFollow(lastPlayCardsType, lastPlayCardsMainUCard, lastPlayCardsCount, followType, mainUCard, cardsCount, null, out followType, out mainUCard);
        }

        /// <summary>
        /// Classifies the cards, then compares them with the histogram supplied, so the retry
        /// against the last type can run. type and mainUCard end up holding the type and main rank
        /// the comparison used.
        /// </summary>
        public static Boolean isCanFollow(TCardCombination lastPlayCardsType, TSDHUCardNo lastPlayCardsMainUCard, int lastPlayCardsCount, TCardNo[] cards, out TCardCombination type, out TSDHUCardNo mainUCard)
        {
            var count = cards.Length;
            var counts = counTSDHUCardNos(toUCardNos(cards));
            getCardsInfo(counts, count, out type, out mainUCard);
            return isCanFollow(lastPlayCardsType, lastPlayCardsMainUCard, lastPlayCardsCount, type, mainUCard, count, counts, out type, out mainUCard);
        }

        /// <summary>
        /// Tries the 14 single-bit type values 1&lt;&lt;0 through 1&lt;&lt;13 in bit order and
        /// keeps the first that matches. A hand fitting several shapes is therefore reported as the
        /// type with the lowest bit. If none matches, the result is cbUnknown with ucError.
        /// </summary>
        private static void getCardsInfo(byte[] counts, int count, out TCardCombination type, out TSDHUCardNo mainUCard)
        {
            for (int i = 0; i < 2 * 7; i++)
            {
                var ntype = (TCardCombination)(1 << i);
                if (matchCardsInfo(ntype, counts, count, out mainUCard))
                {
                    type = ntype;
                    return;
                }
            }
            type = TCardCombination.cbUnknown;
            mainUCard = TSDHUCardNo.ucError;
        }

        /// <summary>
        /// Each case checks the exact card count, then the shape. For a one-rank shape, the main
        /// rank is the highest rank that has enough copies. Counts: 1, 2, 3 and 4 cards for the
        /// single to bomb shapes. Straights need at least 5 cards, pair runs an even count of at
        /// least 4, and triple runs a multiple of 3 from 6.
        /// </summary>
        private static Boolean matchCardsInfo(TCardCombination testType, byte[] counts, int count, out TSDHUCardNo mainUCard)
        {
            mainUCard = TSDHUCardNo.ucError;
            switch (testType)
            {
                case TCardCombination.cbSingle:
                    return count == 1 && isHaveStraight(counts, 1, 1, out mainUCard);
                case TCardCombination.cbPair:
                    return count == 2 && isHaveStraight(counts, 2, 1, out mainUCard);
                case TCardCombination.cbTriple:
                    return count == 3 && isHaveStraight(counts, 3, 1, out mainUCard);
                case TCardCombination.cbBomb:
                    return count == 4 && isHaveStraight(counts, 4, 1, out mainUCard);
                case TCardCombination.cbRocket:
                    // A rocket is exactly one ucY and one ucZ; its main rank is set to ucZ even
                    // when the match fails.
                    mainUCard = TSDHUCardNo.ucZ;
                    return count == 2 && counts[(int)TSDHUCardNo.ucY] == 1 && counts[(int)TSDHUCardNo.ucZ] == 1;
                case TCardCombination.cbStraight://顺子 
                    return count >= 5 && isHaveStraight(counts, 1, count, out mainUCard);
                case TCardCombination.cbChopsticks://筷子（连对）
                    // For 8 cards, for example, count/2 = 4 gives a run of four ranks, each with
                    // at least two copies.
                    return count >= 4 && count % 2 == 0 && isHaveStraight(counts, 2, count / 2, out mainUCard);
                case TCardCombination.cbTriples://三顺
                    return count >= 6 && count % 3 == 0 && isHaveStraight(counts, 3, count / 3, out mainUCard);
                case TCardCombination.cbTripleOfSingle://三带一
                    return count == 4 && isHaveStraight(counts, 3, 1, out mainUCard);
                case TCardCombination.cbTripleOfPair://三带二
                    // One triple and one pair; the wider check removes the triple before it looks
                    // for the pair, so the same copies are not counted twice.
                    return count == 5 && isHaveStraightOf(counts, 3, 1, 2, 1, out mainUCard);
                case TCardCombination.cbFourOfTowSingle://四带二单
                    return count == 6 && isHaveStraight(counts, 4, 1, out mainUCard);
                case TCardCombination.cbFourOfTowPair://四带两对
                    return count == 8 && isHaveStraightOf(counts, 4, 1, 2, 2, out mainUCard);
                case TCardCombination.cbTriplesOfSingle://飞机带单
                    // Each plane unit is a triple plus one kicker, 4 cards, so 8 cards means a
                    // two-rank run of triples.
                    return count >= 8 && count % 4 == 0 && isHaveStraight(counts, 3, count / 4, out mainUCard);
                case TCardCombination.cbTriplesOfPair://飞机带对
                    // Each unit is a triple plus a pair, 5 cards, so 10 cards means two triples in
                    // a row and two pairs.
                    return count >= 10 && count % 5 == 0 && isHaveStraightOf(counts, 3, count / 5, 2, 1, out mainUCard);
                default:
                    return false;
            }

        }

        /// <summary>
        /// Works on a clone, so the caller's histogram is unchanged. First it removes the run of
        /// main groups, then ofCount groups of kickers per run rank, each from the highest rank
        /// that still has enough copies. On success the main rank is the top of the run.
        /// </summary>
        private static Boolean isHaveStraightOf(byte[] counts, int minRepeatCount, int minStraightLength, int ofMinRepeatCount, int ofCount, out TSDHUCardNo mainUCard)
        {
            // Converts kickers per run rank into total kicker groups: a plane of length 2 with one
            // pair each needs 2 pairs.
            ofCount *= minStraightLength;
            mainUCard = TSDHUCardNo.ucError;
            byte[] try_counts = counts.Clone() as byte[];
            // For triples with pairs, each four-of-a-kind is first taken as two pairs. Otherwise
            // the triple-run search could absorb it. With 333 444 5555, the run search would take
            // 4 and 5 as the triples, leaving 333 and one 5, and the pairs would not be found.
            // Taking 5555 first leaves the run 3–4 with main rank 4.
            if (minRepeatCount == 3 && ofMinRepeatCount == 2)
            {
                TSDHUCardNo try_mainUCard;
                while (ofCount >= 2 && isHaveStraight(try_counts, 4, 1, out try_mainUCard))
                {
                    try_counts[(int)try_mainUCard] = 0;
                    ofCount -= 2;
                }
            }

            TSDHUCardNo straightMainUCard;
            // With deletion on, the matched groups are subtracted from try_counts, so the kicker
            // search below sees only what is left.
            if (!isHaveStraight(try_counts, minRepeatCount, minStraightLength, true, out straightMainUCard))
            {
                return false;
            }
            for (int j = 0; j < ofCount; j++)
            {
                TSDHUCardNo try_mainUCard;
                if (!isHaveStraight(try_counts, ofMinRepeatCount, 1, true, out try_mainUCard))
                {
                    return false;
                }
            }
            mainUCard = straightMainUCard;
            return true;
        }

        private static Boolean isHaveStraight(byte[] counts, int minRepeatCount, int minStraightLength, out TSDHUCardNo mainUCard)
        {
            return isHaveStraight(counts, minRepeatCount, minStraightLength, false, out mainUCard);
        }

        /// <summary>
        /// With minStraightLength 1 this finds the highest rank holding at least minRepeatCount
        /// copies, and may take those copies out of counts. Longer runs only use ranks uc3 through
        /// ucA. The lowest qualifying run wins, its main rank is the top of the run, and deletion
        /// removes the top minStraightLength ranks.
        /// </summary>
        private static Boolean isHaveStraight(byte[] counts, int minRepeatCount, int minStraightLength, Boolean isDelMatched, out TSDHUCardNo mainUCard)
        {
            if (minStraightLength == 1)
            {
                // Scans from the top bucket down, including 2 and the jokers, so the main rank is
                // the highest one that qualifies.
                for (int i = counts.Length - 1; i >= 0; i--)
                {
                    if (counts[i] >= minRepeatCount)
                    {
                        if (isDelMatched)
                        {
                            counts[i] -= (byte)minRepeatCount;
                        }
                        mainUCard = (TSDHUCardNo)i;
                        return true;
                    }
                }
                mainUCard = TSDHUCardNo.ucError;
                return false;
            }
            for (int i = (int)TSDHUCardNo.uc3; i <= (int)TSDHUCardNo.ucA; i++)
            {
                if (counts[i] < minRepeatCount)
                {
                    continue;
                }
                int beginIndex = i;
                // Moves i to one past the end of the run. After a run that is too short, the outer
                // i++ also skips the rank that broke it, which had too few copies anyway.
                for (i++; i <= (int)TSDHUCardNo.ucA && counts[i] >= minRepeatCount; i++)
                {
                }
                if (i - beginIndex >= minStraightLength)
                {
                    // The main rank is the top of the whole run, not of its lowest
                    // minStraightLength ranks. For 3–4–5–6 and a length of 3, the main rank is 6.
                    mainUCard = (TSDHUCardNo)(i - 1);
                    if (isDelMatched)
                    {
                        for (int j = 0; j < minStraightLength; j++)
                        {
                            // i is one past the run, so this subtracts from the top
                            // minStraightLength ranks, the ones the main rank came from.
                            counts[j + i - minStraightLength] -= (byte)minRepeatCount;
                        }
                    }
                    return true;
                }
            }
            mainUCard = TSDHUCardNo.ucError;
            return false;
        }


        /// <summary>
        /// -1 has every bit set, so every combination type is allowed.
        /// </summary>
        public static List<TUCardsInfo> getAllCanPlayCards(TCardNo[] handCards)
        {
            return getAllCanPlayCards(handCards, -1);
        }

        public static List<TUCardsInfo> getAllCanFollowPlayCards(TCardCombination lastPlayCardsType, TSDHUCardNo lastPlayCardsMainUCard, int lastPlayCardsCount, TCardNo[] handCards)
        {
            return getAllCanFollowPlayCards(lastPlayCardsType, lastPlayCardsMainUCard, lastPlayCardsCount, handCards, -1);
        }

        /// <summary>
        /// Lists every lead the hand can make: for each allowed type bit, in bit order, all
        /// candidate plays are appended. Nothing beat is needed, since no previous play is passed.
        /// </summary>
        public static List<TUCardsInfo> getAllCanPlayCards(TCardNo[] handCards, int allowedCombinationSet)
        {
            var ucardNos = toUCardNos(handCards);
            var counts = counTSDHUCardNos(ucardNos);
            var count = ucardNos.Length;
            var result = new List<TUCardsInfo>();
            for (int i = 0; i < 2 * 7; i++)
            {
                var ntype = (TCardCombination)(1 << i);
                // allowedCombinationSet is a bit mask over TCardCombination values, so a type is
                // searched only when its bit is set.
                if ((ntype & (TCardCombination)allowedCombinationSet) != 0)
                {
                    getCanPlayCardsByType(ntype, counts, count, result);
                }
            }
            return result;
        }

        /// <summary>
        /// Candidates that beat the last play: higher plays of the same type and size, then bombs
        /// and the rocket where the rules allow them. After a rocket only the same-type search
        /// runs, and findRocket rejects a previous main of ucZ, so the list is empty.
        /// </summary>
        public static List<TUCardsInfo> getAllCanFollowPlayCards(TCardCombination lastPlayCardsType, TSDHUCardNo lastPlayCardsMainUCard, int lastPlayCardsCount, TCardNo[] handCards, int allowedCombinationSet)
        {
            var handUCardNos = toUCardNos(handCards);
            var counts = counTSDHUCardNos(handUCardNos);
            var count = handUCardNos.Length;
            var result = new List<TUCardsInfo>();
            if ((lastPlayCardsType & (TCardCombination)allowedCombinationSet) != 0)
            {
                // The previous main rank and card count are passed, so only higher plays of
                // exactly that size are found.
                getCanPlayCardsByType(lastPlayCardsType, lastPlayCardsMainUCard, lastPlayCardsCount, counts, count, result);
            }
            // After a bomb, higher bombs have already been listed by the same-type search above,
            // so only the rocket is added.
            if (lastPlayCardsType == TCardCombination.cbBomb)
            {
                if ((TCardCombination.cbRocket & (TCardCombination)allowedCombinationSet) != 0)
                {
                    getCanPlayCardsByType(TCardCombination.cbRocket, counts, count, result);
                }
            }
            else if (lastPlayCardsType != TCardCombination.cbBomb && lastPlayCardsType != TCardCombination.cbRocket)
            {
                // After any ordinary play, every bomb and the rocket can follow, so they are
                // searched with no previous rank.
                if ((TCardCombination.cbBomb & (TCardCombination)allowedCombinationSet) != 0)
                {
                    getCanPlayCardsByType(TCardCombination.cbBomb, counts, count, result);
                }
                if ((TCardCombination.cbRocket & (TCardCombination)allowedCombinationSet) != 0)
                {
                    getCanPlayCardsByType(TCardCombination.cbRocket, counts, count, result);
                }
            }
            return result;
        }

        //for AI
        public static Boolean getIsHaveCanFollowPlayCards(TCardCombination lastPlayCardsType, TSDHUCardNo lastPlayCardsMainUCard, int lastPlayCardsCount, TCardNo[] handCards, int allowedCombinationSet)
        {
            var handUCardNos = toUCardNos(handCards);
            var counts = counTSDHUCardNos(handUCardNos);
            var count = handUCardNos.Length;
            return getIsHaveCanFollowPlayCards(lastPlayCardsType, lastPlayCardsMainUCard, lastPlayCardsCount, counts, count, allowedCombinationSet);
        }

        /// <summary>
        /// Same decision as getAllCanFollowPlayCards, but each finder gets a null list and stops at
        /// its first hit, and this method returns as soon as one category succeeds.
        /// </summary>
        public static Boolean getIsHaveCanFollowPlayCards(TCardCombination lastPlayCardsType, TSDHUCardNo lastPlayCardsMainUCard, int lastPlayCardsCount, byte[] handCounts, int cardCount, int allowedCombinationSet)
        {
            var result = false;
            if ((lastPlayCardsType & (TCardCombination)allowedCombinationSet) != 0)
            {
                // Searches the same type first because it needs the most specific match; bombs and
                // the rocket are tried only if it finds nothing.
                result = getIsHaveCanPlayCardsByType(lastPlayCardsType, lastPlayCardsMainUCard, lastPlayCardsCount, handCounts, cardCount);
            }
            if (result)
            {
                return result;
            }
            // After a rocket neither branch runs, so the answer is only what the same-type search
            // found.
            if (lastPlayCardsType == TCardCombination.cbBomb)
            {
                if ((TCardCombination.cbRocket & (TCardCombination)allowedCombinationSet) != 0)
                {
                    result = getIsHaveCanPlayCardsByType(TCardCombination.cbRocket, handCounts, cardCount);
                }
            }
            else if (lastPlayCardsType != TCardCombination.cbBomb && lastPlayCardsType != TCardCombination.cbRocket)
            {
                if ((TCardCombination.cbBomb & (TCardCombination)allowedCombinationSet) != 0)
                {
                    result = getIsHaveCanPlayCardsByType(TCardCombination.cbBomb, handCounts, cardCount);
                }
                if (result)
                {
                    return result;
                }
                if ((TCardCombination.cbRocket & (TCardCombination)allowedCombinationSet) != 0)
                {
                    result = getIsHaveCanPlayCardsByType(TCardCombination.cbRocket, handCounts, cardCount);
                }
            }
            return result;
        }

        /// <summary>
        /// ucError with a card count of -1 means there is no previous play, so the finders apply
        /// neither a beat nor a size limit.
        /// </summary>
        private static Boolean getCanPlayCardsByType(TCardCombination type, byte[] counts, int count, List<TUCardsInfo> resultList)
        {
            return getCanPlayCardsByType(type, TSDHUCardNo.ucError, -1, counts, count, resultList);
        }

        /// <summary>
        /// A null result list tells the finders to return true at the first match without building
        /// records.
        /// </summary>
        private static Boolean getIsHaveCanPlayCardsByType(TCardCombination type, TSDHUCardNo lastMainUCard, int lastPlayCardsCount, byte[] counts, int count)
        {
            return getCanPlayCardsByType(type, lastMainUCard, lastPlayCardsCount, counts, count, null);
        }

        private static Boolean getIsHaveCanPlayCardsByType(TCardCombination type, byte[] counts, int count)
        {
            return getCanPlayCardsByType(type, TSDHUCardNo.ucError, -1, counts, count, null);
        }

        /// <summary>
        /// Maps each type to a finder with that type's group size and length limits. Straights need
        /// 5 ranks. Pair and triple runs need 2. Planes take 2 to 16 ranks of triples. Triple and
        /// four shapes use a one-rank main with 1 or 2 kicker groups per rank, as singles or pairs.
        /// </summary>
        private static Boolean getCanPlayCardsByType(TCardCombination type, TSDHUCardNo lastMainUCard, int lastPlayCardsCount, byte[] counts, int count, List<TUCardsInfo> resultList)
        {
            switch (type)
            {
                case TCardCombination.cbSingle:
                    return findCountType(1, TCardCombination.cbSingle, lastMainUCard, counts, count, resultList);
                case TCardCombination.cbPair:
                    return findCountType(2, TCardCombination.cbPair, lastMainUCard, counts, count, resultList);
                case TCardCombination.cbTriple:
                    return findCountType(3, TCardCombination.cbTriple, lastMainUCard, counts, count, resultList);
                case TCardCombination.cbBomb:
                    return findCountType(4, TCardCombination.cbBomb, lastMainUCard, counts, count, resultList);
                case TCardCombination.cbRocket:
                    return findRocket(lastMainUCard, counts, count, resultList);
                case TCardCombination.cbStraight://顺子
                    // repeatCount 1 and a minimum length of 5 match the 5-card minimum checked by
                    // matchCardsInfo.
                    return findStraightType(1, 5, TCardCombination.cbStraight, lastMainUCard, lastPlayCardsCount, counts, count, resultList);
                case TCardCombination.cbChopsticks://筷子（连对）
                    return findStraightType(2, 2, TCardCombination.cbChopsticks, lastMainUCard, lastPlayCardsCount, counts, count, resultList);
                case TCardCombination.cbTriples://三顺
                    return findStraightType(3, 2, TCardCombination.cbTriples, lastMainUCard, lastPlayCardsCount, counts, count, resultList);
                case TCardCombination.cbTripleOfSingle://三带一
                    return findStraightOfType(3, 1, 1, 1, 1, TCardCombination.cbTripleOfSingle, lastMainUCard, lastPlayCardsCount, counts, count, resultList);
                case TCardCombination.cbTriplesOfSingle://飞机带单
                    // The upper length of 16 is only a ceiling; the window loop in
                    // findStraightOfType adds nothing once the length exceeds the run actually
                    // held.
                    return findStraightOfType(3, 2, 16, 1, 1, TCardCombination.cbTriplesOfSingle, lastMainUCard, lastPlayCardsCount, counts, count, resultList);
                case TCardCombination.cbFourOfTowSingle://四带二单 
                    return findStraightOfType(4, 1, 1, 1, 2, TCardCombination.cbFourOfTowSingle, lastMainUCard, lastPlayCardsCount, counts, count, resultList);
                case TCardCombination.cbTripleOfPair://三带二对
                    return findStraightOfType(3, 1, 1, 2, 1, TCardCombination.cbTripleOfPair, lastMainUCard, lastPlayCardsCount, counts, count, resultList);
                case TCardCombination.cbTriplesOfPair://飞机带对
                    return findStraightOfType(3, 2, 16, 2, 1, TCardCombination.cbTriplesOfPair, lastMainUCard, lastPlayCardsCount, counts, count, resultList);
                case TCardCombination.cbFourOfTowPair://四带两对
                    return findStraightOfType(4, 1, 1, 2, 2, TCardCombination.cbFourOfTowPair, lastMainUCard, lastPlayCardsCount, counts, count, resultList);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Needs at least one ucY and one ucZ, and a previous main rank below ucZ. A previous
        /// rocket, whose main is ucZ, can therefore not be beaten.
        /// </summary>
        public static Boolean findRocket(TSDHUCardNo lastMainUCard, byte[] counts, int count, List<TUCardsInfo> resultList)
        {
            if (lastMainUCard < TSDHUCardNo.ucZ && counts[(int)TSDHUCardNo.ucY] >= 1 && counts[(int)TSDHUCardNo.ucZ] >= 1)
            {
                if (resultList != null)
                {
                    var info = new TUCardsInfo();
                    info.type = TCardCombination.cbRocket;
                    info.mainUCard = TSDHUCardNo.ucZ;
                    info.straightLength = 2;
                    info.repeatCount = 1;
                    resultList.Add(info);
                    return true;
                }
                else
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Lists every rank above the previous main rank that holds at least minRepeatCount copies,
        /// including 2 and the jokers. A rank with three copies therefore also yields a pair and a
        /// single candidate. The search starts from the rank just above lastMainUCard; with ucError
        /// it starts at the bucket right after ucError's.
        /// </summary>
        public static Boolean findCountType(int minRepeatCount, TCardCombination type, TSDHUCardNo lastMainUCard, byte[] counts, int count, List<TUCardsInfo> resultList)
        {
            var result = false;
            for (int i = (int)lastMainUCard + 1; i < counts.Length; i++)
            {
                if (counts[i] >= minRepeatCount)
                {
                    if (resultList != null)
                    {
                        var info = new TUCardsInfo();
                        info.type = type;
                        info.mainUCard = (TSDHUCardNo)i;
                        info.straightLength = 1;
                        info.repeatCount = (byte)minRepeatCount;
                        resultList.Add(info);
                        result = true;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Lists every window of consecutive ranks, from uc3 to ucA, in which each rank has
        /// repeatCount copies. Windows are listed for every allowed length and every start inside
        /// each run. Held 3–8 as singles, a lead yields 3–7, 4–8 and 3–8, each main rank being the
        /// window's top.
        /// </summary>
        public static Boolean findStraightType(int repeatCount, int minStraightLength, TCardCombination type, TSDHUCardNo lastMaxMainUCard, int lastPlayCardsCount, byte[] counts, int count, List<TUCardsInfo> resultList)
        {
            var result = false;
            var beginStraightFindIndex = (int)lastMaxMainUCard + 1;
            var lastStraightFindLength = -1;
            // With a previous play, its length is its card count over repeatCount. The search
            // starts one rank above the previous run's lowest rank, so any window of that length
            // ends above the previous main. After 5–9, length 5 starts the search at 6, and the
            // first candidate is 6–T.
            if (lastMaxMainUCard > 0)
            {
                lastStraightFindLength = lastPlayCardsCount / repeatCount;
                beginStraightFindIndex = (int)lastMaxMainUCard - lastStraightFindLength + 1 + 1;
            }
            for (int i = beginStraightFindIndex; i <= (int)TSDHUCardNo.ucA; i++)
            {
                if (counts[i] < repeatCount)
                {
                    continue;
                }
                int beginIndex = i;
                // Extends the run while each rank has enough copies; runs may not pass ucA, so 2
                // and the jokers never join.
                for (i++; i <= (int)TSDHUCardNo.ucA && counts[i] >= repeatCount; i++)
                {
                }
                var maxFindLength = i - beginIndex;
                for (int straightLength = minStraightLength; straightLength <= maxFindLength; straightLength++)
                {
                    // When following, only lengths giving exactly the previous card count are
                    // kept.
                    if (lastPlayCardsCount > 0 && straightLength * repeatCount != lastPlayCardsCount)
                    {
                        continue;
                    }
                    // Each start j gives a window of straightLength ranks inside the run; a run of
                    // 6 and a length of 5 gives starts at the first and second rank.
                    for (int j = beginIndex; j <= beginIndex + maxFindLength - straightLength; j++)
                    {
                        if (resultList != null)
                        {
                            var info = new TUCardsInfo();
                            info.type = type;
                            info.mainUCard = (TSDHUCardNo)(j + straightLength - 1);
                            info.straightLength = (byte)straightLength;
                            info.repeatCount = (byte)repeatCount;
                            resultList.Add(info);
                            result = true;
                        }
                        else
                        {
                            return true;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Appends each rank once for every full group of minRepeatCount copies it has. Three 7s
        /// give one entry for pairs and three for singles. The list is not cleared here.
        /// </summary>
        private static void findCountOfToUCardList(int minRepeatCount, byte[] counts, List<TSDHUCardNo> ucardList)
        {
            for (int i = 0; i < counts.Length; i++)
            {
                var _count = counts[i];
                while (_count >= minRepeatCount)
                {
                    _count -= (byte)minRepeatCount;
                    ucardList.Add((TSDHUCardNo)i);
                }
            }
        }

        /// <summary>
        /// Finds main groups, one rank or a run of ranks, together with every choice of kickers.
        /// For each window the main copies are subtracted from the caller's counts, the remaining
        /// kicker groups are listed, and index combinations choose among them. The counts are put
        /// back after each window.
        /// </summary>
        private static Boolean findStraightOfType(int minRepeatCount, int minStraightLength, int maxStraightLength, int ofMinRepeatCount, int ofCount, TCardCombination type, TSDHUCardNo lastMaxMainUCard, int lastPlayCardsCount, byte[] counts, int count, List<TUCardsInfo> resultList)
        {
            var result = false;
            var beginStraightFindIndex = (int)lastMaxMainUCard + 1;
            if (lastMaxMainUCard > 0 && minStraightLength > 1)
            {
                // For multi-rank combinations the search starts one rank after the lowest rank of
                // a straight of the previous length ending at the previous main rank, so the new
                // straight ends above it.
                var lastStraightLength = lastPlayCardsCount / (minRepeatCount + ofCount * ofMinRepeatCount);
                beginStraightFindIndex = (int)lastMaxMainUCard - lastStraightLength + 1 + 1;
            }

            // One-rank shapes may use any rank up to ucZ, while plane runs stop at ucA like other
            // straights.
            var maxStraightUCardNo = (int)TSDHUCardNo.ucZ;
            if (minStraightLength > 1)
            {
                maxStraightUCardNo = (int)TSDHUCardNo.ucA;
            }
            var ofUCardList = new List<TSDHUCardNo>();
            // Without a previous plane the start is the rank after lastMaxMainUCard, so one-rank
            // shapes only need a higher main rank.
            for (int i = beginStraightFindIndex; i <= maxStraightUCardNo; i++)
            {
                if (counts[i] < minRepeatCount)
                {
                    continue;
                }
                int beginIndex = i;
                for (i++; i <= maxStraightUCardNo && counts[i] >= minRepeatCount; i++)
                {
                }
                var maxFindLength = i - beginIndex;

                // The card total for a length is straightLength * (minRepeatCount + ofCount *
                // ofMinRepeatCount). A two-rank plane with pairs gives 2*(3+2) = 10 cards, which
                // must equal the previous count when following.
                for (int straightLength = minStraightLength; straightLength <= maxStraightLength; straightLength++)
                {
                    if (lastPlayCardsCount > 0 && straightLength * (minRepeatCount + ofCount * ofMinRepeatCount) != lastPlayCardsCount)
                    {
                        continue;
                    }
                    // Windows use the run's start and length found above. When straightLength
                    // exceeds the run, the upper bound falls below beginIndex and nothing is
                    // tried.
                    for (int j = beginIndex; j <= beginIndex + maxFindLength - straightLength; j++)
                    {
                        //find Of
                        for (int k = j; k < j + straightLength; k++)
                        {
                            // Taking the main copies out first keeps them from being offered again
                            // as kickers. A fourth copy of a main rank can still appear as one.
                            counts[k] -= (byte)minRepeatCount;
                        }
                        count -= minRepeatCount * straightLength;

                        ofUCardList.Clear();
                        // Kicker groups come only from what is left after the main groups are
                        // removed, and the list is cleared first, so each window starts fresh.
                        findCountOfToUCardList(ofMinRepeatCount, counts, ofUCardList);
                        var ofCardsCount = ofCount * straightLength;
                        if (ofUCardList.Count >= ofCardsCount)
                        {
                            // Combination(n, k) is stepped with next until it returns false; each
                            // index array it yields chooses ofCardsCount entries of ofUCardList.
                            var varCom = new Combination(ofUCardList.Count, ofCardsCount);
                            int[] varIdxArray;
                            while (varCom.next(out varIdxArray))
                            {
                                var mainUCard = (TSDHUCardNo)(j + straightLength - 1);
                                // A triple with a single kicker of its own rank would hold four
                                // cards of one rank, so that choice is skipped.
                                if (type == TCardCombination.cbTripleOfSingle && mainUCard == ofUCardList[varIdxArray[0]])
                                {
                                    continue;
                                }
                                if (resultList != null)
                                {
                                    var info = new TUCardsInfo();
                                    info.type = type;
                                    info.mainUCard = mainUCard;
                                    info.straightLength = (byte)straightLength;
                                    info.repeatCount = (byte)minRepeatCount;
                                    // Each chosen kicker rank is repeated ofMinRepeatCount times;
                                    // a triple with a pair of 5s gets ofUCards [5,5].
                                    info.ofUCards = new TSDHUCardNo[ofCardsCount * ofMinRepeatCount];
                                    int tempIdx = 0;
                                    for (int m = 0; m < ofCardsCount; m++)
                                    {
                                        for (int n = 0; n < ofMinRepeatCount; n++)
                                        {
                                            info.ofUCards[tempIdx] = ofUCardList[varIdxArray[m]];
                                            tempIdx++;
                                        }
                                    }
                                    resultList.Add(info);
                                    result = true;
                                }
                                else
                                {
                                    // With a null result list the first match returns at once,
                                    // after the removed main ranks are added back to counts.
                                    for (int k = j; k < j + straightLength; k++)
                                    {
                                        counts[k] += (byte)minRepeatCount;
                                    }
                                    return true;
                                }
                            }
                        }

                        // Puts the main copies back so the next window and the caller see the
                        // original counts.
                        for (int k = j; k < j + straightLength; k++)
                        {
                            counts[k] += (byte)minRepeatCount;
                        }
                        count += minRepeatCount * straightLength;
                    }
                }
            }

            return result;
        }
    }
}
