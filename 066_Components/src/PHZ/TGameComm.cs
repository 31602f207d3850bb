/*
 * Turns server messages for the PHZ game into typed message objects and queues them with PushMsg.
 * RegisterAllMsgProcs maps each tag string to a handler after the base class has registered its
 * own tags. RemoveAllMsgProcs takes the same tags back out. Each handler receives the message's
 * string fields and its receive time in ticks, parses the fields (mostly through
 * ParseRoomProtocol) and pushes the result. Only the select action and countdown handlers use the
 * receive time. ReceiveAndPush builds a handler directly from a type's own Unpack function.
 */
using System;
using System.Collections.Generic;
using GameBase;
using ScripCardType;

namespace PHZ
{
    // 服务端解析协议 
    public class TGameComm : GameModel.TGameCommBase
    {
        /// <summary>
        /// The base registrations run first, then the PHZ tags. Any tag added here must also be
        /// added to RemoveAllMsgProcs.
        /// </summary>
        public override void RegisterAllMsgProcs() {
            base.RegisterAllMsgProcs();

            RegisterMsgProc("<sg_Fa_Pai>", didReceiveDealCard);
            RegisterMsgProc("<sg_Fa_Pai_Last>", didReceiveDealCardLast);
            RegisterMsgProc("<sg_Fa_Pai_Last_InHand>", didReceivedDealCardLastInHand);
            RegisterMsgProc("<sg_Select_Action>", didReceiveSelectAction);
            RegisterMsgProc("<sg_Select_Action_Cancel>", didReceiveSelectActionCancel);
            RegisterMsgProc("<sg_CountDown>", didReceiveCountDown);
            RegisterMsgProc("<sg_Seize_Pai>", didReceiveSeizeCard);
            RegisterMsgProc("<sg_Table_HuXi>", didReceiveTableHuXi);
            RegisterMsgProc("<sg_Ba_Kuai>", didReceiveBaKuai);
            RegisterMsgProc("<sg_Wei_Pai>", didReceiveWeiCard);
            RegisterMsgProc("<sg_Pao_Pai>", didReceivePaoCard);
            RegisterMsgProc("<sg_Ti_Pai>", didReceiveTiCard);
            RegisterMsgProc("<sg_Bu_Zhang>", didReceiveBuZhang);
            RegisterMsgProc("<sg_Da_Pai>", didReceiveDaPai);
            RegisterMsgProc("<sg_Eat_Pai>", didReceiveEatCard);
            RegisterMsgProc("<sg_Pen_Pai>", didReceiveButtCard);
            RegisterMsgProc("<sg_Fan_Xin>", didReceiveFanXin);
            RegisterMsgProc("<sg_Win_Pai>", didReceiveWinCard);
            RegisterMsgProc("<sg_ChooseHit>", didReceiveChooseHit);
            RegisterMsgProc("<sg_Win_None>", didReceiveWinNone);
            RegisterMsgProc("<sg_Runaway>", didReceiveRunAway);
            RegisterMsgProc("<sg_Return>", didReceiveReturn);
            RegisterMsgProc("<sg_Hand_Pai>", didReceiveHandCard);
            RegisterMsgProc("<sg_Hand_WeiPai>", didReceiveHandWeiCard);
            RegisterMsgProc("<sg_Hand_TiPai>", didReceiveHandTiCard);
            RegisterMsgProc("<sg_ShengPais>", didReceiveShengCards);
            RegisterMsgProc("<sg_Win_PaiXing>", didReceiveWinPaiXing);
            RegisterMsgProc("<sg_Win_HuaYang>", didReceiveWinMingTang);
            RegisterMsgProc("<sg_FengDing>", didReceiveFenDing);
            // The two FanXing tags have no dedicated method. ReceiveAndPush wraps each type's
            // static Unpack, so a new message type with its own unpacker can be hooked up in one
            // line.
            RegisterMsgProc("<sg_FanXing>", ReceiveAndPush(TFanXing.Unpack));
            RegisterMsgProc("<sg_FanXing_Money>", ReceiveAndPush(TFanXingMoney.Unpack));
        }

