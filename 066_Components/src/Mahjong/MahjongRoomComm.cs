using System.Collections.Generic;
using GameBase;
using Req = Mahjong.Messages.Req;
using Resp = Mahjong.Messages.Resp;

namespace Mahjong
{
    public abstract class MahjongRoomComm<DiceDrop, WinFan> : MahjongRoomComm
        where DiceDrop : IResponse
        where WinFan : IResponse
    {

    }

    /// <summary>
    /// Subclasses must derive through the generic MahjongRoomComm&lt;DiceDrop, WinFan&gt;, which
    /// forces each game to declare its own dice and win-fan responses.
    /// </summary>
    public abstract class MahjongRoomComm : RoomCommBase
    {
        protected MahjongRoomComm()
        {
            var type = GetType();
            // A direct subclass of the non-generic base fails at construction with a Unity
            // exception.
            if (type != typeof(MahjongRoomComm<,>) && type.BaseType == typeof(MahjongRoomComm))
                throw new UnityEngine.UnityException("麻将的RoomComm子类请继承MahjongRoomComm<DiceDrop, WinFan>，别忘了提供对DiceDrop和WinFan的单独解析！");
        }

        protected override void registerMsgProcs()
        {
            base.registerMsgProcs();

            // Action-key mode is switched on for both directions only when a dispatcher exists,
            // right before the response types are registered.
            if (m_Dispatcher != null)
            {
                Resp.useActionKey = true;
                Req.useActionKey = true;

                this.RegisterAllResponsesInType<Resp>();
            }
        }

        /// <summary>
        /// Player info fields are parsed starting at index 0 of the string list.
        /// </summary>
        public override void analyzePlayerBaseInfo(ref GameUserInfoMsg chr, List<string> strList)
        {
            // 理论上需要根据不同游戏封装，但是一般逻辑是统一的，所以在Comm里处理，如果个别游戏不一样，可以在游戏自己的Comm里override
            chr.Parse(strList, 0);
        }

        #region Client -> server

        /// <summary>
        /// 上行：掷骰子
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="ticks"></param>
        public void sendDiceSelect(Req.DiceSelect msg, long ticks) => AssembleAndSend(msg, ticks);

        /// <summary>
        /// 上行：打牌
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="ticks"></param>
        public void sendDaPai(Req.DaPai msg, long ticks) => AssembleAndSend(msg, ticks);

        /// <summary>
        /// 上行：不需要
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="ticks"></param>
        public void sendNullPai(Req.NullPai msg, long ticks) => AssembleAndSend(msg, ticks);

        /// <summary>
        /// 上行：碰牌
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="ticks"></param>
        public void sendPengPai(Req.PengPai msg, long ticks) => AssembleAndSend(msg, ticks);

        /// <summary>
        /// 上行：吃牌
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="ticks"></param>
        public void sendEatPai(Req.EatPai msg, long ticks) => AssembleAndSend(msg, ticks);

        /// <summary>
        /// 上行：杠牌
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="ticks"></param>
        public void sendGangPai(Req.GangPai msg, long ticks) => AssembleAndSend(msg, ticks);

        /// <summary>
        /// 上行：补张
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="ticks"></param>
        public void sendBuZhangPai(Req.BuZhangPai msg, long ticks) => AssembleAndSend(msg, ticks);

        /// <summary>
        /// 上行：胡牌
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="ticks"></param>
        public void sendWinPai(Req.WinPai msg, long ticks) => AssembleAndSend(msg, ticks);

        /// <summary>
        /// 上行：选择海底捞/海底炮起手牌
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="ticks"></param>
        public void sendSelectHaiDi(Req.SelectHaiDi msg, long ticks) => AssembleAndSend(msg, ticks);

        #endregion
    }
}
