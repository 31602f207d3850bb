/*
 * Runs the CSMJ room on the client: it handles CSMJ server messages, stores their data in
 * CSMJRoomData and the per-seat CSMJRoomCharacter objects, and pushes view models. recvWinFan,
 * recvBirdPai and recvPiaoBalance store scores, bird results and piao amounts before the balance
 * arrives. recvWinPai records the winner and loser seats. didReceiveGameBalance then plays the
 * bird (ZhaNiao) animation, and its onFinish callback builds and shows the balance from that
 * stored data. Piao support is requested on init, and the self piao button is offered only while
 * piao is supported and the game has not started.
 */
using GameBase;
using System;
using System.Collections.Generic;
using System.Linq;
using CSMJ.Messages;
using static CSMJ.Messages.CSMJReq;
using static CSMJ.Room.PiaoView;
using Common.GameModel;
using Common.GameModel.Flag;
using Mahjong;
using Mahjong.Balance;
using static Mahjong.Messages.Resp;
using Mahjong.Model;
using Components.Cinematics;

namespace CSMJ.Logic
{
    public class CSMJRoomController : NewMahjongRoomController<CSMJRoomData>
    {

        #region 生命周期&内部方法
        public override void init(bool isSingleGame)
        {
            // Piao support is requested right after base init; the server's PiaoSupport reply sets
            // Data.isPiaoSupported, which gates every piao view.
            base.init(isSingleGame);
            this.requestPiaoSupport();
        }

        public override void restartGame()
        {
            base.restartGame();
            // Offers the piao button again after a restart; SendSelfPiaoModel does nothing if piao
            // is unsupported or the game has already started.
            SendSelfPiaoModel();
        }

        protected override void ResetGameStates()
        {
            base.ResetGameStates();
            // Turns the gyro lifetime off here; didReceiveGameStarted turns it back on for the
            // next game.
            PushToView(new Common.GyroSwitchView.Model
            {
                isInLifeTime = false
            });
        }
        
        protected override bool showListenViewAfterGangPai()
        {
            return false;
        }
        #endregion

        #region 游戏开始

        public override void didReceiveGameStarted(TGameStartMsg msg, long receiveTimeTicks)
        {
            // The piao button and next-game view are hidden before base handling starts the round;
            // free look is enabled afterwards and recvWinPai disables it again.
            InitUrgePlayerTrashTalkView();
            PushToView(new Common.GyroSwitchView.Model
            {
                isInLifeTime = true
            });
            PushToView(new PiaoModel
            {
                show = false
            });
            PushToView(new Components.Game.NextGameModel(false));
            base.didReceiveGameStarted(msg, receiveTimeTicks);
            PushToView(new Room.FreeLookSwitch.Model
            {
                enable = true,
            });
            
        }

        public void recvContinuouslyDealer(RemainDealer msg, long ticks)
        {
            // m_MakerSeatIdx is read later by recvSelectHaiDi to give the haidi view the dealer's
            // seat.
            this.Data.m_MakerTimes = msg.times;
            this.Data.m_MakerSeatIdx = msg.seatIndex;
            this.PushToView(new DealerFlag((int)this.Data.SeatIndexToSeatType(msg.seatIndex), true, msg.times));
        }

        public void recvPiaoStatus(CSMJResp.PiaoStatus commMsg, long ticks)
        {
            // The piao status arrives keyed by username, so it is mapped to a seat before the flag
            // is stored; the piao views are then rebuilt from every character.
            var seatIndex = this.Data.getSeatIdx(commMsg.username);
            this.Data.GetCharacterBySeatIndex<CSMJRoomCharacter>(seatIndex).isPiao = commMsg.isOn;
            this.SendPiaoStatusBeforeGame();
        }

        public void recvPiaoSupport(CSMJResp.PiaoSupport commMsg, long ticks)
        {
            // Stores the support flag and refreshes the piao views, so a change of support
            // immediately shows or clears every piao flag.
            this.Data.SetIsPiaoSupport(commMsg.isSupported);
            this.SendPiaoStatusBeforeGame();
        }

        public void recvDiceDrop(CSMJResp.DiceDrop commMsg, long ticks)
        {
            pushDiceDropModel(commMsg.seatIdx, commMsg.rndSeed);
        }

