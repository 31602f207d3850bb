/*
 * Static helpers that link on-screen card objects to their card data: an equality comparer by card
 * id, lookups of a card's area, context and group mates, a combination-type check on move data,
 * and a printer for card lists. The lookups that test for an ICardObject return null or false when
 * given anything else.
 */
using System.Collections.Generic;
using System.Linq;
using Components.Card;
using Nornerio.Bamboo;
using Nornerio.ClojureTool;
using PokerGames.BT.Script;
using TCardNo = ChinesePokerAI.TCardNo;

namespace Common
{
    public static class PokerCardUtils
    {
        public class PokerIdEqualityComparer: IEqualityComparer<object>
        {
            /// <summary>
            /// Two cards are equal when their ids are equal, and the hash uses that same id, so
            /// hash sets and dictionaries treat copies of one card as a single entry.
            /// </summary>
            public bool Equals(object x, object y)
            {
                return object.Equals(x.GetCardId(), y.GetCardId());
            }

            public int GetHashCode(object obj)
            {
                return obj.GetCardId().GetHashCode();
            }
        }

        public static readonly PokerIdEqualityComparer PokerIdComparer = new PokerIdEqualityComparer();

        /// <summary>
        /// 获取同步牌的数据。
        /// </summary>
        /// <param name="groupCheck"> true: 如果同步牌不是同步的 则返回空同步牌</param>
        /// <returns>是否获取成功</returns>
        public static bool TryGetSameGroupCards(object poker, bool groupCheck, out IList<object> sameGroupCards)
        {
            if (poker is ICardObject cd)
            {
                // With groupCheck off the in-group flag is ignored; with it on, a card not flagged
                // as in-group gets an empty list, yet the method still returns true.
                bool inGroup = !groupCheck || cd.CardContext.Get("in-group?").CastBool(false);
                // Group mates are the other cards in the same area that share the groupId,
                // returned as their card contexts and never including the card itself.
                sameGroupCards = inGroup ? (IList<object>)cd.cardArea.Cards
                    .Where(c => c != cd && c.ValueInCards.groupId == cd.ValueInCards.groupId)
                    .Select(c => c.CardContext)
                    .ToList() : System.Array.Empty<object>();
                return true;
            }
            sameGroupCards = null;
            return false;
        }

        /// <summary>
        /// 获取同区域的牌
        /// </summary>
        public static IReadOnlyList<ICardObject> GetCardsInSameArea(object poker)
        {
            if (poker is ICardObject cd)
            {
                return cd.cardArea.Cards;
            }
            return null;
        }

        /// <summary>
        /// 获取卡牌上下文
        /// </summary>
        public static object GetCardContext(object poker)
        {
            if (poker is ICardObject cd)
            {
                return cd.CardContext;
            }
            return null;
        }

        public static bool IsCombiType(object move, clojure.lang.Keyword combiType)
        {
            return combiType.Equals(move.Get(Clj.Keyword("combi-type")).Get(Clj.Keyword("combi-type")));
        }

        public static bool IsSelectMove(object poker)
        {
            return poker is ICardObject cd && cd.isSelected;
        }

        public static string FormatCards(IEnumerable<object> pokers)
        {
            // A null list gives null rather than an empty string; each card is printed with PrnStr
            // and joined with ", ".
            return pokers == null ? null : Formatter.Format(pokers.Select(Clj.PrnStr), ", ");
        }
    }
}
