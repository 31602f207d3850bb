/*
 * Listener for card area changes: before and after cards enter, when cards leave, and on resort;
 * each call gets the area's current cards, and entering and resorting also get a time.
 */
using UnityEngine;

namespace Components.Card
{
    public interface ICardAreaListener
    {
        void OnCardsPreIn(CardListObject currentCards, CardListObject inCards);

        void OnCardsIn(CardListObject currentCards, CardListObject inCards, float inTime);

        void OnCardsOut(CardListObject currentCards, CardListObject outCards);

        void OnCardsResort(CardListObject currentCards, float animTime);
    }
}