        public void recvKaiPaiHu(CSMJResp.KaiPaiHu commMsg, long ticks)
        {
            // Closes the option bar before showing the opening-hand tiles; the voice region picks
            // the voice, and the delegate lets the view show the portraits again.
            CloseSelectOptionBar();
            var user = this.Data.getPlayerInfoBySeatIdx(commMsg.seatIndex);
            var playerVoiceInfo = user.VoiceInfo;

            PushToView(new QiShouHuModel
            {
                reset = false,
                wind = Data.SeatIndex2Wind(commMsg.seatIndex),
                type = commMsg.type,
                regionID = playerVoiceInfo.region.regionID,
                tileCodes = commMsg.tileCodes,
                isHistory = isInGameHistroy,
                showPortraitDelegate = (act) => PushToView(new PortraitsModel(isShow: true, act), false),
            });
        }

        public override void recvGangPai(GangPai commMsg, long ticks)
        {
            // Interaction is switched off when the local player is the one making the gang, before
            // base handling runs.
            if (commMsg.seatIndex == this.Data.m_SeatIdx)
            {
                this.Data.selfInteractive = false;
            }
            base.recvGangPai(commMsg, ticks);
        }

        public override void recvEatPai(EatPai commMsg, long ticks)
        {
            CloseSelectOptionBar();
            var eatPlans = GenerateEatTileCodes(commMsg.tileCode, commMsg.eatFlag);
            int[] arr;
            // Eat plans are derived from the eaten tile and eatFlag; if none match, an error is
            // logged and a two-element zero array keeps the group command buildable.
            if (eatPlans.Count == 0)
            {
                DebugWrapper.LogErrorFormat("没有找到吃牌组合。吃的牌: {0}, EatFlag: {1}", commMsg.tileCode, commMsg.eatFlag);
                arr = new int[2];
            }
            else
            {
                arr = eatPlans[0];
            }
            var cmd = TileCmd.BuildMakeGroupCmd(
                TileAction.Eat,
                Data.SeatIndex2Wind(commMsg.seatIndex),
                TileData.Make(commMsg.tileCode, MakeMJTileContext),
                TileDataList.MakeList(arr, MakeMJTileContext));
            // The eat group is recorded in handGroups, which buildPlayerBalance later copies into
            // the balance.
            Data.GetCharacterBySeatIndex(commMsg.seatIndex).handGroups.Add(new HandGroupInfo(GroupType.Eat, cmd.tileDataList.TileCodes));

            PushToView(new TileModel { cmd = cmd, isHistory = isInGameHistroy });
            base.recvEatPai(commMsg, ticks);
        }

        protected override TileSelectorModel buildTileSelectorModelForSelectAction(SelectAction commMsg)
        {
            var model = base.buildTileSelectorModelForSelectAction(commMsg);
            // Adds CSMJ eat plans and copies the message's buList into buPlans on top of the base
            // selector model.
            model.selectOption.eatPlans = GenerateEatTileCodes(commMsg.tileCode, commMsg.eatFlag);
            model.selectOption.buPlans = new List<GangInfo>(commMsg.buList);
            return model;
        }

        public void recvSelectHaiDi(SelectHaiDi commMsg, long ticks)
        {
            // Haidi choices are never offered during replay or history playback.
            if (Common.AppController.Instance.IsReplay || this.Data.m_IsInGameHistroy)
            {
                return;
            }
            if (this.Data.isInDelegate)
            {
                // In delegate mode the haidi offer is declined at once, without showing the view.
                requestHaiDi(false);
                return;
            }
            this.PushToView(
                new Room.HaiDiView.Model
                {
                    seat = this.Data.SeatIndexToSeatType(commMsg.seatIndex),
                    callback = this.requestHaiDi,
                    countdownMs = commMsg.countdownMs,
                    dealerSeatType = this.Data.SeatIndexToSeatType(this.Data.m_MakerSeatIdx),
                });
        }

