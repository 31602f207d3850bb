/*
 * NCGZ room communication: registers the response types nested in Resp on top of the base
 * handlers, sends DaPai requests through AssembleAndSend, and parses player info from position 0.
 */
using ChinesePokerAI;
using GameBase;
using System.Collections.Generic;

namespace NCGZ.Comm
{
    public class NCGZRoomComm: RoomCommBase
    {
        public const string Channel = "game.ncgz.comm";

        protected override void registerMsgProcs()
        {
            base.registerMsgProcs();

            RegisterAllResponsesInType<Resp>();
        }
        
        public void ReqDaPai(Req.DaPai req, long ticks)
        {
            AssembleAndSend(req, ticks);
        }
        public override void analyzePlayerBaseInfo(ref GameUserInfoMsg chr, List<string> strList)
        {
            chr.Parse(strList, 0);
        }
    }
}
