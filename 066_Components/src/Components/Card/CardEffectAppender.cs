/*
 * Attaches a visual effect to each card entering an area, picked by the entry's card action, and
 * removes it when the card leaves. The spawn can be delayed by a share of the entry animation
 * time, in which case a coroutine spawns it later. caches maps each card to its live effect object
 * or pending coroutine, so a later entry or exit can stop or destroy what was there before.
 */
using System.Collections;
using System.Collections.Generic;
using GameBase.EngineImport;
using UnityEngine;

namespace Components.Card
{
    public class CardEffectAppender : CardAreaListener
    {
        /// <summary>
        /// One entry per card; an older entry is stopped or destroyed before a new one replaces it.
        /// </summary>
        private Dictionary<ICardObject, Effect> caches = new Dictionary<ICardObject, Effect>();

        /// <summary>
        /// Fraction of the entry animation time to wait before spawning. Example: inTime 0.4 and
        /// addTime 0.5 give a 0.2 second delay; addTime 0 spawns at once.
        /// </summary>
        public float addTime;

        [ArrayLabel(typeof(CardAction))]
        public Transform[] actionEffect;

        public override void OnCardsIn(CardListObject currentCards, CardListObject inCards, float inTime)
        {
            var index = (int) inCards.cardsAction;
            // Actions without a slot, or whose slot holds no prefab, add no effect.
            if (index < 0 || index >= actionEffect.Length || actionEffect[index] == null)
            {
                return;
            }

            var effectRef = actionEffect[index];
            AddEffects(effectRef, inCards, inTime * addTime);
        }

        public override void OnCardsOut(CardListObject currentCards, CardListObject outCards)
        {
            foreach (var outCard in outCards)
            {
                if (DestroyEffect(outCard))
                {
                    caches.Remove(outCard);
                }
            }
        }

        public void AddEffects(
            Transform pref,
            CardListObject inCards,
            float addTime)
        {
            // Delays under 0.01 s spawn at once. Each delayed card starts a coroutine that later
            // spawns the effect for that card only.
            var instant = addTime < 0.01f;
            foreach (var inCard in inCards)
            {
                Effect effect = new Effect();

                if (instant)
                {
                    var eff = Instantiate(pref);
                    eff.SetParent(inCard.transform, false);
                    effect.obj = eff;
                }
                else
                {
                    var card = inCard;
                    var corout = PureCoroutine.Delay(() => {
                        var eff = Instantiate(pref);
                        eff.SetParent(card.transform, false);
                        // When the delay ends, the entry is replaced by one holding only the
                        // object, so a later DestroyEffect destroys it instead of stopping a
                        // finished coroutine.
                        caches[card] = new Effect { obj = eff };
                    }, addTime);
                    StartCoroutine(corout);
                    effect.coroutine = corout;
                }
                
                // Any previous effect for this card is stopped or destroyed before the new entry
                // is stored.
                if (DestroyEffect(inCard))
                {
                    caches[inCard] = effect;
                }
                else
                {
                    caches.Add(inCard, effect);
                }
            }
        }

        /// <summary>
        /// Returns whether the card had an entry; the entry itself stays in caches for the caller
        /// to replace or remove.
        /// </summary>
        public bool DestroyEffect(ICardObject card)
        {
            if (caches.ContainsKey(card))
            {
                Effect cache = caches[card];

                if (cache.coroutine != null)
                {
                    StopCoroutine(cache.coroutine);
                }
                
                if (cache.obj != null)
                {
                    Destroy(cache.obj.gameObject);
                }

                return true;
            }

            return false;
        }

        private struct Effect
        {
            public Transform obj;
            public IEnumerator coroutine;
        }
    }
}