        /// <summary>
        /// This tag list must stay in step with RegisterAllMsgProcs so that every handler
        /// registered there is taken out here.
        /// </summary>
        public override void RemoveAllMsgProcs() {
            base.RemoveAllMsgProcs();

            RemoveMsgProc("<sg_Fa_Pai>");
            RemoveMsgProc("<sg_Fa_Pai_Last>");
            RemoveMsgProc("<sg_Fa_Pai_Last_InHand>");
            RemoveMsgProc("<sg_Select_Action>");
            RemoveMsgProc("<sg_Select_Action_Cancel>");
            RemoveMsgProc("<sg_CountDown>");
            RemoveMsgProc("<sg_Seize_Pai>");
            RemoveMsgProc("<sg_Table_HuXi>");
            RemoveMsgProc("<sg_Ba_Kuai>");
            RemoveMsgProc("<sg_Wei_Pai>");
            RemoveMsgProc("<sg_Pao_Pai>");
            RemoveMsgProc("<sg_Ti_Pai>");
            RemoveMsgProc("<sg_Bu_Zhang>");
            RemoveMsgProc("<sg_Da_Pai>");
            RemoveMsgProc("<sg_Eat_Pai>");
            RemoveMsgProc("<sg_Pen_Pai>");
            RemoveMsgProc("<sg_Fan_Xin>");
            RemoveMsgProc("<sg_Win_Pai>");
            RemoveMsgProc("<sg_ChooseHit>");
            RemoveMsgProc("<sg_Win_None>");
            RemoveMsgProc("<sg_Runaway>");
            RemoveMsgProc("<sg_Return>");
            RemoveMsgProc("<sg_Hand_Pai>");
            RemoveMsgProc("<sg_Hand_WeiPai>");
            RemoveMsgProc("<sg_Hand_TiPai>");
            RemoveMsgProc("<sg_ShengPais>");
            RemoveMsgProc("<sg_Win_PaiXing>");
            RemoveMsgProc("<sg_Win_HuaYang>");
            RemoveMsgProc("<sg_FengDing>");
            RemoveMsgProc("<sg_FanXing>");
            RemoveMsgProc("<sg_FanXing_Money>");
        }

        /// <summary>
        /// The handlers below share one pattern: parse the field list into a typed message, then
        /// pass it to PushMsg. receivedTimeTicks is ignored unless noted.
        /// </summary>
        private void didReceiveDealCard(List<string> strList, Int64 receivedTimeTicks) {
            TDealCard dealCard = ParseRoomProtocol.ParseDealCard(strList);
            PushMsg(dealCard);
        }

        private void didReceiveDealCardLast(List<string> strList, Int64 receivedTimeTicks) {
            TDealCardLast dealCardLast = ParseRoomProtocol.ParseDealCardLast(strList);
            PushMsg(dealCardLast);
        }

        /// <summary>
        /// No fields are read. The tag alone carries the meaning, so an empty TDealCardLastInHand
        /// is pushed.
        /// </summary>
        private void didReceivedDealCardLastInHand(List<string> strList, Int64 receivedTimeTicks) {
            TDealCardLastInHand dealCardLastInHand = new TDealCardLastInHand();
            PushMsg(dealCardLastInHand);
        }

        private void didReceiveSelectAction(List<string> strList, Int64 receivedTimeTicks) {
            TSelectAction selectAction = ParseRoomProtocol.ParseSelectAction(strList);
            // Unlike most handlers here, this one copies the arrival time onto the message, so
            // whatever consumes TSelectAction can see when it was received.
            selectAction.ReceiveTimeTicks = receivedTimeTicks;
            PushMsg(selectAction);
        }

        private void didReceiveSelectActionCancel(List<string> strList, Int64 receivedTimeTicks) {
            TSelectActionCancel selectActionCancel = ParseRoomProtocol.ParseSelectActionCancel(strList);
            PushMsg(selectActionCancel);
        }

        private void didReceiveSeizeCard(List<string> strList, Int64 receivedTimeTicks) {
            TSeizeCard seizeCard = ParseRoomProtocol.ParseSeizeCard(strList);
            PushMsg(seizeCard);
        }

        private void didReceiveTableHuXi(List<string> strList, Int64 receivedTimeTicks) {
            TTableHuXi tableHuXi = ParseRoomProtocol.ParseTableHuXi(strList);
            PushMsg(tableHuXi);
        }

        private void didReceiveBaKuai(List<string> strList, Int64 receivedTimeTicks) {
            TBaKuai baKuai = ParseRoomProtocol.ParseBaKuai(strList);
            PushMsg(baKuai);
        }

        private void didReceiveWeiCard(List<string> strList, Int64 receivedTimeTicks) {
            TWeiCard weiCard = ParseRoomProtocol.ParseWeiCard(strList);
            PushMsg(weiCard);
        }

        private void didReceivePaoCard(List<string> strList, Int64 receivedTimeTicks) {
            TPaoCard paoCard = ParseRoomProtocol.ParsePaoCard(strList);
            PushMsg(paoCard);
        }

        private void didReceiveTiCard(List<string> strList, Int64 receivedTimeTicks) {
            TTiCard tiCard = ParseRoomProtocol.ParseTiCard(strList);
            PushMsg(tiCard);
        }

        private void didReceiveBuZhang(List<string> strList, Int64 receivedTimeTicks) {
            TBuZhang buZhang = ParseRoomProtocol.ParseBuZhang(strList);
            PushMsg(buZhang);
        }

		private void didReceiveDaPai(List<string> strList, Int64 receivedTimeTicks) {
            TDaCard daCard = ParseRoomProtocol.ParseDaCard(strList);
            PushMsg(daCard);
        }

		private void didReceiveEatCard(List<string> strList, Int64 receivedTimeTicks) {
            TEatCard eatCard = ParseRoomProtocol.ParseEatCard(strList);
            PushMsg(eatCard);
        }

