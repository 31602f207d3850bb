/*
 * Builds the card-ranking function that Move.SubMatch calls when it must choose some of several
 * cards that meet one condition. The returned closure orders the candidates by where their card id
 * sits in a pool list. It then moves cards found in an avoid list to the back and keeps the first
 * count. NotFilter is the variant that prefers nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Components.Card;
using PokerGames.BT.Script;

namespace Common
{
    /// <summary>
    /// 选牌优化
    /// </summary>
    public class CardsFilter
    {
        public delegate IEnumerable<object> FilterFn(Move rule, IList<object> cards, int count);
        /// <summary>
        /// Returning nothing leaves the whole choice to the caller, and SubMatch then fills the
        /// count in candidate order.
        /// </summary>
        public static IEnumerable<object> NotFilter(Move rule, IList<object> cards, int count) => Array.Empty<object>();

        /// <summary>
        /// 构建选牌优化函数
        /// <para>
        /// 选牌优化包括：
        /// 1. 顺序优化：按搜索顺序
        /// 2. 优先手牌左侧的牌（快速断牌）
        /// 3. 优先避免引用稀有牌
        /// </para>
        /// </summary>
        public FilterFn BuildFilter(IReadOnlyList<ICardObject> pool, IReadOnlyList<object> avoid)
        {
            return (rule, cards, count) =>
            {
                IEnumerable<object> cs = cards;
                // A card whose id is not in pool gets key -1, so it sorts before every card that
                // is found.
                if (pool != null) cs = cs.OrderBy(p => {
                    object id = ExtendPokerCard.GetCardId(p);
                    return IndexOf(pool, c => ExtendPokerCard.HasId(c, id));
                });
                // OrderBy is stable, so this pass puts avoided cards last and keeps pool order
                // within each half; e.g. pool keys A=2, B=0, C=1 with B avoided give C, A, B, and
                // count 2 returns C, A.
                if(avoid != null) cs = cs.OrderBy(p => avoid.Contains(p) ? 1 : 0);

                return cs.Take(count);
            };
        }

        private int IndexOf<T>(IReadOnlyList<T> hand, Func<T, bool> predicate)
        {
            for (int i = 0; i < hand.Count; i++)
            {
                if (predicate(hand[i])) return i;
            }
            return -1;
        }

        private bool IsInValidGroup(IEnumerable<ICardObject> pool, object poker)
        {
            var cardId = ExtendPokerCard.GetCardId(poker);
            // 查找
            var one = pool?.FirstOrDefault(c => ExtendPokerCard.HasId(c, cardId));
            return IsInValidGroup(one);
        }

        private bool IsInValidGroup(ICardObject card)
        {
            var cardCtx = card?.CardContext;
            if (cardCtx == null) return false;
            return NewGameCardAdvisor.IsInUserGroup(cardCtx) && NewGameCardAdvisor.IsValidGroupComb(cardCtx);
        }
    }
}
