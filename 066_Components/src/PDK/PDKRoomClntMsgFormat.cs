/*
 * Builds the field lists for this player's outgoing requests. Each list begins with a tag
 * constant, then the room name and the seat index. A play request also carries the cards, written
 * as one string by GameImport.cardNoArrayToString.
 */
using System.Collections.Generic;

using ChinesePokerAI;

namespace PDK
{
    public class PDKRoomClntMsgFormat
    {
        /// <summary>
        /// PDKRoomComm counts these tags in its tracker, so changing a value here changes what it
        /// tracks.
        /// </summary>
        public const string csRequestToPlayCards = "<cg_Da_Pai>";
        public const string csRequestToFoldCards = "<cg_Null_Pai>";

        public static List<string> formatRequestToPlayCards(string roomName, int seatIdx, TCardNo[] cards)
        {
            return new List<string>()
            {
                PDKRoomClntMsgFormat.csRequestToPlayCards, roomName, seatIdx.ToString(),
                GameImport.cardNoArrayToString(cards)
            };
        }

        public static List<string> formatRequestToFoldCards(string roomName, int seatIdx)
        {
            return new List<string>()
            {
                PDKRoomClntMsgFormat.csRequestToFoldCards, roomName, seatIdx.ToString()
            };
        }
    }
}