        public void recvSelectHaiDiSelect(SelectHaiDiResult commMsg, long ticks)
        {
            // The result is shown only when the tile was actually taken and the room is not in
            // history playback.
            if (this.Data.m_IsInGameHistroy || !commMsg.isGet)
            {
                return;
            }
            this.PushToView(new Room.HaiDiResultView.Model
            {
                wind = this.Data.SeatIndex2Wind(commMsg.getterSeatIndex),
                tileCode = commMsg.tileCode
            });
        }
        #endregion

        public override void didReceiveUpdateAllPlayerCountdown(TUpdateAllPlayerCountdownMsg msg, long receiveTimeTicks)
        {
            base.didReceiveUpdateAllPlayerCountdown(msg, receiveTimeTicks);
            // Each countdown update resets the urge trash-talk timer, so the urge is measured from
            // the latest countdown.
            ResetUrgeTrashTalkLastSendTime();
        }

        public override void recvWinPai(WinPai commMsg, long ticks)
        {
            // Resets the gyro, hides portraits and disables free look before base win handling
            // runs.
            PushToView(new Common.GyroResetView.Model{ isResetOrigin = true });
            PushToView(new PortraitsModel(false) { isHistory = isInGameHistroy });
            PushToView(new Room.FreeLookSwitch.Model
            {
                enable = false,
            });
            base.recvWinPai(commMsg, ticks);
            CloseUrgePlayerTrashTalkView();
            // didReceiveGameBalance compares these seats with the local seat to decide whether the
            // bird flow is skipped.
            Data.winnerSeatIndex = commMsg.seatIndex;
            Data.loserSeatIndex = commMsg.loserSeatIndex;
        }

        protected override void FastStartNextGame()
        {
            // Clears the bird, qishouhu and bubble views so they do not carry over into the
            // fast-started game.
            ZhaNiaoFinish();
            base.FastStartNextGame();
        }

        public override void didReceiveGameBalance(TGameBalanceMsg msg, long ticks)
        {
            // Records the game time and resets state first. skipBalance is cleared, then one of
            // two paths runs: with a winner, the bird animation plays and its end leads into the
            // balance; with no winner, a delayed close is pushed.
            RecordGameTime();
            ResetGameStates();
            this.Data.skipBalance = false;
            var noWinner = Data.isWinNone;
            if (!noWinner)
            {
                SaveBalanceSimpleModel();
                bool isWinner = Data.winnerSeatIndex == Data.m_SeatIdx;
                // The flow is skipped when the win was not self-drawn and the local player is
                // neither winner nor loser. Example: winner 1, loser 2, self 0 gives true; a
                // self-draw with winner 1, loser 1 and self 0 gives false.
                var isSkipFlow = Data.winnerSeatIndex != Data.loserSeatIndex && !isWinner && Data.loserSeatIndex != Data.m_SeatIdx;
                var zaoNiaoModel = new ZhaNiaoModel
                {
                    Birds = new List<ZhaNiaoModel.SingleModel>(Data.birdPaiMsgs.Count),
                    isHistory = isInGameHistroy,
                    skipFlow = isSkipFlow,
                    onFinish = () =>
                    {
                        // skipBalance is read again when the callback fires, so a true value set
                        // after this call stops the balance from playing.
                        if (!noWinner && !Data.skipBalance)
                        {
                            ZhaNiaoFinish();
                            PlayBalanceInternal();
                        }
                    },
                };
                // Adds one bird entry per BirdPai message, in the order the messages were
                // received.
                foreach (var item in Data.birdPaiMsgs)
                {
                    zaoNiaoModel.Birds.Add(new ZhaNiaoModel.SingleModel
                        {
                            tileCode = item.tileCode,
                            wind = Data.SeatIndex2Wind(item.seatIndex),
                            birdType = item.birdType,
                        }
                    );
                }
                PushToView(zaoNiaoModel);
            }
            else
            {
                // With no winner, the simple balance is cleared, a delay of 2 is pushed, the intro
                // is turned off, and the balance then closes through BalanceNormalClose.
                m_CommDataBase.m_BalanceSimpleModel = null;
                PushToView(new DelayTimeModel(2));
                PushToView(new GameIntroModel(GameIntroModel.State.Off, isHistory: false));
                PushToView(new DelayTimeModel(0, BalanceNormalClose));
            }
        }

