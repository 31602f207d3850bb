/*
 * Request messages the NCGZ client sends. Attributes bind each struct to NCGZRoomComm.Channel and
 * a message header. Its Assemble passes its fields in a fixed order to CommHelper.Assemble and
 * does not use the ticks argument.
 */
using ChinesePokerAI;
using GameBase;
using System.Collections.Generic;
using System.Linq;

namespace NCGZ.Comm
{
    public class Req
    {
        [EventQueueMessage("", NCGZRoomComm.Channel)]
        [CommHeader("<c_PaiRoom_Color>")]
        public struct DaPaiRoomColor : IRequest
        {
            public RoomColor roomColor;
            public DaPaiRoomColor(RoomColor color)
            {
                roomColor = color;
            }
            public List<string> Assemble(long ticks)
            {
                // The room colour is sent as its integer enum value.
                return CommHelper.Assemble(this, (int)roomColor);
            }
        }

        /// <summary>
        /// 打牌
        /// </summary>
        [EventQueueMessage("", NCGZRoomComm.Channel)]
        [CommHeader("<cg_Da_Pai>")]
        public struct DaPai : IRequest
        {
            public string roomId;
            public int seatIndex;
            public TCardNo[] cards;//本身
            public DaPai(string roomId, int seatIndex, IEnumerable<TCardNo> cards)
            {
                this.roomId = roomId;
                this.seatIndex = seatIndex;
                // ToArray stores the cards as an array when the request is built, so later changes
                // to the caller's collection do not alter what is sent.
                this.cards = cards.ToArray();
            }
            public List<string> Assemble(long ticks)
            {
                // Room id, seat and the cards joined into a single string field, in that order.
                return CommHelper.Assemble(this, roomId, seatIndex, GameImport.cardNoArrayToString(cards));
            }
        }

        /// <summary>
        /// 客户端通知服务端不要牌
        /// </summary>
        [EventQueueMessage("", NCGZRoomComm.Channel)]
        [CommHeader("<cg_Null_Pai>")]
        public struct NullPai : IRequest
        {
            public string roomId;
            public int seatIndex;
            public NullPai(string roomId, int seatIndex)
            {
                this.roomId = roomId;
                this.seatIndex = seatIndex;
            }
            public List<string> Assemble(long ticks)
            {
                return CommHelper.Assemble(this, roomId, seatIndex);
            }
        }
    }
}
