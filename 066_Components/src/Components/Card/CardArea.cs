using System;
using System.Collections.Generic;
using System.Linq;
using Components.Attributes;
using Components.Card.Layout;
using CsProtoBuf;
using Extensions;
using UnityEngine;
using static PokerGames.BT.Script.ExtendPokerCard;
using System.Collections;

namespace Components.Card
{
    public class CardArea : MonoBehaviour
    {
        [SerializeField] private CardAreaType cardAreaType;
        [SerializeField] private int cardAreaIndex;
        [SerializeField, AllowNone] private CardsLayout layout;
        [SerializeField, AllowNone] private CardsAnimation animDefault;
        [SerializeField, AllowNone] private CardsAnimation animFast;
        [ArrayLabel(typeof(CardAction))]
        [SerializeField] private CardsAnimation[] anims;
        [SerializeField] private bool autoReSort;
        [SerializeField] private bool useReversedOrderToFind;
        [SerializeField] private bool usingDarkCard;
        [SerializeField, AllowNone] private CardObject cardPref;
        [SerializeField, AllowNone] private Transform cardRoot;
        [SerializeField] private List<CardFiner.CardFinder> cardFinders;

        [SerializeField] private List<CardAreaListener> listeners;

        public Transform CardRoot {
            get
            {
                if (cardRoot != null)
                {
                    return cardRoot;
                }

                return this.transform;
            }
            set
            {
                cardRoot = value;
            }
        }
        public ICardsLayout safeLayout
        {
            get
            {
                // With no layout assigned, the shared simple layout is used, so callers never get
                // null.
                return layout ?? CardsLayout.Simple;
            }
            // A layout that is not a CardsLayout is stored as null, which makes reads fall back to
            // the simple layout.
            set { layout = value as CardsLayout; }
        }

        /// <summary>
        /// The fast animation is a single slot shared by all actions. Otherwise an action with no
        /// slot in the anims array replaces the default animation instead.
        /// </summary>
        public void ReplaceAnim(CardsAnimation animation, CardAction action, bool fast)
        {
            if (fast)
            {
                animFast = animation;
            }
            else
            {
                if (action >= 0 && (int) action < anims.Length)
                {
                    anims[(int) action] = animation;
                }
                else
                {
                    animDefault = animation;
                }
            }
        }

        public CardsAnimation GetRuntimeAnimation(CardAction action, bool fast)
        {
            if (fast)
            {
                return animFast;
            }

            if (action >= 0 && (int) action < anims.Length)
            {
                return anims[(int) action];
            }

            return animDefault;
        }

        public bool SetHostColor(ChinesePokerAI.TCardColor color)
        {
            // Only an assigned layout has a sorter, so without one the colour is not stored and no
            // re-sort happens.
            if (!layout)
            {
                return false;
            }

            layout.Sorter.SetHostColor(color);
            ReSort();
            return true;
        }

        public CardAreaType areaType => cardAreaType;
        public int areaIndex => cardAreaIndex;

        /// <summary>
        /// Listeners are told before the re-sort, so they see the area already empty. Layout
        /// changers rely on this order.
        /// </summary>
        public CardListObject OutAllCard()
        {
            var res = new CardListObject();
            res.AddRange(cards);
            cards.Clear();
            OnCardsOut(res);
            ReSort();
            return res;
        }

        /// <returns>如果 card1 与 card2 匹配，则返回 true。否则返回 false。</returns>
        private bool CardIdEquals(object card1, object card2)
        {
            // Two nulls count as equal. A null card1 against a non-null card2 does not match.
            if (card1 == null && card2 == null)
            {
                return true;
            }

            if (card1 == null)
            {
                return false;
            }

            var card1Id = card1.GetCardId();
            var card2Id = card2.GetCardId();
            return card1Id.Equals(card2Id);
        }