        void SaveBalanceSimpleModel()
        {
            // Built from the local player's character: totalScore becomes the multiple and
            // m_WonChip the money change.
            var character = Data.GetCharacterBySeatIndex<CSMJRoomCharacter>(selfSeatIdx);
            m_CommDataBase.m_BalanceSimpleModel =
                new BalanceSimpleModel
                {
                    unitName = "",
                    multiple = character.totalScore,
                    moneyChange = character.m_WonChip,
                    isWinner = IsPlayerWin(selfSeatIdx),
                };
        }

        public void recvBirdPai(CSMJResp.BirdPai commMsg, long ticks)
        {
            // NoEffect birds are stored as -1 and all others as 1; SetPlayerBalanceSecondModel
            // reads only the first two entries to pick the hit or no-hit flags.
            Data.GetCharacterBySeatIndex<CSMJRoomCharacter>(commMsg.seatIndex).birds.Add(
                commMsg.birdType == BirdType.NoEffect ? -1 : 1);
            // The message is also kept for the bird animation in didReceiveGameBalance;
            // CSMJRoomData.restartGame clears the list.
            Data.birdPaiMsgs.Add(commMsg);
        }

        void ZhaNiaoFinish()
        {
            // Resets the bird, next-game, qishouhu and bubble views; it is called from the bird
            // animation's end and from FastStartNextGame.
            PushToView(new ZhaNiaoModel { reset = true });
            PushToView(new Components.Game.NextGameModel(false));
            PushToView(new QiShouHuModel { reset = true });
            PushToView(new TileBubbleModel { isReset = true });
        }

        public void recvWinFan(CSMJResp.WinFan commMsg, long ticks)
        {
            var character = this.Data.GetCharacterBySeatIndex<CSMJRoomCharacter>(commMsg.seatIndex);
            // These scores are read later by buildPlayerBalance, SaveBalanceSimpleModel and
            // SetPlayerBalanceSecondModel; winInfos is copied to an array for the balance.
            character.totalScore = commMsg.totalScore;
            character.qishouhuScore = commMsg.qishouhuScore;
            character.normalScore = commMsg.normalScore;
            character.winInfos = Mahjong.Utils.CopyArray(commMsg.winInfos.ToArray());
        }

        public void SendPiaoStatusBeforeGame()
        {
            // The flags are indexed by each seat's wind rather than its server seat index. If piao
            // is unsupported, every flag is false.
            var isPiaoFlags = new bool[Data.PlayerCount];
            foreach (var kv in Data.ForeachCharacterBySeatIndex<CSMJRoomCharacter>())
            {
                isPiaoFlags[(int) Data.SeatIndex2Wind(kv.Key)] = Data.isPiaoSupported && kv.Value.isPiao;
            }
            PushToView(new Room.PiaoStatusView.Model { isShow = isPiaoFlags, });
            SendSelfPiaoModel();
        }

        private void SendSelfPiaoModel()
        {
            var self = Data.self as CSMJRoomCharacter;
            // The button is shown only when piao is supported, the local character is a
            // CSMJRoomCharacter and the game has not started.
            if (Data.isPiaoSupported && self != null && !this.Data.m_GameStarted)
            {
                PushToView(new PiaoModel
                {
                    show = true,
                    isPiao = self.isPiao,
                    onClick = requestPiaoStatus,
                });
            }
        }

        public void recvPiaoBalance(CSMJResp.PiaoBalance commMsg, long ticks)
        {
            // Scores are copied by server seat index; a seat beyond the scores array gets 0.
            Data.PrintJoinedPlayers();
            foreach (var kv in Data.ForeachCharacterBySeatIndex<CSMJRoomCharacter>())
            {
                var score = 0L;
                if (kv.Key < commMsg.scores.Length)
                {
                    score = commMsg.scores[kv.Key];
                }
                kv.Value.piaoBalance = score;
            }
        }

        public void requestPiaoSupport()
        {
            PushToComm(new PiaoSupport());
        }

