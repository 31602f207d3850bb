/*
 * Looks up card objects for an action by card numbers, returning success and the matches through
 * an out array.
 */
using ChinesePokerAI;
using UnityEngine;

namespace Components.Card.CardFiner
{
    public interface ICardFinder
    {
        bool FindInCardList(CardListObject cards, CardAction cardAction, ChinesePokerAI.TCardNo[] cardNo, out ICardObject[] findResult);
    }
}