        /// <summary>
        /// This is the fallback when no finder matched. It runs lazily and takes one card per
        /// requested number, trying a context id first, then a selected card of that value, then
        /// any card of that value, then a face-down card (value 0) when dark cards are used, and
        /// finally a new card. It yields null when nothing fits and no prefab is set.
        /// </summary>
        private IEnumerable<ICardObject> PopOrCreateCardsByDefault(
            ChinesePokerAI.TCardNo[] data, 
            object[] context,
            Func<ICardObject> creator)
        {
            for (int i = 0; i < data.Length; i++)
            {
                var removeContext = context.SafeGetWithDefault(i);
                var removeContextId = removeContext.GetCardId();

                ICardObject card = null;

                if (removeContextId != null)
                {
                    card = cards.Find(c => c.HasId(removeContextId), useReversedOrderToFind);

                    // In the Init area, cards are expected to be missing and are created, so a
                    // failed id lookup is not logged there.
                    if (card == null && cardAreaType != CardAreaType.Init)
                    {
                        
                        DebugWrapper.LogError(string.Format("[{0}-{1}] Can't find card id {2}.\nout-ctx={3}\ncards-ctx={4}", 
                            cardAreaType, cardAreaIndex, 
                            removeContextId, 
                            string.Join(",", context.Select(o => o.GetCardStr())),
                            string.Join(",", cards.Select(o => o.CardContext.GetCardStr()))
                        ));
                    }
                }

                if (card == null)
                {
                    card = cards.Find(c =>
                                             c.Value == (int) data[i] && c.isSelected,
                                          useReversedOrderToFind) ??
                                      cards.Find(c => c.Value == (int) data[i], useReversedOrderToFind);
                }

                if (card != null)
                {
                    cards.Remove(card);
                }

                // Hidden cards carry value 0, so any face-down card can stand in for the requested
                // one; it is then given the real value below.
                if (card == null && usingDarkCard)
                {
                    // Find Unknown card
                    card = cards.Find(c => c.Value == 0, useReversedOrderToFind);
                    if (card != null)
                    {
                        cards.Remove(card);
                    }
                }

                if (card == null && cardPref != null)
                {
                    card = creator();
                    // Add in card
                    card.transform.SetParent(CardRoot, false);
                    card.transform.localPosition = Vector3.zero;
                    card.transform.localRotation = Quaternion.identity;
                    card.transform.localScale = Vector3.one;
                }

                if (card != null)
                {
                    if (cardAreaType != CardAreaType.Init)
                    {
                        var oldId = card.CardContext.GetCardId();
                        if (oldId != null && !oldId.Equals(removeContextId))
                        {
                            DebugWrapper.LogError(string.Format("[{0}-{1}] Card Id change to {2} from {3}",
                                cardAreaType, cardAreaIndex, removeContext.GetCardStr(), card.CardContext.GetCardStr()));
                        }
                    }

                    // The outgoing context and value overwrite the card's old ones. This is how a
                    // reused face-down card is revealed.
                    card.CardContext = removeContext;
                    card.Value = (int) data[i];
                }

                yield return card;
            }
        }

        public CardListObject OutCard(
            ChinesePokerAI.TCardNo[] data,
            object[] context,
            CardAction cardAction,
            Func<ICardObject> creator)
        {
            // A null list means every card leaves the area.
            if (data == null)
            {
                return OutAllCard();
            }

            var outCards = new CardListObject();
            
            // The finders' result is used only when it has exactly as many cards as requested;
            // otherwise the default pop-or-create search runs.
            if(FindCards(data, cardAction, out var findCards))
            {
                foreach (var findCard in findCards)
                {
                    cards.Remove(findCard);
                    outCards.Add(findCard);
                }
            }
            else
            {
                // AddRange is what runs the lazy enumerator; the cards are removed from this area
                // only at this point.
                outCards.AddRange(PopOrCreateCardsByDefault(data, context, creator));
            }

            // The selection is cleared on the cards that stay behind, so an earlier pick does not
            // bias the next search.
            cards.ForEach(c => c.isSelected = false);

            OnCardsOut(outCards);

            if (autoReSort)
            {
                ReSort();
            }

            return outCards;
        }

        public float InCard(CardListObject card, bool needFast)
        {
            var inAction = card.cardsAction;
            
            card.ForEach(AddInCard);

            ICardsAnimation anim = animDefault ?? CardsAnimation.Simple;

            // Fast mode ignores the per-action animations. A null entry in anims falls back to the
            // default animation.
            if (needFast)
            {
                anim = animFast ?? CardsAnimation.Direct;
            }
            else if (inAction >= 0 && (int) inAction < anims.Length)
            {
                anim = anims[(int) inAction] ?? anim;
            }

            // Cards are already in the list when PreIn fires, so listeners count the new total.
            // LayoutChangerByCount and OutCardLayoutChanger depend on this.
            OnCardsPreIn(card);
            var res = anim.Run(cards, card, safeLayout);
            OnCardsIn(card, res);

            return res;
        }

        // card 是 放进牌堆的数据，设置好父节点
        private void AddInCard(ICardObject card)
        {
            if (card == null)
            {
                return;
            }

            // Incoming cards are reset to face-up, unselected and default colour, whatever state
            // they left their old area in.
            card.isSelected = false;
            card.isCovered = false;
            card.ColorMode = CardColor.Default;
            card.cardArea = this;
            // SetParent with true keeps the world position, so the animation starts from where the
            // card was.
            card.transform.SetParent(CardRoot, true);
            card.SetLayer(LayerMask.NameToLayer("Cards"));
            cards.Add(card);
        }

        public float ReSort(bool fast = false)
        {
            var anim = fast? (animFast ?? CardsAnimation.Direct) : (animDefault ?? CardsAnimation.Simple);
            var res = anim.Run(cards, null, safeLayout);
            OnCardsResort(res);

            return res;
        }

        private CardListObject cards = new CardListObject();

        // ! 重置牌区，会回收所有卡牌
        public void Reset(Action<ICardObject> destroy = null)
        {
            // Cards go through OutAllCard, so listeners such as the effect appender can clean up
            // before the objects are destroyed.
            OutAllCard().ForEach(c =>
            {
                if (destroy != null)
                {
                    destroy(c);
                }
                else
                {
                    UnityEngine.Object.Destroy(c.transform.gameObject);
                }
            });
        }