        public void requestPiaoStatus(bool isJoin)
        {
            object req;
            if (isJoin)
            {
                // Joining plays the piao sound, calls GAImportRoom.PiaoButton and requests to join
                // the queue before the PiaoJoin request is sent; exiting sends only PiaoExit.
                Room.CSMJAudioSourceManager.Instance.PlayPiaoSfx();
                GAImportRoom.PiaoButton();
                req = new PiaoJoin();
                requireQueueJoinRoom(new TRequestQueueMsg {IsQueue = true}, DateTime.Now.Ticks);
            }
            else
            {
                req = new PiaoExit();
            }
            PushToComm(req);
        }

        protected override void reqEat(int[] tileCodes)
        {
            // Sorts the chosen tiles in place, which changes the caller's array, and needs at
            // least two codes. Example with action tile 5: {6,7} gives Head because 6 > 5, {3,4}
            // gives Tail because 4 < 5, and {4,6} gives Middle.
            Array.Sort(tileCodes);
            var eatFlag = tileCodes[0] > Data.actionTile ? EatFlag.Head : tileCodes[1] < Data.actionTile ? EatFlag.Tail : EatFlag.Middle;
            var reqEat = new Mahjong.Messages.Req.EatPai
            {
                actionKey = Data.actionKey,
                roomName = Data.m_RoomName,
                seatIndex = Data.m_SeatIdx,
                tileCode = Data.actionTile,
                eatFlag = eatFlag,
            };

            // Nothing is sent if the action key check fails; after sending, the key is reset so
            // the same action cannot be sent twice.
            if (!CheckActionKey(reqEat))
            {
                return;
            }
            PushToComm(reqEat);
            Data.ResetActionKey();
        }

        private void SetPiaoVisibility()
        {
            // Counts piao players, stopping at two. Every character shows the piao balance only if
            // more than one player is piao; with a single piao player nobody shows it.
            var count = 0;
            foreach (var kv in Data.ForeachCharacterBySeatIndex<CSMJRoomCharacter>())
            {
                if (kv.Value.isPiao)
                {
                    ++count;
                }
                if (count > 1)
                {
                    break;
                }
            }
            foreach (var kv in Data.ForeachCharacterBySeatIndex<CSMJRoomCharacter>())
            {
                kv.Value.showPiaoBalance = count > 1;
            }
        }

        protected override int GetDrawIndexBySeizeType(SeizeType type)
        {
            switch (type)
            {
                case SeizeType.Gang:
                    // A gang draw uses the negated smaller die plus one; dice 3 and 5 give -4.
                    // Dealer and non-dealer draws use -1, and every other type uses 0.
                    return -(Data.dicePoints.Min() + 1);
                case SeizeType.ZhuangJia:
                case SeizeType.XianJia:
                    return -1;
                default:
                    return 0;
            }
        }

        protected void PlayBalanceInternal()
        {
            // Sharing is turned off for this balance.
            shareCtrler.Init(PushToView);
            shareCtrler.CanShare = false;
            // Must run before buildBalanceModel, because buildPlayerBalance copies showPiaoBalance
            // from each character.
            SetPiaoVisibility();
            PushToView(MahjongGames.Common.Balance.BalanceLightManagerView.Model.Follow);
            PushToView(buildBalanceModel());
            // Clears the dealer flag for every index from 0 to PlayerCount - 1, then hides all
            // piao status marks.
            foreach (var i in Enumerable.Range(0, Data.PlayerCount))
            {
                PushToView(new DealerFlag(i, false, 0));
            }
            PushToView(new Room.PiaoStatusView.Model {isShow = new bool[Data.PlayerCount],});
        }

        protected override BalanceModel buildBalanceModel()
        {
            var balanceModel = new BalanceModel();
            balanceModel.tax = Data.serverInfo.m_Tax;
            balanceModel.callback = BalanceFinish;
            balanceModel.toBalance2 = ShowBalance2;
            balanceModel.playerBalances = new MJPlayerBalance[Data.PlayerCount];
            balanceModel.enterIntroCall = () => { PushToView(new GameIntroModel(GameIntroModel.State.Balance, false)); };
            balanceModel.startBalance1 = () => { OnShowBalance1(); };
            // Each balance is first placed at its seat type's index; the sort below then reorders
            // by gameScore, highest first, so the final order is by rank, not seat. Example:
            // scores 10, -5, 20 become 20, 10, -5.
            for (var seatIdx = 0; seatIdx < Data.PlayerCount; ++seatIdx)
            {
                var character = Data.GetCharacterBySeatIndex<CSMJRoomCharacter>(seatIdx);
                var seatType = (int) Data.SeatIndexToSeatType(seatIdx);
                balanceModel.playerBalances[seatType] = buildPlayerBalance(character, (TSeatType) seatType, seatIdx);
            }
            Array.Sort(balanceModel.playerBalances, (a, b) => b.gameScore - a.gameScore);
            return balanceModel;
        }

