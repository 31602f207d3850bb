/*
 * Builds advice for a player who is picking cards from a hand. The advisor returned by
 * GetTimidAdvisor keeps the legal bundles that hold the whole selection, intersects them, and
 * reports the cards every remaining bundle still needs. The partial CardsAI class also holds small
 * card tests (single, pair, same point, jokers) and multiset helpers on arrays, where duplicates
 * count. UnsetIntersect and UnsetExcept do the set work, and SortedContains filters the bundles.
 * AdvisorResult carries the add and remove lists back to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SDH;

namespace ChinesePokerAI
{
    /// <summary>
    /// Holds an advisor's answer. Both constructors leave needAddObj and needRemoveObj null, and
    /// Empty is the default value, so all four of its fields are null.
    /// </summary>
    public struct AdvisorResult
    {
        public static readonly AdvisorResult Empty;
        public TCardNo[] needAdd;
        public TCardNo[] needRemove;

        public AdvisorResult(TCardNo[] add)
        {
            needAdd = add;
            needRemove = null;
            needAddObj = null;
            needRemoveObj = null;
        }

        public AdvisorResult(TCardNo[] add, TCardNo[] rm)
        {
            needAdd = add;
            needRemove = rm;
            needAddObj = null;
            needRemoveObj = null;
        }

        public IList<object> needAddObj;

        public IList<object> needRemoveObj;
    }

    public partial class CardsAI
    {
        /// <summary>
        /// The returned delegate captures legalCards, and each bundle's cards must be sorted
        /// ascending, as SortedContains requires. Example: bundles {3,4,5} and {3,5,6} with
        /// selection {5} both pass the filter. Their intersection is {3,5}, and removing the
        /// selection leaves {3} as the card to add.
        /// </summary>
        public static Advisor GetTimidAdvisor(CardsBundle[] legalCards)
        {
            // The returned advisor sorts the caller's selected cards in place before filtering, so
            // the order of the caller's cards array changes.
            return delegate(TCardNo[] cards, TCardNo movedCard)
            {
                if (legalCards != null && legalCards.Length != 0)
                {
                    CardsBundle[] candidates = legalCards;
                    if (cards.Length != 0)
                    {
                        Array.Sort<TCardNo>(cards);
                        candidates = Array.FindAll<CardsBundle>(legalCards, delegate(CardsBundle cb)
                        {
                            return CardsAI.SortedContains<TCardNo>(cb.cards, cards);
                        });
                    }
                    // No legal bundle holds the whole selection, so there is nothing to advise.
                    if (candidates.Length == 0)
                    {
                        return AdvisorResult.Empty;
                    }
                    TCardNo[] needed = candidates[0].cards;
                    // Folding with UnsetIntersect keeps only the cards, with their repeat counts,
                    // that appear in every candidate. With a single candidate its full card list
                    // stays.
                    for (int i = 1; i < candidates.Length; i++)
                    {
                        needed = CardsAI.UnsetIntersect<TCardNo>(candidates[i].cards, needed);
                    }
                    if (cards.Length != 0)
                    {
                        // Drops the cards already selected, one occurrence each, so only missing
                        // cards are advised. With an empty selection the whole common part is
                        // returned.
                        needed = CardsAI.UnsetExcept<TCardNo>(needed, cards);
                    }
                    return new AdvisorResult(needed);
                }
                else
                {
                    return AdvisorResult.Empty;
                }
            };
        }


        public static bool IsEmpty(Array cards)
        {
            return cards == null || cards.Length == 0;
        }

        public static bool IsSingle(TCardNo[] cards)
        {
            return cards.Length == 1;
        }

        public static bool IsSamePoint(TCardNo[] cards, int length)
        {
            return cards.Length == length && CardsAI.IsSamePoint(cards);
        }

        public static bool IsPair(TCardNo[] cards)
        {
            return CardsAI.IsSamePoint(cards, 2);
        }

        public static bool IsBoomb(TCardNo[] cards)
        {
            return CardsAI.IsSamePoint(cards, 4);
        }

        /// <summary>
        /// Compares each card's point from CardsCommon.no2uno with the first card's point. An empty
        /// or one-card array counts as same point, and IsPair and IsBoomb add the length check.
        /// </summary>
        public static bool IsSamePoint(TCardNo[] cards)
        {
            for (int i = 1; i < cards.Length; i++)
            {
                if (CardsCommon.no2uno(cards[0]) != CardsCommon.no2uno(cards[i]))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Counts only the two joker values; any other card adds nothing.
        /// </summary>
        public static void CountJoker(TCardNo[] cards, out int redJokerCount, out int blackJokerCount)
        {
            int redCount = 0, blackCount = 0;
            foreach (TCardNo tCardNo in cards)
            {
                if (tCardNo == TCardNo.crBlackJoker)
                {
                    blackCount++;
                }
                else if (tCardNo == TCardNo.crRedJoker)
                {
                    redCount++;
                }
            }
            redJokerCount = redCount;
            blackJokerCount = blackCount;
        }

        public static int CountJoker(TCardNo[] cards)
        {
            int redCount;
            int blackCount;
            CardsAI.CountJoker(cards, out redCount, out blackCount);
            return redCount + blackCount;
        }

        /// <summary>
        /// Copies the set into an array in the set's enumeration order.
        /// </summary>
        protected static T[] SetToArray<T>(HashSet<T> s)
        {
            T[] array = new T[s.Count];
            int index = 0;
            foreach (T t in s)
            {
                array[index] = t;
                index++;
            }
            return array;
        }

        /// <summary>
        /// Multiset intersection in dataA's order: each card of dataA either consumes one matching
        /// card of dataB or has one copy of itself dropped from the result. Example: dataA [1,1,2]
        /// and dataB [1,3]. The first 1 consumes dataB's 1, while the second 1 and the 2 find no
        /// match and are removed, giving [1].
        /// </summary>
        protected static T[] UnsetIntersect<T>(T[] dataA, T[] dataB)
        {
            List<T> intersection = new List<T>(dataA);
            List<T> unmatchedB = new List<T>(dataB);
            foreach (T t in dataA)
            {
                if (unmatchedB.Contains(t))
                {
                    unmatchedB.Remove(t);
                }
                else
                {
                    intersection.Remove(t);
                }
            }
            return intersection.ToArray();
        }

        /// <summary>
        /// Removes one occurrence for each entry of needRemove. Entries not present are ignored,
        /// and original itself is not modified.
        /// </summary>
        public static T[] UnsetExcept<T>(T[] original, T[] needRemove)
        {
            List<T> remaining = new List<T>(original);
            foreach (T t in needRemove)
            {
                remaining.Remove(t);
            }
            return remaining.ToArray();
        }

        /// <summary>
        /// Whether every card of subset, counted with repeats, is in data; both arrays must be
        /// sorted ascending.
        /// </summary>
        public static bool SortedContains<T>(T[] data, T[] subset)
        {
            Comparer<T> comparer = Comparer<T>.Default;
            int position = 0;
            foreach (T t in subset)
            {
                while (position < data.Length && comparer.Compare(data[position], t) < 0)
                {
                    position++;
                }
                if (position >= data.Length || comparer.Compare(data[position], t) != 0)
                {
                    return false;
                }
                // Advances past the matched card, so a repeated subset card needs its own copy in
                // data. For example, data [2,3,3] contains [3,3] but not [3,3,3].
                position++;
            }
            return true;
        }
    }
}
