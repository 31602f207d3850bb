/*
 * Represents one transfer of cards from a source area slot to a destination slot under a card
 * action, with optional per-card context objects and an extra info number. InsertArea turns one
 * move into a chain of hops through given areas, and CardInfoFormater turns both card number kinds
 * into the TCardNo[] a move stores.
 */
using System;
using System.Linq;
using ChinesePokerAI;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ScripCardType;

namespace Components.Card
{
    /// <summary>
    /// X是单张索引
    /// </summary>
    [Serializable]
    public struct CardAreaId
    {
        public CardAreaType type;
        public int idx;
        public CardAreaId(CardAreaType type, int idx = 0)
        {
            this.type = type;
            this.idx = idx;
        }
    }

    [Serializable]
    public struct CardMove
    {
        public CardAreaType src;
        public int srcIndex;
        /// <summary>
        /// Null means all cards of the source, which ToString prints as all and CardArea.OutCard
        /// handles by emptying the area.
        /// </summary>
        public TCardNo[] cards;
        /// <summary>
        /// Only copied and printed here, not interpreted.
        /// </summary>
        public int cardsInfo;
        public object[] cardsContext;
        public CardAction action;
        public CardAreaType dest;
        public int destIndex;
        public override string ToString()
        {
            string cardsInfo = cards == null ? "all" : string.Join(",", cards.Select(c => (int)c));
            return $"{src}[{srcIndex}] => {dest}[{destIndex}] ({action}-{this.cardsInfo}): {cardsInfo}";
        }
        public CardMove(CardAreaType src, int srcIndex, TCardNo[] cards, CardAction action, CardAreaType dest, int destIndex, int cardsInfo = 0,
            object[] cardsContext = null)
        {
            this.src = src;
            this.srcIndex = srcIndex;
            // For a TCardNo[] Format returns the same array, so the move shares it with the
            // caller.
            this.cards = cards.Format();
            this.cardsInfo = cardsInfo;
            this.action = action;
            this.dest = dest;
            this.destIndex = destIndex;
            this.cardsContext = cardsContext;
        }
        /// <summary>
        /// Builds ids.Length + 1 hops: the first starts at this source, each later hop starts where
        /// the previous one ended, and the last ends at this destination. Example: ids A, B give
        /// src-&gt;A, A-&gt;B, B-&gt;dest; no ids give a single copy of this move.
        /// </summary>
        public CardMove[] InsertArea(params CardAreaId[] ids)
        {
            var n = new CardMove[ids.Length + 1];
            for(int i = 0; i < n.Length; i++)
            {
                if(i == 0)
                {
                    n[i].src = this.src;
                    n[i].srcIndex = this.srcIndex;
                }
                else
                {
                    n[i].src = ids[i - 1].type;
                    n[i].srcIndex = ids[i - 1].idx;
                }
                // Every hop shares the same cards and context arrays.
                n[i].cards = this.cards;
                n[i].cardsInfo = this.cardsInfo;
                n[i].cardsContext = this.cardsContext;
                n[i].action = this.action;
                if (i == n.Length - 1)
                {
                    n[i].dest = this.dest;
                    n[i].destIndex = this.destIndex;
                }
                else
                {

                    n[i].dest = ids[i].type;
                    n[i].destIndex = ids[i].idx;
                }
            }
            return n;
        }
    }


    public static class CardInfoFormater
    {
        public static TCardNo[] Format(this TCardNo[] cards)
        {
            return cards;
        }
        /// <summary>
        /// 先统一两种牌型
        /// </summary>
        /// <param name="cards"></param>
        /// <returns></returns>
        public static TCardNo[] Format(this TScripCardNo[] cards)
        {
            // Each script card number is cast to TCardNo element by element into a new array.
            return Array.ConvertAll(cards, c => (TCardNo)c);
        }

        /// <summary>
        /// 先统一两种牌型
        /// </summary>
        /// <param name="cards"></param>
        /// <returns></returns>
        public static TCardNo[] Format(this List<TScripCardNo> cards)
        {
            return cards.ToArray().Format();
        }
    }
}
