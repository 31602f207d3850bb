/*
 * Sets up this variant's room messaging on the shared mahjong room comm, with DiceDrop and WinFan
 * as its generic response types, then registers every response nested in Resp.
 */
using UnityEngine;
using GameBase;
using Mahjong;
using Event = GameBase.EventQueueMessageAttribute;

namespace ZZMJ.Comm
{
    public class ZZMJRoomComm : MahjongRoomComm<ZZMJ.Comm.Resp.DiceDrop, ZZMJ.Comm.Resp.WinFan>
    {
        public const string Channel = "game.zzmj.comm";

        protected override void registerMsgProcs()
        {
            base.registerMsgProcs();
            // The response flag must be on before any SelectAction is parsed, since its Parse
            // reads the extra action-key field only when the flag is set.
            Mahjong.Messages.Resp.useActionKey = true;
            Mahjong.Messages.Req.useActionKey = true;

            RegisterAllResponsesInType<ZZMJ.Comm.Resp>();
        }
    }
}
