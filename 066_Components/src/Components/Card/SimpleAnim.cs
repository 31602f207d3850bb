/*
 * Provides a minimal card animation that ignores events and highlighting. Run sorts the cards
 * through the layout, asks it for target transforms, and tweens each card to them over the
 * configured time, or sets them at once when the time is 0. Both Run and GetBlockTime report that
 * same time.
 */
using UnityEngine;
using DG.Tweening;

namespace Components.Card
{
    public abstract partial class CardsAnimation
    {
        class SimpleAnim : ICardsAnimation
        {
            public SimpleAnim(float runTime)
            {
                time = runTime;
            }

            float time;
            public float GetBlockTime(CardListObject cards, CardListObject newCards, ICardsLayout layout)
            {
                return time;
            }

            public float timeBlock
            {
                get
                {
                    return time;
                }
            }

            public float Run(CardListObject cards, CardListObject newCards, ICardsLayout layout)
            {
                if (cards.IsEmpty)
                {
                    // An empty list returns 0 without touching the layout, though GetBlockTime
                    // still reports the configured time.
                    return 0;
                }

                // Sorting first makes the indices of datum line up with the order of cards.
                layout.Sort(cards, newCards);
                var datum = layout.Calculate(cards);
                for (int idx = 0; idx < cards.Count; idx++)
                {
                    var card = cards[idx];
                    var data = datum[idx];
                    // Stops any running tweens on the card, so an older tween does not override
                    // the new target.
                    card.transform.DOKill();
                    if (time > 0)
                    {
                        card.transform.DOLocalRotateQuaternion(data.rotation, time);
                        card.transform.DOLocalMove(data.position, time);
                        card.transform.DOScale(data.scale, time);
                    }
                    else
                    {
                        card.transform.localRotation = data.rotation;
                        card.transform.localPosition = data.position;
                        card.transform.localScale = data.scale;
                    }
                }
                return time;
            }

            void Exec(CardListObject cards, ICardsLayout layout)
            {
            }
        }

    }
}
