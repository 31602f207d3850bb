/*
 * For a Ti action whose requested card numbers are all crBack, finds a card group of that size
 * whose cards all have Value 0; otherwise it finds nothing.
 */
using System.Linq;
using UnityEngine;

namespace Components.Card.CardFiner
{
    /// <summary>
    /// 找提到的未知牌
    /// </summary>
    public class FindUnknownTiSource : CardFinder
    {
        public override bool FindInCardList(CardListObject cards, CardAction cardAction, ChinesePokerAI.TCardNo[] cardNo, out ICardObject[] findResult)
        {
            if (cardAction == CardAction.Ti && cardNo.Length != 0)
                if (cardNo.All(c => c == ChinesePokerAI.TCardNo.crBack))
                {
                    // Groups by ValueInCards.groupId and takes the first qualifying group, so
                    // three crBack entries match the first three-card group whose values are all
                    // 0.
                    var result = cards
                        .GroupBy(c => c.ValueInCards.groupId)
                        .Where(g => g.All(c => c.Value == 0) && g.Count() == cardNo.Length).FirstOrDefault();
                    findResult = result == null ? null : result.ToArray();
                    return findResult != null;
                }
            findResult = null;
            return false;
        }
    }
}
