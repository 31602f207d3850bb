/*
 * Matches the player's cards against hit patterns. A pattern is a list of TPDKUCardNo in which
 * values 1 to 15 are ranks that must appear as such, and ucSingle, ucButt, ucButt3 and ucButt4 are
 * wildcard slots for 1, 2, 3 or 4 other cards. From a set of patterns it decides whether a
 * selection can be played, which ranks every pattern shares for automatic raising, the cheapest
 * complete cards to suggest, and which cards to add to a partial selection. Many private helpers
 * remove entries from the lists they receive, so the public entry points pass copies. Cards become
 * ranks through AiCommon.cardNoToUCardNo.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ChinesePokerAI
{
    public class TCardsMatch
    {
        public static bool isRealUCardNo(TPDKUCardNo uCardNo)
        {
            return (int)uCardNo >= 1 && (int)uCardNo <= 15;
        }

        /// <summary>
        /// Real ranks return 0, so summing over a pattern gives only the card count its wildcard
        /// slots need.
        /// </summary>
        public static int getCardCount(TPDKUCardNo uc)
        {
            switch (uc)
            {
                case TPDKUCardNo.ucButt:
                    return 2;
                case TPDKUCardNo.ucButt3:
                    return 3;
                case TPDKUCardNo.ucButt4:
                    return 4;
                case TPDKUCardNo.ucSingle:
                    return 1;
                default:
                    return 0;
            }
        }

        static int getCardCount(List<TPDKUCardNo> ucList)
        {
            int count = 0;
            for (int i = 0; i < (int)ucList.Count; i++)
            {
                count += getCardCount(ucList[i]);
            }
            return count;
        }

        static void delUCardNo(List<TPDKUCardNo> uCardNos, int delIndex, int delCount=1)
        {
            uCardNos.RemoveRange(delIndex,delCount);
        }

        /// <summary>
        /// Walks backwards, so the real ranks come out in reverse order and wildcard entries are
        /// dropped.
        /// </summary>
        static List<TPDKUCardNo> getRealUCardNos(List<TPDKUCardNo> srcUCards)
        {
            List<TPDKUCardNo> realCards = new List<TPDKUCardNo>();
            for (int i = srcUCards.Count - 1; i >= 0; i--)
            {
                if (isRealUCardNo(srcUCards[i]))
                {
                    realCards.Add(srcUCards[i]);
                }
            }
            return realCards;
        }

        /// <summary>
        /// Removes each card of deleteCardNos from srcCardNos, first by exact card and then, for
        /// cards left over, any card of the same rank. Both lists shrink, and deleteCardNos ends
        /// with the cards that found no match. The backward loops keep RemoveAt from shifting
        /// entries not yet visited.
        /// </summary>
        static void delCardNos(ref List<TCardNo> srcCardNos, ref List<TCardNo> deleteCardNos)
        {
            for (int i = deleteCardNos.Count - 1; i >= 0; i--)
            {
                int index = srcCardNos.IndexOf(deleteCardNos[i]);
                if (index >= 0)
                {
                    deleteCardNos.RemoveAt(i);
                    srcCardNos.RemoveAt(index);
                }
            }
            if (deleteCardNos.Count > 0)
            {
                for (int i = deleteCardNos.Count - 1; i >= 0; i--)
                {
                    for (int j = 0; j < srcCardNos.Count; j++)
                    {
                        if (AiCommon.cardNoToUCardNo[(int)deleteCardNos[i]] == AiCommon.cardNoToUCardNo[(int)srcCardNos[j]])
                        {
                            deleteCardNos.RemoveAt(i);
                            srcCardNos.RemoveAt(j);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps each card through the AiCommon.cardNoToUCardNo table, keeping the input order.
        /// </summary>
        public static List<TPDKUCardNo> cardNosToUCardNos(IEnumerable<TCardNo> cardNos)
        {
            List<TPDKUCardNo> uCardNos = new List<TPDKUCardNo>();
            foreach (TCardNo no in cardNos)
            {
                uCardNos.Add(AiCommon.cardNoToUCardNo[(int)no]);
            }
            return uCardNos;
        }

        /// <summary>
        /// Removes each real rank from srcUCardNos as it is found, so srcUCardNos changes even when
        /// the result is false. On success it holds only the cards left over for wildcard slots.
        /// </summary>
        static bool isMatchingRealCards(List<TPDKUCardNo> srcUCardNos, List<TPDKUCardNo> matchingRealUCardNos)
        {
            for (int i = matchingRealUCardNos.Count - 1; i >= 0; i--)
            {
                int index = srcUCardNos.IndexOf(matchingRealUCardNos[i]);
                if (index >= 0)
                {
                    delUCardNo(srcUCardNos,index);
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// selectedCardNos loses the matched real ranks here. Example: pattern [7, 7, ucButt] needs
        /// the selection to hold two 7s plus exactly 2 other cards. Only the 3DDDZ game sign checks
        /// further; any other sign is accepted once the counts agree.
        /// </summary>
        public static bool isMatching(List<TPDKUCardNo> selectedCardNos, List<TPDKUCardNo> matchingUCardNos)
        {
            List<TPDKUCardNo> realUCardNos = getRealUCardNos(matchingUCardNos);
            if (!isMatchingRealCards(selectedCardNos, realUCardNos))
            {
                return false;
            }
            if (getCardCount(matchingUCardNos)!= selectedCardNos.Count)
            {
                return false;
            }
            if (Common.AppController.GameSign == "3DPDK")
            {
                return true;
            }
            // Each ucButt slot takes the two lowest leftovers, which must be equal, and the
            // remaining slots then need exactly the remaining count. Example: leftovers [3,3,8]
            // with slots ucSingle and ucButt. The two 3s fill the pair and the 8 fills the single.
            if (Common.AppController.GameSign == "3DDDZ")
            {
                var wildSlots=PickWildUCardNos(matchingUCardNos);
                var wildButt = wildSlots.Where(w => w == TPDKUCardNo.ucButt);
                int pairSlotCount = wildButt.Count();
                List<TPDKUCardNo> sortedLeftovers = selectedCardNos.OrderBy(a => a).ToList();
                for (int i = 0; i < pairSlotCount; i++)
                {
                    if (sortedLeftovers[0] == sortedLeftovers[1])
                    {
                        sortedLeftovers.RemoveRange(0, 2);
                    }
                    else
                    {
                        return false;
                    }
                }
                return getCardCount(wildSlots.Where(w => w != TPDKUCardNo.ucButt).ToList()) == sortedLeftovers.Count;
            }
            return true;
        }
        
        static List<TPDKUCardNo> PickWildUCardNos(List<TPDKUCardNo> ucardNos)
        {
            List<TPDKUCardNo> wildSlots = new List<TPDKUCardNo>();
            foreach (var ucardNo in ucardNos)
            {
                // Values from ucSingle (16) up are the wildcard slots.
                if ((int)ucardNo >= (int)TPDKUCardNo.ucSingle)
                {
                    wildSlots.Add(ucardNo);
                }
            }
            wildSlots.Sort();
            return wildSlots;
        }
        
        
        public static bool getIsCardsCanHit(IEnumerable<TCardNo> selectedCards ,List<List<TPDKUCardNo>> justHitSet)
        {
            return getIsCardsCanHit(cardNosToUCardNos(selectedCards), justHitSet);
        }
        
        /// <summary>
        /// The count check is only a quick filter, since one wildcard entry can stand for several
        /// cards. Copies are passed because isMatching consumes its lists.
        /// </summary>
        public static bool getIsCardsCanHit(List<TPDKUCardNo> selectedUCards ,List<List<TPDKUCardNo>> justHitSet)
        {
            for (int i = 0; i < justHitSet.Count; i++)
            {
                if (selectedUCards.Count >= justHitSet[i].Count && isMatching(new List<TPDKUCardNo>(selectedUCards), new List<TPDKUCardNo>(justHitSet[i])))
                {
                    return true;
                }
            }
            return false;
        }
        
        /// <summary>
        /// Collects the real ranks of desTPDKUCardNos that are also in srcUCards, removing each
        /// match from both lists so repeats are matched one for one. Wildcard entries are skipped.
        /// </summary>
        static List<TPDKUCardNo> intersectCards(List<TPDKUCardNo> srcUCards, List<TPDKUCardNo> desTPDKUCardNos)
        {
            List<TPDKUCardNo> common = new List<TPDKUCardNo>();
            for (int i = desTPDKUCardNos.Count - 1; i >= 0; i--)
            {
                if (isRealUCardNo(desTPDKUCardNos[i]))
                {
                    int index = srcUCards.IndexOf(desTPDKUCardNos[i]);
                    if (index >= 0)
                    {
                        common.Add(desTPDKUCardNos[i]);
                        delUCardNo(srcUCards, index);
                        delUCardNo(desTPDKUCardNos, i);
                    }
                }
            }
            return common;
        }

        /// <summary>
        /// Folds the real ranks of the first pattern through every other pattern, and an empty
        /// intersection at any step gives an empty result. Example: [7, 7, ucSingle] and [7, 9]
        /// share only [7]. A single pattern yields its own real ranks.
        /// </summary>
        public static List<TPDKUCardNo> getIntersectCardNos(List<List<TPDKUCardNo>> justHitSet)
        {
            int count = justHitSet.Count;
            if (count == 0)
            {
                return new List<TPDKUCardNo>();
            }
            List<TPDKUCardNo> realUCardNos = getRealUCardNos(justHitSet[0]);
            List<TPDKUCardNo> intersection = null;
            bool allIntersect = true;
            for (int i = 1; i < count; i++)
            {
                intersection = intersectCards(realUCardNos, new List<TPDKUCardNo>(justHitSet[i]));
                if (intersection.Count == 0)
                {
                    allIntersect = false;
                    break;
                }
                realUCardNos = intersection;
            }
            if (allIntersect)
            {
                return realUCardNos;
            }
            return new List<TPDKUCardNo>();
        }

        public static List<TPDKUCardNo> getAutoRiseUCardNos(List<List<TPDKUCardNo>> justHitSet)
        {
            return getIntersectCardNos(justHitSet);
        }

        /// <summary>
        /// AiCommon.toCardNos maps the shared ranks onto cards of remainCards; with no shared rank
        /// the result is an empty array.
        /// </summary>
        public static TCardNo[] getAutoRiseCards(List<List<TPDKUCardNo>> justHitSet, TCardNo[] remainCards)
        {
            List<TPDKUCardNo> intersectCardNos = getIntersectCardNos(justHitSet);
            if (intersectCardNos.Count > 0)
            {
                return AiCommon.toCardNos(intersectCardNos.ToArray(), remainCards);
            }
            return new TCardNo[0];
        }

        /// <summary>
        /// Prefers the pattern that yields the most cards from remainCards, then the lower sum of
        /// rank values. On a full tie the earlier pattern stays. If every pattern yields no cards,
        /// the result stays null.
        /// </summary>
        public static TCardNo[] getSuggestCards(List<List<TPDKUCardNo>> justHitSet, TCardNo[] remainCards)
        {
            if (justHitSet == null || justHitSet.Count == 0)
            {
                return null;
            }
            int bestCount = 0;
            int bestValue = 0;
            TCardNo[] array = null;
            for (int i = 0; i < justHitSet.Count; i++)
            {
                TCardNo[] minCardsWithType = getMinCardsWithType(justHitSet[i], remainCards);
                int count = minCardsWithType.Length;
                if (count > bestCount)
                {
                    array = minCardsWithType;
                    bestCount = count;
                    bestValue = getCardValue(minCardsWithType);
                }
                else if (count == bestCount)
                {
                    int cardValue = getCardValue(minCardsWithType);
                    if (cardValue < bestValue)
                    {
                        array = minCardsWithType;
                        bestCount = count;
                        bestValue = cardValue;
                    }
                }
            }
            return array;
        }

        /// <summary>
        /// First, for each real rank, takes the first card in hand of that rank. Real ranks missing
        /// from the hand stay in the list with slot size 0 and add nothing. Then each wildcard slot
        /// takes the lowest rank with enough cards left. Slots that no rank can fill are skipped,
        /// so the result can be shorter than the pattern.
        /// </summary>
        static TCardNo[] getMinCardsWithType(List<TPDKUCardNo> cardList, TCardNo[] remainCards)
        {
            List<TPDKUCardNo> m_cardList =cardList.ToList();
            List<TCardNo> unused = remainCards.ToList();
            List<TCardNo> picked = new List<TCardNo>();
            for (int i = 0; i < m_cardList.Count; i++)
            {
                if ((int)m_cardList[i] < (int)TPDKUCardNo.ucSingle)
                {
                    int position = unused.FindIndex((TCardNo cardNo) => AiCommon.cardNoToUCardNo[(int)cardNo] == m_cardList[i]);
                    if (position > -1)
                    {
                        picked.Add(unused[position]);
                        unused.RemoveAt(position);
                        m_cardList.RemoveAt(i);
                        // Steps back so the entry that slid into position i is checked too.
                        i--;
                    }
                }
            }
            using (List<TPDKUCardNo>.Enumerator enumerator = m_cardList.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    int slotSize = 0;
                    switch (enumerator.Current)
                    {
                        case TPDKUCardNo.ucSingle:
                            slotSize = 1;
                            break;
                        case TPDKUCardNo.ucButt:
                            slotSize = 2;
                            break;
                        case TPDKUCardNo.ucButt3:
                            slotSize = 3;
                            break;
                        case TPDKUCardNo.ucButt4:
                            slotSize = 4;
                            break;
                    }
                    // Takes slotSize cards at consecutive positions, starting from the first card
                    // of that rank. They all share that rank only when remainCards keeps equal
                    // ranks next to each other.
                    int start = findCountType(unused, slotSize);
                    if (start > -1)
                    {
                        for (int j = start; j < start + slotSize; j++)
                        {
                            picked.Add(unused[j]);
                        }
                        for (int k = 0; k < slotSize; k++)
                        {
                            unused.RemoveAt(start);
                        }
                    }
                }
            }
            return picked.ToArray();
        }

        /// <summary>
        /// Returns the position in cards of the first card of the lowest rank with at least count
        /// cards, or -1 if no rank has enough.
        /// </summary>
        static int findCountType(List<TCardNo> cards, int count)
        {
            byte[] array = AiCommon.counTPDKUCardNos(AiCommon.toUCardNos(cards.ToArray()));
            for (int i = 0; i < array.Length; i++)
            {
                if (array[i] >= count)
                {
                    return cards.FindIndex((TCardNo cardNo) => (int)AiCommon.cardNoToUCardNo[(int)cardNo] == i);
                }
            }
            return -1;
        }

        /// <summary>
        /// Sums rank values from the CardsCommon.cardNoToUCardNo table; getSuggestCards prefers
        /// lower sums.
        /// </summary>
        static int getCardValue(IEnumerable<TCardNo> cardList)
        {
            int sum = 0;
            foreach (TCardNo no in cardList)
            {
                sum += (int)CardsCommon.cardNoToUCardNo[(int)no];
            }
            return sum;
        }

        /// <summary>
        /// Checks whether a partial selection can still grow into the pattern. Each selected rank
        /// consumes one equal pattern entry or else counts as a filler for the wildcard slots. A
        /// filler whose rank already consumed an entry fails, and fillers may not exceed the slots'
        /// card count. Example: pattern [7, ucButt] accepts [7, 3, 3] (two fillers, two slot cards)
        /// but rejects [7, 7].
        /// </summary>
        public static bool isSuitableHitCardNos(List<TPDKUCardNo> matchingUCardNos, List<TPDKUCardNo> selectedUCards)
        {
            List<TPDKUCardNo> unmatchedPattern = new List<TPDKUCardNo>(matchingUCardNos);
            int fillerCount = 0;
            List<TPDKUCardNo> matched = new List<TPDKUCardNo>();
            for (int i = selectedUCards.Count - 1; i >= 0; i--)
            {
                int index = unmatchedPattern.IndexOf(selectedUCards[i]);
                if (index >= 0)
                {
                    matched.Add(selectedUCards[i]);
                    delUCardNo(unmatchedPattern, index);
                }
                else
                {
                    if (matched.IndexOf(selectedUCards[i]) != -1)
                    {
                        return false;
                    }
                    fillerCount++;
                }
            }
            return fillerCount <= getCardCount(matchingUCardNos);
        }

        /// <summary>
        /// One suitable pattern gives its real ranks, several give the ranks they all share, and
        /// none gives an empty list.
        /// </summary>
        public static List<TPDKUCardNo> getSuitableHitCardNos(List<List<TPDKUCardNo>> justHitSet, List<TPDKUCardNo> selectedUCards)
        {
            List<List<TPDKUCardNo>> suitableSets = new List<List<TPDKUCardNo>>();
            for (int i = 0; i < justHitSet.Count; i++)
            {
                List<TPDKUCardNo> matchingUCardNos = new List<TPDKUCardNo>(justHitSet[i]);
                if (isSuitableHitCardNos(matchingUCardNos, selectedUCards))
                {
                    suitableSets.Add(matchingUCardNos);
                }
            }
            int count = suitableSets.Count;
            if (count == 1)
            {
                return getRealUCardNos(suitableSets[0]);
            }
            if (count >= 2)
            {
                return getIntersectCardNos(suitableSets);
            }
            return new List<TPDKUCardNo>();
        }
        
        
        /// <summary>
        /// Turns the suitable ranks into cards from remainCards, then removes the cards already
        /// selected, exact cards first and then by rank, so only the cards to add are returned.
        /// </summary>
        public static TCardNo[] getAutoChoseCards(List<List<TPDKUCardNo>> justHitSetArray, TCardNo[] selectedCards, TCardNo[] remainCards)
        {
            List<TPDKUCardNo> selectedUCards =AiCommon.toUCardNos(selectedCards).ToList();
            List<TPDKUCardNo> suitableHitCardNos = getSuitableHitCardNos(justHitSetArray, selectedUCards);
            if (suitableHitCardNos.Count > 0)
            {
                var result= AiCommon.toCardNos(suitableHitCardNos.ToArray(), remainCards);
                // A null result from AiCommon.toCardNos is logged with the hand, ranks and
                // selection, and no cards are returned.
                if (result == null)
                {
                    DebugWrapper.LogError("error occur!");
                    DebugWrapper.LogError("hand cards:" +AiCommon.arrayToString(remainCards));
                    DebugWrapper.LogError("suitable:" + AiCommon.arrayToString(suitableHitCardNos));
                    DebugWrapper.LogError("select:" + AiCommon.arrayToString(selectedCards));
                    return new TCardNo[0];
                }
                
                List<TCardNo> srcCardNos = result.ToList();
                List<TCardNo> deleteCardNos =selectedCards.ToList();
                delCardNos(ref srcCardNos, ref deleteCardNos);
                return srcCardNos.ToArray();
            }
            return new TCardNo[0];
        }

        /// <summary>
        /// Keeps the patterns whose real ranks include every real rank of baseCardNos, repeats
        /// counted. A pattern's wildcard entries and spare ranks do not have to be used.
        /// </summary>
        public static List<List<TPDKUCardNo>> getMatchingJustHitSets(TCardNo[] baseCardNos, List<List<TPDKUCardNo>> justHitSets)
        {
            List<TPDKUCardNo> realUCardNos = getRealUCardNos(AiCommon.toUCardNos(baseCardNos).ToList());
            List<List<TPDKUCardNo>> matchingSets = new List<List<TPDKUCardNo>>();
            foreach (List<TPDKUCardNo> current in justHitSets)
            {
                List<TPDKUCardNo> dUCards = new List<TPDKUCardNo>(current);
                bool containsAll = true;
                for (int i = realUCardNos.Count - 1; i >= 0; i--)
                {
                    int index = dUCards.IndexOf(realUCardNos[i]);
                    if (index >= 0)
                    {
                        dUCards.RemoveAt(index);
                    }
                    else
                    {
                        containsAll = false;
                        break;
                    }
                }
                if (containsAll)
                {
                    matchingSets.Add(current);
                }
            }
            return matchingSets;
        }
            
        /// <summary>
        /// A real rank matches only a card of that rank, ucSingle matches any card, and every other
        /// wildcard returns false.
        /// </summary>
        public static bool noMatchUno(TCardNo no, TPDKUCardNo uno)
        {
            if (isRealUCardNo(uno))
            {
                return AiCommon.cardNoToUCardNo[(int)no] == uno;
            }
            if (uno == TPDKUCardNo.ucSingle)
            {
                return true;
            }
            return false;
        }
    }
}
