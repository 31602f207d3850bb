/*
 * Reuses card objects: Create reactivates a card from deadCards and resets its colour and fx, or
 * instantiates defaultPrefab when none is available. Destroy clears a card's area and value, hides
 * it and puts it under cacheRoot for reuse. allCards records every instantiated card, so LiveCards
 * is allCards minus the dead ones.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Common;
using System.Linq;
using ViewComponents.Runtime.Script.Ext;
namespace Components.Card
{
    [Serializable]
    public class CardPool
    {
        [SerializeField]
        ///对象池中不存在的牌使用这个预设创造
        public CardObject defaultPrefab;
        [SerializeField]

        ///释放对象池中不存在的牌时回收到这个物体之下，不设置则默认为对象池中设置的物体
        Transform cacheRoot;

        HashSet<ICardObject> allCards = new HashSet<ICardObject>();
        HashSet<ICardObject> deadCards = new HashSet<ICardObject>();
        public List<ICardObject> AllCards => allCards.ToList();
        public ICardObject Create()
        {
            if (deadCards.Count > 0)
            {

                // HashSet order is unspecified, so any dead card may be reused.
                var card = deadCards.First();
                deadCards.Remove(card);
                // A dead entry whose object was destroyed is dropped, and a new card is
                // instantiated instead.
                if (card.monoBehaviour != null)
                {
                    card.monoBehaviour.gameObject.SetActive(true);
                    card.ColorMode = CardColor.Default;
                    var fx = card.GetFx();
                    if (fx != null) fx.ResetAll();
                    return card;
                }
            }
            var item = UnityEngine.Object.Instantiate(defaultPrefab);
            allCards.Add(item);
            return item;
        }
        public ICardObject Create(ref List<ICardObject> newCards)
        {
            var card = Create();
            // The list is created on first use, so callers can pass null.
            newCards = newCards ?? new List<ICardObject>();
            newCards.Add(card);
            return card;
        }
        public void Destroy(ICardObject card)
        {
            if (card == null) return;
            card.cardArea = null;
            card.ValueInCards = CardValue.None;
            // A card whose MonoBehaviour is gone is not added to deadCards and is never reused.
            if (card.monoBehaviour != null)
            {
                card.monoBehaviour.gameObject.SetActive(false);
                card.transform.SetParent(cacheRoot);
                deadCards.Add(card);
            }
        }
        public void Clear()
        {
            // Only inactive cards are destroyed; live cards stay in the scene but are no longer
            // tracked by allCards.
            deadCards.ForEach(c => {
                if (c.monoBehaviour != null)
                {
                    c.monoBehaviour.gameObject.SafeDestroy();
                }
            });
            deadCards.Clear();
            allCards.Clear();
        }
        /// <summary>
        /// 在场的牌
        /// </summary>
        public IEnumerable<ICardObject> LiveCards => allCards.Except(deadCards).Where(c => c != null);
    }
}
