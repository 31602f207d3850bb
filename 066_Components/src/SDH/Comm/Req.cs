/*
 * Builds the client request messages for this game: a score choice, a set of base cards, a host
 * type choice, a give-up and a card play. Each request is a struct that implements IRequest and
 * carries an event-queue channel attribute and a header attribute. Assemble hands the struct and
 * an ordered array of its field values to CommHelper.Assemble, which returns the message as a list
 * of strings. Card arrays are turned into one string with GameImport.cardNoArrayToString before
 * they are passed on.
 */
using ChinesePokerAI;
using ChinesePokerAI.SDH;
using GameBase;

namespace SDH.Comm
{
    /// <summary>
    /// Req only groups the nested request structs and holds no state of its own.
    /// </summary>
    public class Req
    {
        [EventQueueMessage("", "game.sdh.comm")]
        [CommHeader("<cg_JiaoFen_Select>")]
        public struct JiaoFenSelect : IRequest
        {
            public string roomId;
            public int seatIndex;
            public int score;

            public JiaoFenSelect(string roomId, int seatIndex, int score)
            {
                this.roomId = roomId;
                this.seatIndex = seatIndex;
                this.score = score;
            }

            public System.Collections.Generic.List<string> Assemble(long ticks)
            {
                // Values go to CommHelper.Assemble in the order room, seat, score, so reordering
                // this array changes the order of the assembled strings.
                return CommHelper.Assemble(this, new object[] { roomId, seatIndex, score });
            }
        }

        [EventQueueMessage("", "game.sdh.comm")]
        [CommHeader("<cg_Base_Pai>")]
        public struct BasePai : IRequest
        {
            public string roomId;
            public int seatIndex;
            public TCardNo[] cards;

            /// <summary>
            /// The seat passed here is the dealer's seat, and it is stored in the common seatIndex
            /// field.
            /// </summary>
            public BasePai(string roomId, int dealerSeatIndex, System.Collections.Generic.IEnumerable<TCardNo> cards)
            {
                this.roomId = roomId;
                seatIndex = dealerSeatIndex;
                // ToArray copies the sequence at construction, so later changes to the caller's
                // collection do not reach the request; a null sequence throws
                // ArgumentNullException.
                this.cards = System.Linq.Enumerable.ToArray(cards);
            }

            public System.Collections.Generic.List<string> Assemble(long ticks)
            {
                // The card array is sent as a single string produced by
                // GameImport.cardNoArrayToString, after room and seat.
                return CommHelper.Assemble(this, new object[] { roomId, seatIndex, GameImport.cardNoArrayToString(cards) });
            }
        }

        [EventQueueMessage("", "game.sdh.comm")]
        [CommHeader("<cg_JiaoZhu_Select>")]
        public struct JiaoZhuSelect : IRequest
        {
            public string roomId;
            public int seatIndex;
            public TCardHostType hostType;

            public JiaoZhuSelect(string roomId, int seatIndex, TCardHostType hostType)
            {
                this.roomId = roomId;
                this.seatIndex = seatIndex;
                this.hostType = hostType;
            }

            public System.Collections.Generic.List<string> Assemble(long ticks)
            {
                // The host type enum is sent as its integer value.
                return CommHelper.Assemble(this, new object[] { roomId, seatIndex, (int)hostType });
            }
        }

        [EventQueueMessage("", "game.sdh.comm")]
        [CommHeader("<cg_GiveUp>")]
        public struct GiveUp : IRequest
        {
            public string roomId;
            public int seatIndex;
            public GiveUp(string roomId, int seatIndex)
            {
                this.roomId = roomId;
                this.seatIndex = seatIndex;
            }

            public System.Collections.Generic.List<string> Assemble(long ticks)
            {
                // Only room and seat are sent, with no extra payload.
                return CommHelper.Assemble(this, new object[] { roomId, seatIndex });
            }
        }

        [EventQueueMessage("", "game.sdh.comm")]
        [CommHeader("<cg_Da_Pai>")]
        public struct DaPai : IRequest
        {
            public string roomId;
            public int seatIndex;
            public int round;
            public TCardNo[] cards;

            public DaPai(string roomId, int seatIndex, int round, System.Collections.Generic.IEnumerable<TCardNo> cards)
            {
                this.roomId = roomId;
                this.seatIndex = seatIndex;
                this.round = round;
                // The cards are copied here as in BasePai, and a null sequence throws in the same
                // way.
                this.cards = System.Linq.Enumerable.ToArray(cards);
            }

            public System.Collections.Generic.List<string> Assemble(long ticks)
            {
                // The order is room, seat, round, then the card string.
                return CommHelper.Assemble(this, new object[] { roomId, seatIndex, round, GameImport.cardNoArrayToString(cards) });
            }
        }
    }
}
