/*
 * Handles the room's network messages for this game. registerMsgProcs maps each server tag to a
 * handler. Each handler turns the field list into a message object, mostly through
 * RoomProtocolParse, and queues it with PushMsg for the game to consume. Outgoing play and pass
 * requests are built by PDKRoomClntMsgFormat and sent by requestToPlayCards. AddTrackerProtocols
 * pairs each outgoing request tag with the server tag that answers it.
 */
using System;
using System.Collections.Generic;

using Components.GameLib.GameEngine.Network;

using ChinesePokerAI;

// 斗*提+的房间网络通讯类
namespace PDK
{
    public class PDKRoomComm : GameBase.RoomCommBase
    {
        // 翻起底牌
        protected void didReceiveMarkerCard(List<string> strList, long receivedTimeTicks)
        {
            TMarkerCardMsg msg = new TMarkerCardMsg();
            // The card arrives in field 2 as its integer value and is cast straight to TCardNo.
            // Int32.Parse throws on non-numeric text.
            msg.marderCard = (TCardNo)Int32.Parse(strList[2]);
            PushMsg(msg);
        }

        // 收到发牌信息
        protected virtual void didReceiveDealedCards(List<string> strList, long receivedTimeTicks)
        {
            TDealedCardsMsg msg = RoomProtocolParse.parseDealedCardsMsg(strList);
            PushMsg(msg);
        }


        // 收到出牌要求
        protected virtual void didReceiveRequestToPlayCards(List<string> strList, long receivedTimeTicks)
        {
            PushMsg(RoomProtocolParse.parseRequestPlayCardsMsg(strList));
        }

        // 收到玩家出牌信息
        protected virtual void didReceivePlayedCards(List<string> strList, long receivedTimeTicks)
        {
            PushMsg(RoomProtocolParse.parsePlayedCardsMsg(strList));
        }

        // 一轮出牌玩家为空
        protected virtual void didReceiveFolded(List<string> strList, long receivedTimeTicks)
        {
            // A pass reuses the played-cards parser. Its shorter field list yields an empty card
            // array, cbUnknown, no bomb and bombTarget -1.
            PushMsg(RoomProtocolParse.parsePlayedCardsMsg(strList));
        }

        // 一轮出牌完毕
        protected virtual void didReceiveRoundCompletion(List<string> strList, long receivedTimeTicks)
        {
            // Only the tag matters here; no fields are read. The same holds for game over and
            // review guide.
            PushMsg(new TRoundCompletionInfo());
        }

        // 收到玩家的剩余牌数
        protected void didReceiveRemainCardsCount(List<string> strList, long receivedTimeTicks)
        {
            PushMsg(RoomProtocolParse.parseRemainCardsCountMsg(strList));
        }

        // 收到其它玩家的剩余牌
        protected void didReceiveRemainCards(List<string> strList, long receivedTimeTicks)
        {
            TRemainCardsMsg msg = RoomProtocolParse.parseRemainCardsMsg(strList);
            PushMsg(msg);
        }

        public override void analyzePlayerBaseInfo(ref GameBase.GameUserInfoMsg chr, List<string> strList)
        {
            // Player info is parsed from index 0, unlike the message handlers, whose fields start
            // at index 2.
            chr.Parse(strList, 0);
        }

        // 玩家赢的番子
        protected virtual void didReceiveGameCompletionInfos(List<string> strList, long receivedTimeTicks)
        {
            PushMsg(RoomProtocolParse.parseGameCompletionInfos(strList));
        }

        // 游戏结束
        protected void didReceiveGameOver(List<string> strList, long receivedTimeTicks)
        {
            PushMsg(new TGameOverMsg());
        }

        // 设置报单提醒
        protected void didReceiveBaoPai(List<string> strList, long receivedTimeTicks)
        {
            PushMsg(RoomProtocolParse.parseBaoPaiMsg(strList));
        }

        // 得到所有玩家的本局输赢
        protected void didReceiveXiaYu(List<string> strList, long receivedTimeTicks)
        {
            PushMsg(RoomProtocolParse.parseXiaYuMsg(strList));
        }

        // 炸弹番子得分数值
        protected void didReceiveBombFan(List<string> strList, long receivedTimeTicks)
        {
            PushMsg(RoomProtocolParse.parseBombFan(strList));
        }

