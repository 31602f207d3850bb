/*
 * Helpers for the card-selection AI: they build Advisor and validator callbacks from a hand and a
 * set of ValidCard patterns, and pick concrete cards from a hand that fit a pattern. Hands are
 * grouped by their AIUtils.no2stuno number. Matching prefers the smallest fitting group and breaks
 * ties by the lower group key. The returned closures capture the hand and the patterns and read
 * them each time they are invoked.
 */
using System;
using ChinesePokerAI;
using System.Linq;
using System.Collections.Generic;

using int8 = System.SByte;
using int16 = System.Int16;
using int32 = System.Int32;
using int64 = System.Int64;
namespace WELBENO.AI
{
	public class CardsMatch
    {
        /// <summary>
        /// 需要在HandCards.ValidCards之后调用
        /// </summary>
        public static Advisor GetUnPickAdvisor(TCardNo[] hand, IEnumerable<ValidCard> valids, bool isRoundLeader)
        {
            // Returns an advisor that ignores its inputs and gives an empty AdvisorResult on every
            // call.
            return (picked, selection) => new AdvisorResult();
        }

        private static TUCardNo[] csPointCards = new TUCardNo[] {
            TUCardNo.uc5, TUCardNo.ucT, TUCardNo.ucK
        };

        /// <summary>
        /// When valids is null, the advisor returns the picked cards as the unpick set. Otherwise a
        /// real selection (not crBack) proposes every hand card sharing its number as the final
        /// set. In the remaining case both stay null.
        /// </summary>
        public static Advisor GetAdvisor(TCardNo[] hand, IEnumerable<ValidCard> valids, bool isRoundLeader)
        {
            return (picked, selection) =>
            {
                TCardNo[] final = null;
                TCardNo[] unpick = null;
                if (valids == null)
                {
                    unpick = picked;
                }
                else
                {
                    if (selection != TCardNo.crBack)
                    {
                        var uc = AIUtils.no2stuno(selection);
                        final = filterByUCardNo(hand, uc).ToArray();
                    }
                }

                return new AdvisorResult(final, unpick);
            };
        }

        static IEnumerable<TCardNo> filterByUCardNo(TCardNo[] hand, TSITUANUCardNo uc)
        {
            // With four or more jokers in hand, selecting a joker proposes every card whose number
            // is a joker, not only those equal to the selection.
            if (AIUtils.isJoker(uc) && hand.Count(c => CardsCommon.IsJoker(c)) >= 4)
            {
                return hand.Where(c => AIUtils.isJoker(AIUtils.no2stuno(c)));
            }
            return hand.Where(c => AIUtils.no2stuno(c) == uc);
        }

        static int getMinValidCount(IEnumerable<ValidCard> validList, TSITUANUCardNo ucardNo)
        {
            // min starts at int.MaxValue, which is returned unchanged when no pattern contains
            // ucardNo.
            int min = int.MaxValue;
            foreach (var valid in validList)
            {
                if (AIUtils.contains(valid.Card, ucardNo))
                {
                    if (min > valid.Count)
                    {
                        min = valid.Count;
                    }
                }
            }
            return min;
        }

        static TCardNo[] getValidFromHand(Dictionary<TSITUANUCardNo, List<TCardNo>> hand, ValidCard valid)
        {
            if (valid.Card == TSITUANUCardNo.ucYYYZ)
            {
                return csYYYZ;
            }
            // The sort key count*1000 + key puts smaller groups first and breaks ties by key: a
            // pair with key 5 scores 2005 and comes before a triple with key 1 at 3001. First
            // throws when no group has enough cards of the pattern's number, or of any number for
            // ucAnySame.
            return hand.OrderBy(kv => kv.Value.Count * 1000 + (int)kv.Key).First(kv =>
            {
                return kv.Value.Count >= valid.Count &&
                (valid.Card == TSITUANUCardNo.ucAnySame || valid.Card == kv.Key);
            }).Value.ToArray();
        }

        static TCardNo[] csYYYZ = new TCardNo[]
        {
            TCardNo.crBlackJoker,
            TCardNo.crBlackJoker,
            TCardNo.crBlackJoker,
            TCardNo.crRedJoker,
        };

