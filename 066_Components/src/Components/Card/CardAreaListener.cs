/*
 * Gives MonoBehaviour listeners empty virtual handlers for each CardArea event, so a subclass
 * overrides only the events it needs and is placed in an area's listener list.
 */
using UnityEngine;

namespace Components.Card
{
    public abstract class CardAreaListener : MonoBehaviour, ICardAreaListener
    {
        public virtual void OnCardsPreIn(CardListObject currentCards, CardListObject inCards)
        {
        }

        public virtual void OnCardsIn(CardListObject currentCards, CardListObject inCards, float inTime)
        {
        }

        public virtual void OnCardsOut(CardListObject currentCards, CardListObject outCards)
        {
        }

        public virtual void OnCardsResort(CardListObject currentCards, float animTime)
        {
        }
    }
}
