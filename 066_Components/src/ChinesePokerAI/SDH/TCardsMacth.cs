/*
 * Checks card combinations for the SDH trick game against a HostInfo and builds closures that
 * accept or reject a leader's or a follower's chosen cards. CardToValue turns a card into a rank
 * number that isTractor compares. The leader validator accepts singles, pairs, all-host sets or
 * tractors. The follower validator checks the count, the required cards, the legal bundles and
 * suit-following against the player's remaining hand. Several methods sort the arrays they are
 * given in place, so callers see their input reordered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SDH;

namespace ChinesePokerAI.SDH
{
    public class TCardsMacth : CardsAI {
        /// <summary>
        /// Indexed by the integer value of TUCardNo; the values are not in index order, so rank
        /// comparisons must go through this table and not through the enum.
        /// </summary>
        public static int[] UCardNoToValue = new int[] { 0, 1, 2, 3, 4, 14, 5, 6, 7, 8, 9, 10, 11, 12, 16, 17 };

        /// <summary>
        /// Looks up the unit card's table value and adds 1 when the card is uc7 or uc2 and its
        /// colour equals the host colour, so that card ranks one above the same unit card of
        /// another colour.
        /// </summary>
        public static int CardToValue(TCardNo card, global::SDH.HostInfo hostInfo) {
            TUCardNo ucard = CardsCommon.cardNoToUCardNo[(int)card];
            int bonus = 0;
            if (ucard == TUCardNo.uc7 || ucard == TUCardNo.uc2) {
                if (hostInfo.hostColor == CardsCommon.cardNoToCardColor[(int)card]) {
                    bonus = 1;
                }
            }
            return UCardNoToValue[(int)ucard] + bonus;
        }

        private static bool OnlyHostAndOneOther(TCardHostType[] colors) {
            var colorSet = new HashSet<TCardHostType>(colors);
            // True only when exactly two distinct host types appear and one of them is chtHost.
            return colorSet.Count == 2 && colorSet.Contains(TCardHostType.chtHost);
        }

        public static bool IsAllHost(TCardNo[] cards, global::SDH.HostInfo hostInfo) {
            return Array.TrueForAll(cards, c => hostInfo.IsHost(c));
        }

        public static bool IsPair(TCardNo[] cards) {
            // Compares card numbers, so both cards must carry the same card number, not just the
            // same rank.
            return cards.Length == 2 && cards[0] == cards[1];
        }

        public static bool isTractor(TCardNo[] cards, global::SDH.HostInfo hostInfo) {
            // A tractor needs at least two pairs, so fewer than four cards or an odd count is
            // rejected before sorting.
            if (cards.Length < 4 || cards.Length % 2 != 0) {
                return false;
            }

            // Sorts the caller's array in place by rank value; the checks below rely on equal
            // values sitting next to each other.
            Array.Sort(cards, (x, y) => CardToValue(x, hostInfo) - CardToValue(y, hostInfo));
            // Walks pair by pair: both cards of a pair must share a value, and the next pair must
            // be exactly one higher, so values 3,3,4,4 pass while 3,3,5,5 or 3,3,3,4 fail.
            for (int i = 0; i < cards.Length; i += 2) {
                int value = CardToValue(cards[i], hostInfo);
                if (CardToValue(cards[i + 1], hostInfo) != value) {
                    return false;
                }
                if (i + 2 < cards.Length && CardToValue(cards[i + 2], hostInfo) - 1 != value) {
                    return false;
                }
            }

            Func<int, int, bool> allInRange = (min, max) => Array.TrueForAll(cards, c => {
                int value = CardToValue(c, hostInfo);
                return value >= min && value <= max;
            });

            // Values 1..11 must all share one colour; an all-trump run only needs each pair to
            // match its own colour.
            if (allInRange(1, 11)) {
                if (!IsSameColor(cards)) {
                    return false;
                }
            } else if (IsAllHost(cards, hostInfo)) {
                for (int i = 0; i < cards.Length; i += 2) {
                    if (!IsSameColor(cards[i], cards[i + 1])) {
                        return false;
                    }
                }
            } else {
                // Runs that mix trumps with other cards are rejected.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads the first card's colour, so at least one card must be passed.
        /// </summary>
        public static bool IsSameColor(params TCardNo[] cards) {
            TCardColor color = CardsCommon.cardNoToCardColor[(int)cards[0]];
            return Array.TrueForAll(cards, c => CardsCommon.cardNoToCardColor[(int)c] == color);
        }

        /// <summary>
        /// The timid advisor is built once here and reused by every call of the returned delegate;
        /// when must-hit cards exist they take its place and the result comes from UnsetExcept.
        /// </summary>
        public static Advisor GetAdvisor(TCardNo[] mustHitCards, global::SDH.CardsBundle[] legalCards) {
            Advisor fAdvisor = CardsAI.GetTimidAdvisor(legalCards);
            return (cards, movedCard) =>
                mustHitCards == null || mustHitCards.Length == 0
                    ? fAdvisor(cards, movedCard)
                    : new AdvisorResult(CardsAI.UnsetExcept(mustHitCards, cards));
        }

        /// <summary>
        /// An empty selection is refused and any single card is accepted. A larger selection passes
        /// as a pair, as an all-host set of any size, or as a tractor. The tractor check reorders
        /// the candidate array.
        /// </summary>
        public static Func<TCardNo[], bool> GetLeaderValidator(global::SDH.HostInfo hostInfo) {
            return cards => {
                switch (cards.Length) {
                    case 0:
                        return false;
                    case 1:
                        return true;
                    default:
                        if (IsPair(cards)) {
                            return true;
                        }
                        if (IsAllHost(cards, hostInfo)) {
                            return true;
                        }
                        return isTractor(cards, hostInfo);
                }
            };
        }

        public static Func<TCardNo[], bool> GetFollowerValidator(global::SDH.HostInfo hostInfo, TCardNo[] remain,
            TCardHostType requireType, int requireCount, TCardNo[] mustHitCards, global::SDH.CardsBundle[] legalCards) {
            // Sorted once here, in place, because SortedContains below is given both arrays
            // sorted.
            if (mustHitCards != null) {
                Array.Sort(mustHitCards);
            }

            // Counted once, when the validator is built, from the hand passed as remain; it is not
            // counted again for each candidate.
            int validNum = Array.FindAll(remain, c => hostInfo.GetHostTypeOfCard(c) == requireType).Length;
            return cards => {
                if (cards.Length != requireCount) {
                    return false;
                }

                if (mustHitCards != null && mustHitCards.Length != 0) {
                    Array.Sort(cards);
                    if (!CardsAI.SortedContains(cards, mustHitCards)) {
                        return false;
                    }
                }

                // At least one legal bundle must lie wholly inside the candidate, with duplicates
                // counted through ContainsAll.
                if (legalCards != null && legalCards.Length != 0
                    && Array.FindIndex(legalCards, bundle => cards.ContainsAll(bundle.cards)) < 0) {
                    return false;
                }

                int matchedNum = Array.FindAll(cards, c => hostInfo.GetHostTypeOfCard(c) == requireType).Length;
                // The player must follow with as many required-type cards as the hand allows. With
                // requireCount 3 and only 2 such cards held, validNum is 2, so a play with 2
                // matching cards passes and one with 1 fails.
                if (matchedNum < requireCount && matchedNum < validNum) {
                    return false;
                }
                return true;
            };
        }

        /// <summary>
        /// Splits srcCards into the cards also present in desCards and the rest, pairing each
        /// desCards entry with at most one source card. An empty or null src gives two empty
        /// arrays; an empty des returns srcCards itself as the remainder.
        /// </summary>
        public static void MatchCards(TCardNo[] srcCards, TCardNo[] desCards,
            out TCardNo[] matchedCards, out TCardNo[] remainCards) {
            matchedCards = Array.Empty<TCardNo>();
            remainCards = Array.Empty<TCardNo>();
            if (ArrayExt.IsNullOrEmpty(srcCards)) {
                return;
            }
            if (ArrayExt.IsNullOrEmpty(desCards)) {
                remainCards = srcCards;
                return;
            }

            // Both arrays are sorted in place so that a single merge-style walk can pair them.
            Array.Sort(srcCards);
            Array.Sort(desCards);
            int srcIdx = 0;
            int desIdx = 0;
            var matched = new List<TCardNo>();
            var remained = new List<TCardNo>();
            // Example: src [1,2,2,5] and des [2,5,7] give matched [2,5] and remain [1,2], since
            // the second 2 finds no second 2 in des.
            while (srcIdx < srcCards.Length && desIdx < desCards.Length) {
                if (srcCards[srcIdx] == desCards[desIdx]) {
                    matched.Add(srcCards[srcIdx]);
                    srcIdx++;
                    desIdx++;
                } else if (srcCards[srcIdx] > desCards[desIdx]) {
                    desIdx++;
                } else {
                    remained.Add(srcCards[srcIdx]);
                    srcIdx++;
                }
            }

            // Leftover desCards entries are ignored; only unmatched source cards are kept.
            while (srcIdx < srcCards.Length) {
                remained.Add(srcCards[srcIdx]);
                srcIdx++;
            }

            matchedCards = matched.ToArray();
            remainCards = remained.ToArray();
        }
    }
}
