/*
 * Describes a batch of card moves between areas as a serializable event-queue message, with flags
 * for history playback and reset plus optional callbacks. A batch can be cut down to a single move
 * or split into consecutive hop stages through intermediate areas. CardCmdsExt builds common
 * batches such as discarding every player's out cards or showing every hand, and CardDragModel
 * separately holds per-area drag settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameBase;
using UnityEngine;

namespace Components.Card
{
    [Serializable]
    [EventQueueMessage("", "game", Channel = "game")]
    public class CardCmds
    {
        public CardCmds()
        {
        }

        public CardCmds(CardMove[] moves, bool isHistory = false, Action<ICardObject[], CardAction> onCardsIn = null)
        {
            this.isHistory = isHistory;
            this.moves = moves;
            this.onCardsIn = onCardsIn;
        }

        public CardCmds(CardMove move, bool isHistory = false, Action<ICardObject[], CardAction> onCardsIn = null)
            : this(new[] {move}, isHistory, onCardsIn)
        {
        }

        public CardCmds(
            CardAreaType src, int srcIndex, ChinesePokerAI.TCardNo[] cards, CardAction action,
            CardAreaType dest, int destIndex, bool isHistory = false, Action<ICardObject[], CardAction> onCardsIn = null)
            : this(
                new CardMove(
                    src, srcIndex, cards, action, dest, destIndex, 0, null),
                isHistory, onCardsIn)
        {
        }

        public bool isHistory;
        public CardMove[] moves;
        public bool reset;
        public Action<ICardObject[], CardAction> onCardsIn;
        public Action onStart;

        /// <summary>
        /// The single-move command keeps isHistory but drops reset and both callbacks.
        /// </summary>
        public CardCmds SelectMove(int idx)
        {
            return new CardCmds(moves[idx], isHistory);
        }

        /// <summary>
        /// Splits every move into ids.Length + 1 hops and returns one command per hop stage, where
        /// command j holds hop j of every move. Example: moves Hand[0]-&gt;Out[0] and
        /// Hand[1]-&gt;Out[1] with ids Show[0] give command 0 with both Hand-&gt;Show hops and
        /// command 1 with both Show-&gt;Out hops. Callbacks and reset are not carried over.
        /// </summary>
        public CardCmds[] InsertArea(params CardAreaId[] ids)
        {
            // A null moves array yields stage commands with empty move arrays.
            var cmdsCount = moves == null ? 0 : moves.Length;
            var resCount = ids.Length + 1;
            var res = new CardCmds[resCount];
            for (var i = 0; i < resCount; i++)
            {
                res[i] = new CardCmds(new CardMove[cmdsCount], isHistory);
            }

            for (var i = 0; i < cmdsCount; ++i)
            {
                var cs = moves[i].InsertArea(ids);
                for (var j = 0; j < resCount; ++j)
                {
                    res[j].moves[i] = cs[j];
                }
            }

            return res;
        }

        /// <summary>
        /// The copy shares the same moves array and callbacks and only forces isHistory to true.
        /// </summary>
        public CardCmds ForceFast()
        {
            return new CardCmds()
            {
                isHistory = true,
                moves = moves,
                reset = reset,
                onCardsIn = onCardsIn,
                onStart = onStart
            };
        }

        public override string ToString()
        {
            var sb = new System.Text.StringBuilder();
            // A reset command prints only its reset marker and ignores its moves.
            if (reset)
            {
                return "CardCmds[reset]";
            }

            for (var i = 0; i < moves.SafeLength(); i++)
            {
                sb.AppendFormat("CardCmds{2}[{0}]: {1}\n", i, moves[i], isHistory ? "[history]" : "");
            }

            return sb.ToString();
        }
    }

    public static class CardCmdsExt
    {
        public static CardCmds SetOnCardsin(this CardCmds cmds, Action<ICardObject[], CardAction> onCardsIn)
        {
            cmds.onCardsIn = onCardsIn;
            return cmds;
        }

        public static CardCmds SetOnStart(this CardCmds cmds, Action onStart)
        {
            cmds.onStart = onStart;
            return cmds;
        }

        /// <summary>
        /// Each player's Out area at index i moves to the single Discard area 0; the null card list
        /// means every card in the source area.
        /// </summary>
        public static CardCmds BuildDiscardOutCards(int playerCount, bool inHistory)
        {
            var moves = new CardMove[playerCount];
            for (var i = 0; i < moves.Length; ++i)
            {
                moves[i] = new CardMove(
                    CardAreaType.Out, i, null, CardAction.DisCard, CardAreaType.Discard, 0, 0, null);
            }

            return new CardCmds(moves, isHistory: inHistory);
        }

        /// <summary>
        /// Hand number i moves from Hand[i] to dest[i], in the order the sequence yields the hands.
        /// </summary>
        public static CardCmds BuildShowHandCards(IEnumerable<ChinesePokerAI.TCardNo[]> hands, bool inHistory,
                                                  CardAreaType dest = CardAreaType.HandShow)
        {
            return new CardCmds(
                hands.Select((cs, i) => BuildShowHandMove(cs, i, dest)).ToArray(),
                isHistory: inHistory);
        }

        public static CardMove BuildShowHandMove(ChinesePokerAI.TCardNo[] hand, int index,
                                                 CardAreaType dest = CardAreaType.HandShow, object[] cardsContext = null)
        {
            return new CardMove(
                CardAreaType.Hand, index, hand, CardAction.DisCard, dest, index, 0, cardsContext);
        }
    }
    
    [Serializable]
    public struct CardDragModel
    {
        // 牌区，卡牌
        public CardAreaType cardArea;
        // 可拖动的牌区下标，对应牌区
        public int cardAreaIndex;
        // 该牌区牌可点击状态
        public bool canDrag;
        // 轮流拖动牌的大小
        public int groupLimit;

        // 判断拖动牌是否有效的回调方法，支持自定义，list -> bool
        public Func<IEnumerable<ICardObject>, bool> CanBeGroupedDelegate;

        // 也可以快速创建一个牌区的卡牌拖动数据结构
        public CardDragModel(CardAreaType cardArea, int cardAreaIndex, bool canDrag, int groupLimit = 5)
        {
            this.cardArea = cardArea;
            this.cardAreaIndex = cardAreaIndex;
            this.canDrag = canDrag;
            this.groupLimit = groupLimit;
            // The grouping callback starts null; this constructor takes no callback.
            this.CanBeGroupedDelegate = null;
        }
    }
}