        static Dictionary<TSITUANUCardNo, List<TCardNo>> formatHandCards(TCardNo[] hand)
        {
            var res = new Dictionary<TSITUANUCardNo, List<TCardNo>>();
            List<TCardNo> tmp = null;
            foreach (TCardNo card in hand)
            {
                var ucard = AIUtils.no2stuno(card);
                if (!res.TryGetValue(ucard, out tmp))
                {
                    tmp = new List<TCardNo>();
                    res.Add(ucard, tmp);
                }
                tmp.Add(card);
            }
            return res;
        }

        static ValidCard? getMinValid(IEnumerable<ValidCard> list)
        {
            // Returns null for an empty list; otherwise it returns the pattern with the smallest
            // Count, with ties going to the lower Card.
            if (list.Count() == 0)
            {
                return null;
            }

            var min = list.First();
            foreach (var valid in list)
            {
                if (valid.Count < min.Count)
                {
                    min = valid;
                }
                else if (valid.Count == min.Count && valid.Card < min.Card)
                {
                    min = valid;
                }
            }

            return min;
        }

        static KeyValuePair<ValidCard, IEnumerable<TCardNo>> getPrefectValid(Dictionary<TSITUANUCardNo, List<TCardNo>> handCards, IEnumerable<ValidCard> valids)
        {
            // Patterns are tried in ascending Card order. The first exact fit wins, and the first
            // oversized group seen is kept in hmm as a fallback trimmed to the needed count.
            var sortvalids = valids.OrderBy(v => (int)v.Card);
            List<TCardNo> tmp;
            KeyValuePair<ValidCard, IEnumerable<TCardNo>>? hmm = null;

            foreach (var valid in sortvalids)
            {
                if (valid.Card == TSITUANUCardNo.ucYYYZ)
                {
                    // ucYYYZ needs exactly three ucY cards and one ucZ card; otherwise the pattern
                    // still goes through the group loop below.
                    if (handCards.TryGetValue(TSITUANUCardNo.ucY, out tmp) && tmp.Count == 3 && 
                    handCards.TryGetValue(TSITUANUCardNo.ucZ, out tmp) && tmp.Count == 1)
                    {
                        return new KeyValuePair<ValidCard, IEnumerable<TCardNo>>(valid, new List<TCardNo>(csYYYZ));
                    }
                }
                foreach (var hand in handCards.OrderBy(i => i.Value.Count * 1000 + (int)i.Key))
                {
                    // ucAnyMore accepts the whole first group with at least Count cards, without
                    // trimming it.
                    if (valid.Card == TSITUANUCardNo.ucAnyMore)
                    {
                        if (hand.Value.Count >= valid.Count)
                        {
                            return new KeyValuePair<ValidCard, IEnumerable<TCardNo>>(valid, hand.Value);
                        }
                        continue;
                    }
                    if (hand.Key == valid.Card || valid.Card == TSITUANUCardNo.ucAnySame)
                    {
                        if (hand.Value.Count == valid.Count)
                        {
                            return new KeyValuePair<ValidCard, IEnumerable<TCardNo>>(valid, hand.Value);
                        }
                        else if (hand.Value.Count > valid.Count)
                        {
                            if (!hmm.HasValue)
                            {
                                // Only the first oversized match is kept, so later patterns cannot
                                // replace it.
                                hmm = new KeyValuePair<ValidCard, IEnumerable<TCardNo>>(valid, hand.Value.Take(valid.Count));
                            }
                        }
                    }
                }
            }

            if (!hmm.HasValue)
            {
                PrettyLog.Log("#Advisor#error find valid card!");
            }

            return hmm.Value;
        }

        public static Func<TCardNo[], bool> GetValidator(IEnumerable<ValidCard> valid)
        {
            // Cards pass when any pattern accepts them, so an empty pattern set rejects
            // everything.
            return cards => valid.Any(vc => vc.Valid(cards));
        }

        public static TCardNo[] GetPointCards(IEnumerable<TCardNo> cards)
        {
            return cards.Where(c =>
            {
                // This uses the plain no2uno number, so 5, ten and king count as point cards
                // regardless of suit.
                var uc = CardsCommon.no2uno(c);
                return csPointCards.Contains(uc);
            }).ToArray();
        }
    }
}
