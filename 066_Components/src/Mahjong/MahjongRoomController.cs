/*
 * Base room controller for mahjong games. It reacts to server messages by updating the shared
 * MahjongRoomData and pushing view models to the UI, and it turns player choices into requests for
 * the comm layer. UpdateRoomPlayers rebuilds the player panels from Data after joins, exits,
 * runaways, comebacks and info updates. Flags in Data gate later handlers: isGameEnding, set when
 * win money arrives, stops panel refreshes, and isQueueing keeps a self exit from leaving the
 * server. Countdown messages are aged by their receive time and turned into expiry times on
 * Unity's unscaled clock.
 */
using Common;

using Components;
using static Components.Chat.Responses;
using Components.PlayerInfo;
using static Components.Waiting;


using System;
using System.Collections.Generic;
using System.Linq;

using GameBase;

using LitJson;




using UnityEngine;



using Req = Mahjong.Messages.Req;
using Resp = Mahjong.Messages.Resp;

namespace Mahjong
{
    public abstract class MahjongRoomController<DATA> : RoomControllerBase
        where DATA : MahjongRoomData
    {
        /// <summary>
        /// Casts the base comm data on every access; DATA must match the data type the room
        /// actually created.
        /// </summary>
        protected DATA Data => (DATA)m_CommDataBase;

        protected WindDirection GetBeginDealWind(WindDirection dealerWind, int[] dicePoints)
        {
            // Counts the dice sum around the four winds, starting with the dealer as one. Example:
            // dealer 0 with dice 3 and 4 gives (0 + 7 - 1) mod 4 = 2. Mathf.Repeat keeps the
            // result in 0..3, and a null dicePoints throws.
            var sum = dicePoints.Sum();
            return (WindDirection)Mathf.Repeat((int)dealerWind + sum - 1, 4);
        }

        protected virtual List<int[]> GenerateEatTileCodes(int inputTileCode, EatFlag eatFlag)
        {
            var res = new List<int[]>();

            // Each flag bit adds one pair of hand tiles: Head takes the two codes above the input,
            // Middle one below and one above, and Tail the two below. Input 5 with Head|Tail gives
            // {6,7} and {3,4}. The codes come from arithmetic alone.
            if ((eatFlag & EatFlag.Head) == EatFlag.Head)
                res.Add(new int[] { inputTileCode + 1, inputTileCode + 2 });
            if ((eatFlag & EatFlag.Middle) == EatFlag.Middle)
                res.Add(new int[] { inputTileCode - 1, inputTileCode + 1 });
            if ((eatFlag & EatFlag.Tail) == EatFlag.Tail)
                res.Add(new int[] { inputTileCode - 2, inputTileCode - 1 });

            return res;
        }

        protected bool CheckActionKey(IRequest msg)
        {
            // Logs the error but still only returns validity; the caller decides whether to skip
            // sending.
            if (!Data.IsActionKeyValid)
                DebugWrapper.LogErrorFormat("客户端消息'{0}'未发送：无效的ActionKey", CommHelper.FetchHeader(msg.GetType()));

            return Data.IsActionKeyValid;
        }

        protected void UpdateRoomPlayers(Action<int, PlayerInfoModel> playerDataHandler = null, bool populateChanges = false)
        {
            var data = new RoomPlayersModel();
            // players is indexed by server seat index; empty, invalid and viewer seats stay null
            // in this pass.
            for (int i = 0; i < Data.PlayerCount; ++i)
            {
                var chr = (MahjongRoomCharacter)Data.GetCharacterBySeatIndex(i);
                if (chr == null || !chr.IsValid || Data.getIsViewer(i))
                    continue;
                var seat = Data.SeatIndexToSeatType(i);
                var player = new PlayerInfoModel()
                {
                    seat = seat,
                    info = chr.MakeInfoViewModel(),
                    changes = populateChanges ? chr.MakeInfoChangesModel(seat) : null
                };

                // The local player's panel is never shown faded.
                if (i == selfSeatIdx)
                    player.info.IsFadedOut = false;

                data.players[i] = player;
            }

            // With a handler, nothing is pushed here. Every non-viewer seat, including empty ones
            // filled with a seat-only model, is passed to the handler, which pushes what it needs.
            if (playerDataHandler != null)
            {
                for (int i = 0; i < Data.PlayerCount; ++i)
                {
                    if (Data.getIsViewer(i))
                        continue;

                    if (data.players[i] == null)
                    {
                        data.players[i] = new PlayerInfoModel()
                        {
                            seat = Data.SeatIndexToSeatType(i)
                        };
                    }
                    playerDataHandler(i, data.players[i]);
                }
            }
            else
                PushToView(data);
        }

        public override void init(bool isSingleGame)
        {
            base.init(isSingleGame);

            UpdateRoomPlayers();
        }

        public void didReceiveChat(ConsortiaChat msg, long ticks)
        {
            PushToView(msg);
        }

        public void didReceiveChat(ChatInHall msg, long ticks)
        {
            PushToView(msg);
        }

        public void didReceiveChat(ChannelChat msg, long ticks)
        {
            PushToView(msg);
        }

        public override void didReceivePlayerExitRoom(TPlayerExitRoomMsg msg, long receiveTimeTicks)
        {
            // Only other players are removed from the data; the local player's record stays until
            // the server exit.
            if (msg.SeatIndex != m_CommDataBase.m_SeatIdx)
                m_CommDataBase.playerExit(msg.SeatIndex);

            var isSelf = msg.SeatIndex == m_CommDataBase.m_SeatIdx;
            // A self exit while still queueing returns before any UI change or ExitServer call.
            if (Data.isQueueing && isSelf)
                return;

            // When the local player leaves, every other seat's panel is cleared; when someone else
            // leaves, only that seat's panel is cleared.
            UpdateRoomPlayers((seatIndex, player) =>
            {
                if (isSelf && seatIndex != msg.SeatIndex)
                {
                    player.info = PlayerInfoViewModel.Empty;
                    var data = new RoomPlayersModel(player);
                    PushToView(data);
                }
                else if (!isSelf && seatIndex == msg.SeatIndex)
                {
                    player.info = PlayerInfoViewModel.Empty;
                    var data = new RoomPlayersModel(player);
                    PushToView(data);
                }
            });

            if (isSelf)
                ExitServer(m_exitAction);
        }

        /// <summary>
        /// 匹配成功
        /// </summary>
        /// <param name="commMsg"></param>
        /// <param name="ticks"></param>
        public void recvQueueOk(Resp.QueueOk commMsg, long ticks)
        {
            Data.isQueueing = false;
        }

        public override void didReceivePlayerJoinRoom(TPlayerJoinRoomMsg msg, long receiveTimeTicks)
        {
            // Joining ends queueing before the base handler runs.
            Data.isQueueing = false;

            base.didReceivePlayerJoinRoom(msg, receiveTimeTicks);

            if (msg.seatIndex == Data.m_SeatIdx)
            {
                // For the local player only, starts the waiting animation, which keeps running
                // while the game has not started.
                PushToView(new Components.Avatar.AvatarAnimPlayer.Model()
                {
                    anim = Components.Avatar.AvatarAnimPlayer.PreBuildAnim.WaitingToStart,
                    runningDelegate = () => Data.m_GameStarted
                });
            }
        }

        public override void didReceiveGameStarted(TGameStartMsg msg, long receiveTimeTicks)
        {
            Data.isGangPai = false;
            Data.selfInteractive = true;
            Data.isQueueing = false;
            // The dealer seat and flag are set before the base handler so anything it triggers
            // already sees the new dealer.
            Data.m_MakerSeatIdx = msg.MakerSeatIdx;
            Data.GetCharacterBySeatIndex(msg.MakerSeatIdx).isDealer = true;
            
            base.didReceiveGameStarted(msg, receiveTimeTicks);
        }

        public override void didReceiveUpdateAllPlayerCountdown(TUpdateAllPlayerCountdownMsg msg, long receiveTimeTicks)
        {
            // Milliseconds between receipt and now; this is subtracted from each countdown so the
            // UI shows the time actually left.
            var ticksOldness = (int)SysImport.ticksRoundToMilliseconds(DateTime.Now.Ticks - receiveTimeTicks);
            var countdownModel = new CountdownModel()
            {
                expireTimeList = new float[msg.Countdowns.Length],
                peaceMode = !Data.hasDealedCards,
                gameType = AppController.GameType,
                SeatModel = RoomCommDataBase.GetRoomSeatModel(),
                dealerSeatType = Data.SeatIndexToSeatType(Data.m_MakerSeatIdx)
            };
            for (int i = 0; i < msg.Countdowns.Length; ++i)
            {
                var countdown = msg.Countdowns[i];
                // Countdowns sent before the cards are dealt are marked Peace, matching the
                // model's peaceMode.
                countdown.Peace = !Data.hasDealedCards;

                // Seat indexes outside 0..PlayerCount-1 are skipped entirely.
                if (countdown.SeatIndex < 0 || countdown.SeatIndex >= Data.PlayerCount)
                    continue;

                var character = m_CommDataBase.getPlayerInfoBySeatIdx(countdown.SeatIndex);
                if (character != null)
                {
                    if (countdown.UsedBank)
                    {
                        // Time taken from the bank is deducted from the player's remaining
                        // operation time, floored at 0.
                        character.m_RemainOperationTime -= countdown.CountdownTimeMs;
                        if (character.m_RemainOperationTime < 0)
                            character.m_RemainOperationTime = 0;
                    }
                }

                countdown.CountdownTimeMs -= ticksOldness;
                if (countdown.CountdownTimeMs < 0)
                    countdown.CountdownTimeMs = 0;

                PushToView(countdown);

                var seatType = Data.SeatIndexToSeatType(countdown.SeatIndex);
                // Example: 15000 ms received 200 ms ago becomes 14800 ms, expiring 14.8 s after
                // the current unscaledTime. The slot is chosen by seat type, which is relative to
                // the local player.
                float seconds = countdown.CountdownTimeMs / 1000f;
                var expireTime = Time.unscaledTime + seconds;
                countdownModel.expireTimeList[(int)seatType] = expireTime;
            }

            // The active seat picked by GetActiveSeatAndTime is stored in Data before the model is
            // pushed.
            Data.CurrentPokerCountdownSeatType = countdownModel.GetActiveSeatAndTime().seat;

            PushToView(countdownModel);
        }

        public override void RefreshUserViewOnReceiveMsg(TUpdatePlayerBaseInfoMsg msg)
        {
            // Ignored once win money has arrived; isGameEnding stays set until restartGame clears
            // it.
            if (Data.isGameEnding)
                return;

            base.RefreshUserViewOnReceiveMsg(msg);

            UpdateRoomPlayers();
        }

        protected override void processUpdateAllUserInfos()
        {
            base.processUpdateAllUserInfos();

            UpdateRoomPlayers();
        }

        public override void didReceivePlayerRunaway(TPlayerRunawayMsg msg, long receiveTimeTicks)
        {
            base.didReceivePlayerRunaway(msg, receiveTimeTicks);

            UpdateRoomPlayers();
        }

        public override void didReceivePlayerComeback(TPlayerComebackMsg msg, long receiveTimeTicks)
        {
            base.didReceivePlayerComeback(msg, receiveTimeTicks);

            UpdateRoomPlayers();
        }

        protected void requestHaiDi(bool isGet)
        {
            var req = new Req.SelectHaiDi()
            {
                roomName = Data.m_RoomName,
                seatIndex = Data.m_SeatIdx,
                isGet = isGet
            };

            // Sent without a CheckActionKey test.
            PushToComm(req);
        }

        public virtual void recvHiddenPai(Resp.HiddenPai commMsg, long ticks)
        {
            // Forwards the hidden tiles to the view, flagged with isInGameHistroy.
            var viewMsg = new Mahjong.Messages.g2vHiddenPai
            {
                seatIndex = commMsg.seatIndex,
                tileCodes = commMsg.tileCodes,
                isHistory = isInGameHistroy
            };

            PushToView(viewMsg);
        }

        public override void didReceiveWinMoneyInfos(TGameWinMoneyInfoMsg msg, long receiveTimeTicks)
        {
            // Set before the base handler so any player-info refresh it causes is already
            // suppressed.
            Data.isGameEnding = true;
            base.didReceiveWinMoneyInfos(msg, receiveTimeTicks);
        }

        public void requireReconnectRoom(TRequestReconnectRoomMsg msg, long receiveTimeTicks)
        {
            // Reconnection is handed to the app controller; the message content is not used.
            Common.AppController.Instance.ReconnectGameRoom();
        }

        protected override string UrgeTrashTalkId()
        {
            return "9";
        }

        protected override string ReplayTrashTalkId()
        {
            return "4";
        }
    }
}
