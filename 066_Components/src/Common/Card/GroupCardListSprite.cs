/*
 * Orders a card list first by a subclass-defined group id and then within each group. SortCard
 * does nothing for SortType.None, uses a SortUtility method when one exists for SortType, and
 * otherwise falls back to Compare. It updates sibling indices after either sort. CalcGroupCount
 * counts the distinct group ids.
 */
using System.Collections.Generic;
using Components.Card;
using System;
using UnityEngine;

namespace Common.Card
{
    /// <summary>
    /// 分组排列的卡牌
    /// </summary>
    public abstract class GroupCardListSprite : CardListSprite
    {
        /// <summary>
        /// 把牌分为不同组
        /// </summary>
        /// <param name="card"></param>
        /// <returns></returns>
        public abstract int Group(CardSpriteBase card);

        /// <summary>
        /// Lower group ids sort first, e.g. group 0 before group 2.
        /// </summary>
        protected virtual int GroupCompare(CardSpriteBase card1, CardSpriteBase card2)
        {
            return Group(card1) - Group(card2);
        }

        protected virtual int InnerGroupCompare(CardSpriteBase card1, CardSpriteBase card2)
        {
            // Within a group the higher Value comes first, e.g. 12 before 5.
            return card2.Value - card1.Value;
        }

        int Compare(CardSpriteBase x, CardSpriteBase y)
        {
            var first = GroupCompare(x, y);
            if (first != 0) return first;

            var second = InnerGroupCompare(x, y);
            return second;
        }

        public override void SortCard()
        {
            if (SortType == SortType.None)
                return;

            // A registered sort method for SortType takes precedence over the group ordering.
            var method = SortUtility<CardSpriteBase>.GetSortMethod(SortType);
            if (method != null)
            {
                method.Sort(Cards);
            }
            else
            {
                Cards.Sort(Compare);
            }

            // Runs after either sort so the display order follows the reordered Cards list.
            UpdateSiblingIndex();
        }
        public int CalcGroupCount()
        {
            // Counts distinct ids; for example, cards in groups 0, 1, 1, 3 give 3.
            var groups = new HashSet<int>();
            foreach (var card in Cards)
            {
                var g = Group(card);
                if (!groups.Contains(g))
                {
                    groups.Add(g);
                }
            }
            return groups.Count;
        }
    }
}
