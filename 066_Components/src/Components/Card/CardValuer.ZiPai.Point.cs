/*
 * Places newly added cards on a layer above the cards already in the list. Each added card gets a
 * groupId one above the highest existing groupId, a groupValue one below the lowest existing
 * groupValue, and a faceValue equal to its position in the added list. For Wei, ChouWei and Ti the
 * added cards are covered, with ChouWei and Ti leaving the first card face up.
 */
using ChinesePokerAI;
using UnityEngine;

namespace Components.Card
{
    public class ZiPaiPointCardsValuer : CardsValuer
    {
        public override void Caculate(CardListObject current, CardListObject add)
        {
            // These defaults apply when the added cards are the only cards, giving groupId 1 and
            // groupValue 100.
            var baseLevel = 1;
            var endLevel = 100;

            var others = new System.Collections.Generic.List<ICardObject>(current);
            // A null or empty addition leaves every card unchanged.
            if (add == null || add.IsEmpty)
            {
                return;
            }

            foreach (var card in add)
            {
                others.Remove(card);
            }
            if (others.Count != 0)
            {
                var maxLevel = int.MinValue;
                var minLEvel = int.MaxValue;
                foreach (var card in others)
                {
                    if (card.ValueInCards.groupId > maxLevel)
                    {
                        maxLevel = card.ValueInCards.groupId;
                    }
                    if (card.ValueInCards.groupValue < minLEvel)
                    {
                        minLEvel = card.ValueInCards.groupValue;
                    }
                }
                // For example, remaining groupIds 1 and 2 with groupValues 100 and 99 give the
                // added cards groupId 3 and groupValue 98.
                baseLevel = maxLevel + 1;
                endLevel = minLEvel - 1;
            }

            bool canCover = add.cardsAction == CardAction.Wei || add.cardsAction == CardAction.ChouWei || add.cardsAction == CardAction.Ti;
            bool showTop = (add.cardsAction == CardAction.ChouWei || add.cardsAction == CardAction.Ti);
            for (int i = 0; i < add.Count; i++)
            {
                var card = add[i];
                var value = card.ValueInCards;
                value.faceValue = i;
                value.groupId = baseLevel;
                value.groupValue = endLevel;
                card.ValueInCards = value;

                if (canCover)
                {
                    if(showTop && i == 0) // show first
                    {
                        card.isCovered = false;
                    }
                    else
                    {
                        card.isCovered = true;
                    }
                }
            }
        }
    }
    
    
}