		/// <summary>
		/// The pen tag is parsed as TButtCard. The tag and the type name differ but belong
		/// together.
		/// </summary>
		private void didReceiveButtCard(List<string> strList, Int64 receivedTimeTicks) {
            TButtCard buttCard = ParseRoomProtocol.ParseButtCard(strList);
            PushMsg(buttCard);
        }

        private void didReceiveFanXin(List<string> strList, Int64 receivedTimeTicks) {
        }

		private void didReceiveWinCard(List<string> strList, Int64 receivedTimeTicks) {
            TWinCard winCard = ParseRoomProtocol.ParseWinCard(strList);
            PushMsg(winCard);
        }

        private void didReceiveChooseHit(List<string> strList, Int64 receivedTimeTicks) {
            TChooseHit chooseHit = ParseRoomProtocol.ParseChooseHit(strList);
            PushMsg(chooseHit);
        }

        private void didReceiveWinNone(List<string> strList, Int64 receivedTimeTicks) {
            // This runs before parsing and pushing, so the count is already retained when anything
            // consumes the TWinNone message.
            RetainSuperBlockCount(); // 流局时保留超级挡胡计数
            TWinNone winNone = ParseRoomProtocol.ParseWinNone(strList);
            PushMsg(winNone);
        }

        private void didReceiveRunAway(List<string> strList, Int64 receivedTimeTicks) {
            TRunAway runAway = ParseRoomProtocol.ParseRunAway(strList);
            PushMsg(runAway);
        }

        private void didReceiveReturn(List<string> strList, Int64 receivedTimeTicks) {
            TReturn _return = ParseRoomProtocol.ParseReturn(strList);
            PushMsg(_return);
        }

		private void didReceiveHandCard(List<string> strList, Int64 receivedTimeTicks) {
            THandCard handCard = ParseRoomProtocol.ParseHandCard(strList);
            PushMsg(handCard);
        }

		private void didReceiveHandWeiCard(List<string> strList, Int64 receivedTimeTicks) {
            THandWeiCard handWeiCard = ParseRoomProtocol.ParseHandWeiCard(strList);
            PushMsg(handWeiCard);
        }

		private void didReceiveHandTiCard(List<string> strList, Int64 receivedTimeTicks) {
            THandTiCard handTiCard = ParseRoomProtocol.ParseHandTiCard(strList);
            PushMsg(handTiCard);
        }

        private void didReceiveShengCards(List<string> strList, Int64 receivedTimeTicks) {
            // The whole field list goes straight to StrListToScripCardNos with the argument 2,
            // without a ParseRoomProtocol step. The resulting card numbers become the message's
            // CardNos.
            var shengCards = new TShengCards()
            {
                CardNos = TScripCardCommonFunction.StrListToScripCardNos(strList, 2),
            };
            PushMsg(shengCards);
        }

        private void didReceiveWinPaiXing(List<string> strList, Int64 receivedTimeTicks) {
            TWinPaiXing win = ParseRoomProtocol.ParseWinPaiXing(strList);
            PushMsg(win);
        }

        private void didReceiveWinMingTang(List<string> strList, Int64 receivedTimeTicks)
        {
            // The parser is chosen by the app's game sign. When it equals "3DBYZP",
            // TWinMingTang.Unpack reads the fields; for any other sign,
            // ParseRoomProtocol.ParseWinMingTang does. Both produce the same TWinMingTang type for
            // PushMsg.
            TWinMingTang win = (Common.AppController.GameSign == "3DBYZP") ? TWinMingTang.Unpack(strList) : ParseRoomProtocol.ParseWinMingTang(strList);
            PushMsg(win);
        }

        private void didReceiveCountDown(List<string> strList, Int64 receivedTimeTicks) {
            // Countdown parsing is the other handler that takes the receive ticks. Its result is
            // not pushed as is but wrapped in a GameBase TUpdateAllPlayerCountdownMsg.
            TMsgCountDown countDownMsg = ParseRoomProtocol.ParseCountDown(strList, receivedTimeTicks);
            PushMsg(new GameBase.TUpdateAllPlayerCountdownMsg(countDownMsg));
        }

        private void didReceiveFenDing(List<string> strList, Int64 receivedTimeTicks) {
            TFenDing fenDing = ParseRoomProtocol.ParseFenDing(strList);
            PushMsg(fenDing);
        }

        /// <summary>
        /// Returns a TMessageProc closure that runs the unpacker on the field list and pushes its
        /// result, dropping the time argument. For example, ReceiveAndPush(TFanXingMoney.Unpack)
        /// yields a handler that turns the fields into a TFanXingMoney and queues it.
        /// </summary>
        private TMessageProc ReceiveAndPush<T>(Func<List<string>, T> unpacker) {
            return (list, Time) => {
                var t = unpacker(list);
                PushMsg(t);
            };
        }
    }   // end of TGameComm
}
