/*
 * Builds outgoing room requests as string lists, with the tag first and the arguments after it in
 * a fixed order. Integers are written with ToString and booleans through SysImport.boolToStr.
 * HallCommBase.requestToStart sends the list from formatRequestToStart.
 */
using System.Collections.Generic;

namespace GameBase
{
    public class RoomClientMsgFormat
    {

        public const string cgRequireDelegate = "<cg_Svr_Replace>";//更换服务器托管
        public const string cgRequireExitRoom = "<cg_Qiju_PlayerOut>";//请求退出棋局
        public const string cgRequireChangeSeat = "<cg_Choose_Seat>";//请求切换座位
        public const string cgRequireChat = "<cg_Chat>";//棋局内聊天
        public const string cgRequestToStart = "<cg_Qiju_Start>";//请求开始
        public const string cgForceExitRoom = "<cg_Force_Close>";//d断线后强制退棋牌厅

        public static List<string> formatRequireDelegate(string roomName, int seatIdx, bool isDelegate)
        {
            // isDelegate is turned into text through SysImport.boolToStr and placed after the room
            // and seat.
            return new List<string> { cgRequireDelegate, roomName, seatIdx.ToString(), SysImport.boolToStr(isDelegate) };
        }

        public static List<string> formatRequireExitRoom(string roomName, string playerName)
        {
            return new List<string> { cgRequireExitRoom, roomName, playerName };
        }

        /// <summary>
        /// 
        /// 请求退出棋局
        /// </summary>
        public static List<string> formatRequireExitRoom(string roomName, string playerName, int seatIdx)
        {
            // Same as the two-argument form with the seat index appended as a fourth element:
            // ("<cg_Qiju_PlayerOut>", room, player, "2") for seat 2.
            List<string> strList = formatRequireExitRoom(roomName, playerName);
            strList.Add(seatIdx.ToString());
            return strList;
        }

        public static List<string> formatRequireChangeSeat(string roomName, int curSeatIdx, int newSeatIdx)
        {
            // Both the current and the new seat are sent, current first.
            return new List<string> { cgRequireChangeSeat, roomName, curSeatIdx.ToString(), newSeatIdx.ToString() };
        }

        public static List<string> formatRequireChat(string roomName, string destName, string content)
        {
            return new List<string> { cgRequireChat, roomName, destName, content };
        }

        public static List<string> formatRequestToStart(string roomName, int seatIdx)
        {
            return new List<string> { cgRequestToStart, roomName, seatIdx.ToString() };
        }

        /// <summary>
        /// 请求强制退出棋局
        /// </summary>
        public static List<string> formatRequestForceExitRoom()
        {
            // Carries no arguments, only the tag.
            return new List<string> { cgForceExitRoom };
        }
    }
}
