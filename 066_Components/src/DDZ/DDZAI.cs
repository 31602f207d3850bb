/*
 * Checks whether a set of selected cards forms one of a list of allowed patterns, and suggests
 * cards to raise; each pattern is a list of TPDKUCardNo codes. Validation builds a CardsBundle
 * from the selection, groups its cards by unified card number into CardRelation objects, then
 * strikes out one card or one group per pattern entry. A selection matches when every entry
 * succeeds and nothing is left over. The advisor narrows the allowed patterns to those compatible
 * with the cards already raised and, when one pattern or a shared core remains, asks AiCommon for
 * concrete cards to raise.
 */
using ChinesePokerAI;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DDZ
{
    public class DDZAI: CardsAI
    {
        // 斗地主提示合法方法
        public static Func<TCardNo[], bool> GetValidator(List<List<TPDKUCardNo>> valid)
        {
            // Delegates to TCardsMatch.getIsCardsCanHit; GetNewValidator below checks the same
            // pattern list with the local CardsBundle-based matcher instead.
            return (cards) => TCardsMatch.getIsCardsCanHit(cards, valid);
        }

        private static bool getIsCardsCanHit(IEnumerable<TCardNo> selectedCards, List<List<TPDKUCardNo>> justHitSet)
        {
            for (int i = 0; i < justHitSet.Count; i++)
            {
                // The count test skips any pattern with more entries than selected cards before a
                // bundle is built; the first matching pattern ends the scan, and an empty pattern
                // list gives false.
                if (selectedCards.Count() >= justHitSet[i].Count && isMatching(selectedCards, new List<TPDKUCardNo>(justHitSet[i])))
                {
                    return true;
                }
            }
            return false;
        }

        private static bool isMatching(IEnumerable<TCardNo> selectedCardNos, List<TPDKUCardNo> matchingUCardNos)
        {
            CardsBundle cardsBundle = new CardsBundle();
            cardsBundle.add(selectedCardNos);
            // update() must run before any removal, because pattern codes that are not real cards
            // are looked up among the relations it builds.
            cardsBundle.update();

            bool toRemove = true;
            // &= does not short-circuit inside the lambda, so every entry is attempted even after
            // one fails; the bundle is thrown away afterwards anyway.
            matchingUCardNos.ForEach(x => toRemove &= cardsBundle.removeUCard(x));
            // Both conditions are needed. If ucButt3 and ucButt are not real card codes, three 7s
            // and two 9s match {ucButt3, ucButt}, but three 7s and a 9 do not: the lone 9 forms a
            // ucSingle relation, so no ucButt group is found.
            return cardsBundle.cards.Count == 0 && toRemove;
        }

        public static Advisor GetAdvisor(TCardNo[] hand, List<List<TPDKUCardNo>> valid)
        {
            return (upCards, movedCard) =>
            {
                List<TPDKUCardNo> matchingUCardNos = null;
                // With nothing raised, the only suggestion is the whole hand, and only when it
                // already fits a pattern; otherwise matchingUCardNos stays null and the result is
                // Empty.
                if (IsEmpty(upCards))
                {
                    if (TCardsMatch.getIsCardsCanHit(hand, valid))
                    {
                        return new AdvisorResult(hand);
                    }
                }
                else
                {
                    List<List<TPDKUCardNo>> suitableValid = FindSuitable(valid, upCards);

                    // A single compatible pattern is used as is; with several, a suggestion comes
                    // from what they share only when movedCard is set, and otherwise nothing is
                    // suggested.
                    if (suitableValid.Count == 1)
                    {
                        matchingUCardNos = suitableValid.First();
                    }
                    else if (movedCard != default(TCardNo))
                    {
                        // 必须出牌,求交集
                        matchingUCardNos = TCardsMatch.getIntersectCardNos(suitableValid);
                    }
                }

                if (matchingUCardNos != null && matchingUCardNos.Count > 0)
                {
                    // AiCommon turns the chosen pattern codes into concrete cards from the hand,
                    // given the cards already raised.
                    TCardNo[] result = AiCommon.PickCardNosByUnoPlan(matchingUCardNos.ToArray(), hand, upCards);
                    // The two UnsetExcept calls take the same arrays in swapped order; any
                    // non-empty toUnset drops the advice, so a returned result never asks to lower
                    // a raised card.
                    TCardNo[] toSet = UnsetExcept(result, upCards);
                    TCardNo[] toUnset = UnsetExcept(upCards, result);
                    
                    if (toUnset.Length != 0)
                    {
                        return AdvisorResult.Empty;
                    }
                    return new AdvisorResult(toSet, toUnset);
                }
                else
                {
                    return AdvisorResult.Empty;
                }
            };
        }

        // 过滤valid CardNo，找到与upCards相符的合法牌型
        private static List<List<TPDKUCardNo>> FindSuitable(List<List<TPDKUCardNo>> valid, TCardNo[] upCards)
        {
            List<TPDKUCardNo> upNos = TCardsMatch.cardNosToUCardNos(upCards);
            List<List<TPDKUCardNo>> validList = new List<List<TPDKUCardNo>>();

            // upCards are converted once. Each pattern and upNos are handed to
            // isSuitableHitCardNos as fresh List copies, so the callee cannot alter valid or
            // upNos, while validList keeps the original pattern lists.
            valid.ForEach(x => { if(TCardsMatch.isSuitableHitCardNos(new List<TPDKUCardNo>(x), new List<TPDKUCardNo>(upNos))) validList.Add(x); });
            return validList;
        }

        // 斗地主提示合法方法
        public static Func<TCardNo[], bool> GetNewValidator(List<List<TPDKUCardNo>> valid)
        {
            return (cards) => getIsCardsCanHit(cards, valid);
        }

        /// <summary>
        /// Working set for one matching attempt: cards holds the nodes not yet used, cardRelations
        /// holds the same-number groups computed by update(), and each node links back to its
        /// groups.
        /// </summary>
        public class CardsBundle
        {
            public List<CardRelation> cardRelations = new List<CardRelation>();
            public List<CardNode> cards = new List<CardNode>();

            public void add(TCardNo card)
            {
                cards.Add(new CardNode { cardNo = card });
            }

            public void add(IEnumerable<TCardNo> cards)
            {
                cards.ForEach(x => add(x));
            }

            public bool removeUCard(TPDKUCardNo ucard)
            {
                // A real card code removes the first node whose unified number equals it; that
                // node stays listed in its relation's cards.
                if (TCardsMatch.isRealUCardNo(ucard))
                {
                    for (int i = 0; i < cards.Count; i++)
                    {
                        if (GameImport.noToUno(cards[i].cardNo) == ucard)
                        {
                            cards.RemoveAt(i);
                            return true;
                        }
                    }
                }
                else
                {
                    // Any other code removes the first group whose type equals it; for example,
                    // ucButt removes both nodes of a pair.
                    for (int i = 0; i < cardRelations.Count; i++)
                    {
                        //移除掉cardRelations的某个relation里面的所有node
                        if (cardRelations[i].type == ucard)
                        {
                            // The relations are not rebuilt after this removal; only the used
                            // relation is dropped, so a later pattern removal sees the other groups.
                            cardRelations[i].cards.ForEach(x => cards.Remove(x));
                            cardRelations.RemoveAt(i);
                            return true;
                        }
                    }
                }
                // Only the failure path regroups, so after a failed removal the relations match
                // the remaining cards again.
                update();
                return false;
            }

            public void update()
            {
                cardRelations.Clear();
                // Relations are rebuilt from scratch, one per distinct no2uno value among the
                // remaining nodes.
                foreach (var group in cards.GroupBy(x => CardsCommon.no2uno(x.cardNo)))
                {
                    CardRelation relation = new CardRelation();
                    //能执行的加进去【也就是说已经联系起来了，就要清空这些cardNode的cardRelations】
                    bool cleared = false;
                    group.ForEach(x =>
                    {
                        if (cleared == false)
                        {
                            x.cardRelations.Clear();
                            cleared = true;
                        }
                        relation.cards.Add(x);
                        x.cardRelations.Add(relation);
                    });
                    // Group size sets the type: 1 gives ucSingle, 2 gives ucButt, 3 gives ucButt3
                    // and 4 gives ucButt4; any other size leaves type at its default value.
                    switch (group.Count())
                    {
                        case 1:
                            relation.type = TPDKUCardNo.ucSingle;
                            break;
                        case 2:
                            relation.type = TPDKUCardNo.ucButt;
                            break;
                        case 3:
                            relation.type = TPDKUCardNo.ucButt3;
                            break;
                        case 4:
                            relation.type = TPDKUCardNo.ucButt4;
                            break;
                    }
                    cardRelations.Add(relation);
                }
            }
        }
        /// <summary>
        /// One group of nodes that share a unified card number, tagged with a pattern code by
        /// update().
        /// </summary>
        public class CardRelation
        {
            public TPDKUCardNo type;
            public List<CardNode> cards = new List<CardNode>();
        }
        /// <summary>
        /// One selected card; cardRelations lists the groups it has been put in.
        /// </summary>
        public class CardNode
        {
            public TCardNo cardNo;
            public List<CardRelation> cardRelations = new List<CardRelation>();
        }
    }
}