        // 得到所有玩家的本局番子数值
        protected void didReceiveUpdateFan(List<string> strList, long receivedTimeTicks)
        {
            PushMsg(RoomProtocolParse.parseUpdateFan(strList));
        }

        // 得到所有玩家的操作时间信息
        protected override void didReceiveCountdown(List<string> strList, long receivedTimeTicks)
        {
            PushMsg(RoomProtocolParse.parseCountdownMsg(strList));
        }

        protected void didReceiveReviewGuide(List<string> strList, long receivedTimeTicks)
        {
            PushMsg(new TReviewGuideMsg());
        }

        // 连庄次数
        protected void didReceiveContinuouslyDealer(List<string> strList, long receivedTimeTicks)
        {
            PushMsg(RoomProtocolParse.parseContinuouslyDealerMsg(strList));
        }

        protected override void registerMsgProcs()
        {
            // Calling base first keeps the shared tags registered; the tags for this game are
            // added after them.
            base.registerMsgProcs();

            // Without a dispatcher, none of this game's tags are registered and their messages get
            // no handler.
            if (m_Dispatcher != null)
            {
                m_Dispatcher.registerMsgProc("<sg_Fan_Pai>", didReceiveMarkerCard);

                m_Dispatcher.registerMsgProc("<sg_Fa_Pai>", didReceiveDealedCards);

                m_Dispatcher.registerMsgProc("<sg_Da_Pai_Select>", didReceiveRequestToPlayCards);
                m_Dispatcher.registerMsgProc("<sg_Da_Pai>", didReceivePlayedCards);
                // A pass from the server has its own tag, but its fields go through the same
                // parser as a played-cards message.
                m_Dispatcher.registerMsgProc("<sg_Null_Pai>", didReceiveFolded);
                m_Dispatcher.registerMsgProc("<sg_Da_Pai_Result>", didReceiveRoundCompletion);
                m_Dispatcher.registerMsgProc("<sg_CardCount_Hint>", didReceiveRemainCardsCount);
                m_Dispatcher.registerMsgProc("<sg_Hand_Pai>", didReceiveRemainCards);
                m_Dispatcher.registerMsgProc("<sg_Win_Fan>", didReceiveGameCompletionInfos);
                m_Dispatcher.registerMsgProc("<sg_Game_Over>", didReceiveGameOver);

                m_Dispatcher.registerMsgProc("<sg_BaoPai>", didReceiveBaoPai);
                m_Dispatcher.registerMsgProc("<sg_Xia_Yu>", didReceiveXiaYu);

                m_Dispatcher.registerMsgProc("<sg_bomb_fan>", didReceiveBombFan);
                m_Dispatcher.registerMsgProc("<sg_Update_Fan>", didReceiveUpdateFan);

                m_Dispatcher.registerMsgProc("<sg_Review_Guide>", didReceiveReviewGuide);
                m_Dispatcher.registerMsgProc("<sg_RemainDealer>", didReceiveContinuouslyDealer);
            }
        }

        protected override void AddTrackerProtocols(TcpConnTracker tracker)
        {
            base.AddTrackerProtocols(tracker);
            // The same spacing value is passed for both the play pair and the pass pair.
            int minSpacingTime = 3000;
            // Each request tag is paired with the server tag the room sends back; these match
            // PDKRoomClntMsgFormat.csRequestToPlayCards and csRequestToFoldCards.
            tracker.Count("<cg_Da_Pai>", "<sg_Da_Pai>", minSpacingTime, true);
            tracker.Count("<cg_Null_Pai>", "<sg_Null_Pai>", minSpacingTime, true);
        }

        public void requestToPlayCards(TRequestOutCardMsg msg, long receiveTimeTicks)
        {
            List<string> strList = null;
            // A null or empty card array is sent as a pass, so a play request never goes out with
            // no cards.
            if (msg.Cards != null && msg.Cards.Length > 0)
            {
                strList = PDKRoomClntMsgFormat.formatRequestToPlayCards(msg.RoomName, msg.SeatIndex, msg.Cards);
            }
            else
            {
                strList = PDKRoomClntMsgFormat.formatRequestToFoldCards(msg.RoomName, msg.SeatIndex);
            }
            sendData(strList);
        }
	}
}
