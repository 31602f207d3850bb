/*
 * Defines the three piao requests the controller sends: the support query, join and exit. None of
 * them carries fields, so they differ only in their CommHeader attribute. Each Assemble passes the
 * struct itself to CommHelper.Assemble.
 */
using GameBase;
using System.Collections.Generic;

namespace CSMJ.Messages
{
    public class CSMJReq
    {
        [EventQueueMessage("", "game.mahjong.comm")]
        [CommHeader("<c_Piao_Support>")]
        public struct PiaoSupport : IRequest
        {
            public List<string> Assemble(long ticks)
            {
                return CommHelper.Assemble(this);
            }
        }

        [EventQueueMessage("", "game.mahjong.comm")]
        [CommHeader("<c_Piao_Join>")]
        public struct PiaoJoin : IRequest
        {
            public List<string> Assemble(long ticks)
            {
                return CommHelper.Assemble(this);
            }
        }


        [EventQueueMessage("", "game.mahjong.comm")]
        [CommHeader("<c_Piao_Exit>")]
        public struct PiaoExit : IRequest
        {
            public List<string> Assemble(long ticks)
            {
                return CommHelper.Assemble(this);
            }
        }

    }
}
