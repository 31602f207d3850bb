/*
 * Room communication for the DDZ channel: registers every response type nested in Comm.Resp on top
 * of the base handlers, and sends each of its four request kinds through AssembleAndSend with the
 * caller's ticks.
 */
using GameBase;
using System.Collections.Generic;

namespace DDZ
{
    public class DDZRoomComm: RoomCommBase
    {

        public const string Channel = "game.ddz.comm";
        public override  void analyzePlayerBaseInfo(ref GameUserInfoMsg chr, List<string> strList)
        {
            // Player info fields are read from position 0 of strList.
            chr.Parse(strList, 0);
        }
        protected override void registerMsgProcs()
        {
            base.registerMsgProcs();

            RegisterAllResponsesInType<Comm.Resp>();
        }

        public void ReqJiaoFenSelect(Comm.Req.JiaoFenSelect req, long ticks)
        {
            AssembleAndSend(req, ticks);
        }
        public void ReqDaPai(Comm.Req.DaPai req, long ticks)
        {
            AssembleAndSend(req, ticks);
        }
        public void ReqNullPai(Comm.Req.NullPai req, long ticks)
        {
            AssembleAndSend(req, ticks);
        }
        public void ReqDaoFan(Comm.Req.DaoFan req, long ticks)
        {
            AssembleAndSend(req, ticks);
        }
    }
}