        /// <summary>
        /// Every card object is replaced by a new one that keeps its value and context. The old
        /// objects are dropped from the list but not destroyed here.
        /// </summary>
        public void Rebuild(Func<ICardObject> creator)
        {
            int i;
            var resortCards = cards.ToArray();
            cards.Clear();
            for (i = 0; i < resortCards.Length; i++)
            {
                var ricard = resortCards[i];
                var newObj = creator();
                newObj.Value = ricard.Value;
                newObj.CardContext = ricard.CardContext;
                AddInCard(newObj);
            }
            ReSort(true);
        }

        /// <summary>
        /// ! 设置牌区父节点
        /// </summary>
        /// <param name="root"></param>
        /// <param name="refresh"> 是否需要刷新已有牌 </param>
        public void SetRoot(Transform root, bool refresh)
        {
            cardRoot = root;

            if(refresh)
            {
                cards.ForEach(c => {
                    c.transform.parent = CardRoot;
                });

                // Moving to a new parent changes the local positions, so the cards are snapped
                // instead of animated.
                ReSort(true);   // 使用瞬移动画
            }
        }

        private bool FindCards(ChinesePokerAI.TCardNo[] cardNos, CardAction cardAction, out ICardObject[] findResult)
        {
            findResult = null;
            // Finders are tried in order. A finder that throws is logged and skipped, so one bad
            // finder cannot block the move.
            foreach (var finder in cardFinders)
            {
                try
                {
                    if (finder.FindInCardList(cards, cardAction, cardNos, out findResult))
                    {
                        if (findResult.Length != cardNos.Length)
                        {
                            continue;
                        } 
                        return true;
                    }
                }
                catch (Exception e)
                {
                    DebugWrapper.LogExceptionWithExtraMessage(e, "cardFinder Invoke Error");
                }
            }
            return false;
        }

        /// <summary>
        /// Null entries are skipped, so destroyed serialized listeners do not break the dispatch.
        /// </summary>
        private IEnumerable<ICardAreaListener> Listeners =>
            listeners.Concat(_dynamicListeners.Values).Where(l => l != null);

        private readonly Dictionary<string, ICardAreaListener> _dynamicListeners = new Dictionary<string, ICardAreaListener>();

        /// <param name="key">监听器KEY。若此时已存在同KEY监听器，旧监听器将会被覆盖。</param>
        /// <param name="listener">监听器</param>
        /// <returns> 此时是否已存在同KEY监听器。</returns>
        public bool RegisterListener(string key, ICardAreaListener listener)
        {
            // Registering again with the same key replaces the old listener, and the return value
            // reports that a replacement happened.
            var exist = _dynamicListeners.ContainsKey(key);
            _dynamicListeners[key] = listener;
            return exist;
        }

        /// <returns> 操作时是否已存在同KEY监听器。</returns>
        public bool UnRegisterListener(string key)
        {
            return _dynamicListeners.Remove(key);
        }
        
        private void OnCardsOut(CardListObject outCards)
        {
            foreach (var l in Listeners)
            {
                // Each listener is isolated, so one exception does not stop the others or the move
                // itself.
                try
                {
                    l.OnCardsOut(cards, outCards);
                }
                catch (Exception e)
                {
                    DebugWrapper.LogExceptionWithExtraMessage(e, $"[CardArea] 分发OnCardsOut事件时发生异常：{l}");
                }
            }
        }

        private void OnCardsPreIn(CardListObject inCards)
        {
            foreach (var l in Listeners)
            {
                try
                {
                    l.OnCardsPreIn(cards, inCards);
                }
                catch (Exception e)
                {
                    DebugWrapper.LogExceptionWithExtraMessage(e, $"[CardArea] 分发OnCardsPreIn事件时发生异常：{l}");
                }
            }
        }

        private void OnCardsIn(CardListObject inCards, float time)
        {
            foreach (var l in Listeners)
            {
                try
                {
                    l.OnCardsIn(cards, inCards, time);
                }
                catch (Exception e)
                {
                    DebugWrapper.LogExceptionWithExtraMessage(e, $"[CardArea] 分发OnCardsIn事件时发生异常：{l}");
                }
            }
        }

        private void OnCardsResort(float time)
        {
            foreach (var l in Listeners)
            {
                try
                {
                    l.OnCardsResort(cards, time);
                }
                catch (Exception e)
                {
                    DebugWrapper.LogExceptionWithExtraMessage(e, $"[CardArea] 分发OnCardsResort事件时发生异常：{l}");
                }
            }
        }

        public ICardObject[] selectingCards => cards.FindAll(c => c.isSelected).ToArray();
        public List<ICardObject> Cards => cards;

        public ICardObject[] FindCards(ChinesePokerAI.TCardNo card, bool isSelected)
        {
            // Passing isSelected true returns the selected cards of that value; false returns the
            // unselected ones.
            return cards.FindAll(c => c.Value == (int) card && isSelected ^ !c.isSelected).ToArray();
        }
        
        public List<ICardObject> FindCards(int cardFace)
        {
            return cards.FindAll(c => c.Value == cardFace);
        }
    }
}
