/*
 * Connects a CSMJ room to the server. When a dispatcher exists, it registers every response type
 * nested in CSMJResp on top of the base registrations. Its three send methods pass the Piao
 * support, join and exit requests, each with a tick stamp, straight to AssembleAndSend.
 */
using Mahjong;
using GameBase;
using Mahjong.Balance;
using PHZ;

namespace CSMJ.Logic
{
    public class CSMJRoomComm : MahjongRoomComm<CSMJ.Messages.CSMJResp.DiceDrop, CSMJ.Messages.CSMJResp.WinFan>
    {
        #region overrides
        protected override void registerMsgProcs()
        {
            base.registerMsgProcs();

            // Registration is skipped without a dispatcher, so CSMJ responses then go unhandled.
            if (m_Dispatcher != null)
            {
                RegisterAllResponsesInType<CSMJ.Messages.CSMJResp>();
            }
        }
        #endregion

        public void sendPiaoSupport(CSMJ.Messages.CSMJReq.PiaoSupport msg, long ticks)
        {
            this.AssembleAndSend(msg, ticks);
        }
        
        public void sendPiaoJoin(CSMJ.Messages.CSMJReq.PiaoJoin msg, long ticks)
        {
            this.AssembleAndSend(msg, ticks);
        }


        public void sendPiaoExit(CSMJ.Messages.CSMJReq.PiaoExit msg, long ticks)
        {
            this.AssembleAndSend(msg, ticks);
        }
    }
}