        protected CSMJPlayerBalance buildPlayerBalance(CSMJRoomCharacter character, TSeatType seat, int serverSeatIdx)
        {
            var balanceData = new CSMJPlayerBalance
            {
                seat = seat,
                info = character.MakeInfoViewModel(),
                changes = character.MakeInfoChangesModel(seat),
                playerModel = m_CommDataBase.GetPlayerModel(serverSeatIdx),
                gameScore = character.totalScore,
                normalScore = character.normalScore,
                isWinner = character.isWinner,
                isPao = character.IsPao,
                isZimo = character.IsZimo,
                handGroups = character.handGroups.ToArray(),
                handTileCodes = character.handTileCodes,
                qishouhuScore = character.qishouhuScore,
                birds = new List<int>(character.birds),
                isPiao = character.isPiao,
                piaoBalance = character.piaoBalance,
                showPiaoBalance = character.showPiaoBalance,
                HasQiShouHu = character.HasQiShouHu,
                WonChip = character.m_WonChip,
            };
            // forceWuxing is set to the pre-game money taken from the changes model.
            balanceData.playerModel.forceWuxing = balanceData.changes.oldMoney;
            // Each win info becomes a WinStyleInfo holding the raw type and the score as a string.
            Array.ForEach(character.winInfos, (winInfo) =>
            {
                balanceData.winStyleInfos.Add(new WinStyleInfo
                {
                    raw = winInfo.type,
                    score = winInfo.score.ToString(),
                });
            });
            return balanceData;
        }

        protected override void SetPlayerBalanceSecondModel(Components.PerspectiveBalance.PlayerBalanceSecondModel bm, int seatIndex)
        {
            base.SetPlayerBalanceSecondModel(bm, seatIndex);
            var character = Data.GetCharacterBySeatIndex<CSMJRoomCharacter>(seatIndex);
            if (character == null) { return; }
            // The piao flag is added only when the player is piao and SetPiaoVisibility allowed
            // the balance to be shown.
            if (character.isPiao && character.showPiaoBalance)
            {
                bm.playerFlagDatas.Add(new Components.PerspectiveBalance.PlayerFlagData(Components.PerspectiveBalance.PlayerFlag.Piao, character.piaoBalance));
            }
            if (character.birds.Count >= 1)
            {
                bm.playerFlagDatas.Add(new Components.PerspectiveBalance.PlayerFlagData(character.birds[0] > 0
                    ? Components.PerspectiveBalance.PlayerFlag.Bird1Hit
                    : Components.PerspectiveBalance.PlayerFlag.Bird1NoHit));
            }
            if (character.birds.Count >= 2)
            {
                bm.playerFlagDatas.Add(new Components.PerspectiveBalance.PlayerFlagData(character.birds[1] > 0
                    ? Components.PerspectiveBalance.PlayerFlag.Bird2Hit
                    : Components.PerspectiveBalance.PlayerFlag.Bird2NoHit));
            }
            if (character.HasQiShouHu)
            {
                bm.balanceItems.Add(new Components.PerspectiveBalance.BalanceItem("起手", character.qishouhuScore));
            }
            // With a qishouhu hand, the qishouhu score appears as its own item and the main item
            // uses normalScore; otherwise the main item shows totalScore. Example: qishouhu 6 with
            // normal 10 gives items 6 and 10. The label is empty for non-winners.
            var normalScore = character.HasQiShouHu? character.normalScore : character.totalScore;
            bm.balanceItems.Add(new Components.PerspectiveBalance.BalanceItem(
                (character.isWinner ? (character.IsZimo ? "自摸" : "胡"): ""), normalScore));
        }
    }
}
