/*
 * Adds a handler for the begin-play server message to the base message handlers, turning its
 * string fields into a start message for the game.
 */
using System.Collections.Generic;
using ModelBase;
using static GameBase.DispatchMessage;

namespace GameModel
{
    /// <summary>
    /// 游戏区通讯组件
    /// </summary>
    public class TGameCommBase : TModelCommBase
    {
        public override void RegisterAllMsgProcs()
        {
            base.RegisterAllMsgProcs();
            RegisterMsgProc("<sg_Begin_Play>", didReceivedBeginPlay, TChannel.chDefault);
        }

        public override void RemoveAllMsgProcs()
        {
            base.RemoveAllMsgProcs();
            RemoveMsgProc("<sg_Begin_Play>");
        }

        /// <summary>
        /// Reads field 4 as the maximum card-playing time and field 3 as the dealer seat. int.Parse
        /// throws on non-numeric text, and the list needs at least five entries.
        /// </summary>
        protected void didReceivedBeginPlay(List<string> strList, long receivedTimeTicks)
        {
            var msg = new GameBase.TGameStartMsg
            {
                MsMaxPlayingCardTime = int.Parse(strList[4]),
                MakerSeatIdx = int.Parse(strList[3])
            };
            PushMsg(msg);
        }
    }
}
