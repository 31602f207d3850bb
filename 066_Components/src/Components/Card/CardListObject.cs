/*
 * Card list that moves between areas as one unit and carries the cardsInfo and cardsAction that
 * CardManager copies from a move. Helpers read card numbers from a range, count matches, and find
 * the first match from either end.
 */
using ChinesePokerAI;
using System.Collections.Generic;
using UnityEngine;
namespace Components.Card
{
    /// <summary>
    /// 牌列，我们的所有牌移动必须以牌列为单位
    /// </summary>
    public class CardListObject : List<ICardObject>
    {
        public bool IsEmpty => this.Count == 0;

        /// <summary>
        /// 牌的额外信息，比如可以用priority表示是否优先
        /// </summary>
        public int cardsInfo;

        public CardAction cardsAction;
        /// <summary>
        /// Reads positions index to index + Count - 1, which must all lie in the list.
        /// </summary>
        public TCardNo[] GetCardNos(int index, int Count)
        {
            var arr = new TCardNo[Count];
            for (int i = 0; i < Count; i++)
            {
                arr[i] = (TCardNo)this[index + i].Value;
            }
            return arr;
        }

        public int CountAll(System.Predicate<ICardObject> match)
        {
            int i = 0;
            foreach(var c in this)
            {
                if (match(c)) i++;
            }
            return i;
        }
        public ICardObject Find(System.Predicate<ICardObject> match, bool reversedOrder)
        {
            for (int i = 0; i < this.Count; i++)
            {
                // When reversed, j walks from the last card down to the first.
                int j = reversedOrder ? (this.Count - 1 - i) : i;
                if (match(this[j])) return this[j];
            }
            return null;
        }
    }
}
