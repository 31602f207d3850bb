/*
 * Base for card layouts: subclasses compute a transform per card, and the base orders cards before
 * layout. Sort prefers the valuer, which computes values and then sorts by them. It falls back to
 * the sorter, and does nothing when neither is assigned. Simple is one shared, lazily built layout
 * that never sorts and puts every card at the origin with no rotation and unit scale.
 */
using System;
using Components.Attributes;
using ChinesePokerAI;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Components.Card
{
    public abstract class CardsLayout : MonoBehaviour, ICardsLayout, ICardsLayout<CardListObject>
    {
        [SerializeField] [AllowNone] protected CardsSorter sorter;
        [SerializeField] [AllowNone] protected CardsValuer valuer;

        public abstract TransformData[] Calculate(CardListObject cards);

        public CardsSorter Sorter => sorter;

        public ICardsValuer Valuer => valuer;

        public void Sort(CardListObject cards, CardListObject newCards)
        {
            if (valuer != null)
            {
                // Values must be computed before sorting, since CompareValue orders by them.
                Valuer.Caculate(cards, newCards);
                cards.Sort(Valuer.CompareValue);
            }
            else if (sorter) sorter.Sort(cards);
        }

        private class SimpleLayout : ICardsLayout, ICardsLayout<CardListObject>
        {
            public void Sort(CardListObject cards, CardListObject newCards)
            {
            }

            public virtual TransformData[] Calculate(CardListObject cards)
            {
                var transformData = new TransformData[cards.Count];
                for (var i = 0; i < transformData.Length; i++)
                {
                    transformData[i].position = Vector3.zero;
                    transformData[i].rotation = Quaternion.identity;
                    transformData[i].scale = Vector3.one;
                }

                return transformData;
            }
        }

        private static SimpleLayout simpleLayout;
        /// <summary>
        /// Built on first use and then reused for every caller.
        /// </summary>
        public static ICardsLayout Simple => simpleLayout ?? (simpleLayout = new SimpleLayout());
    }
}
