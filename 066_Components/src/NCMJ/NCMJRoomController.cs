/*
 * Runs an NCMJ mahjong room on the client: it handles server messages, updates the shared
 * NCMJRoomData, and pushes view models to the UI through PushToView. After a restart, the first
 * DiceDrop fills dealWindDicePts and the second fills dealStackDicePts, and recvFaPai reads both
 * to build the deal. Scores arrive in pieces: WinFan sets the tile scores, JingBalance sets the
 * jing-and-gang scores and ChongGuan sets the per-seat counts. All of them are stored by seat type
 * in Data.BalanceModel, which the balance screens and GetTotalScore later read. isInBalance and
 * isSwapRoom decide whether the waiting prompt shows when the local player joins.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameBase;
using MahjongGames.Common;
using Mahjong;
using Mahjong.AI;
using Mahjong.Model;
using Components.Game;
using Components.Avatar;
using Common.GameModel;
using Common;
using Components;
using Components.PerspectiveBalance;
using static NCMJ.Comm.NCMJResp;
using Components.Model;
using MahjongGames.Common.Balance;
using Mahjong.Balance;
using NCMJ;
using System.Text;

namespace NCMJ
{
    public class NCMJRoomController : NewMahjongRoomController<NCMJRoomData>
    {
        /// <summary>
        /// Set to true when the game balance arrives and reset only in init; while true, a self
        /// join shows no waiting prompt.
        /// </summary>
        bool isInBalance;
        /// <summary>
        /// Set to true after a room change and cleared when the next game starts; while true, it
        /// also suppresses the waiting prompt.
        /// </summary>
        bool isSwapRoom;
        /// <summary>
        /// Recomputed in each ShowBalance call; holds the last winning seat whose total score
        /// reached the big-win threshold, or null if there is none.
        /// </summary>
        int? bigWinSeatIndex;

        #region NCMJRoomController Life Cycle

        public override void init(bool isSingleGame)
        {
            base.init(isSingleGame);
            isInBalance = false;
        }

        public override void didReceivePlayerJoinRoom(TPlayerJoinRoomMsg msg, long receiveTimeTicks)
        {
            base.didReceivePlayerJoinRoom(msg, receiveTimeTicks);
            // The waiting prompt appears only for the local seat's own join, and not while a
            // balance is showing or right after a room swap.
            if (msg.seatIndex == selfSeatIdx && !isInBalance && !isSwapRoom) {
                PushToView(new WaitStartModel(true));
            }
        }

        public override void didReceiveSelfIsQueueing(TUpdateSelfQueueMsg commMsg, long ticks)
        {
            // Queue updates are dropped once the game has started, so the queue state cannot
            // change in the middle of a game.
            if (Data.m_GameStarted) return;
            Data.isQueueing = commMsg.IsQueue;
            PushToView(commMsg);
        }

        public override void didReceiveGameStarted(TGameStartMsg msg, long receiveTimeTicks)
        {
            isSwapRoom = false;
            base.didReceiveGameStarted(msg, receiveTimeTicks);
        }

        public override void didReceiveChangeRoom(TChangeRoomMsg msg, long receiveTimeTicks)
        {
            base.didReceiveChangeRoom(msg, receiveTimeTicks);
            isSwapRoom = true;
        }

        /// <summary>
        /// The first roll of a round (dealWindDicePts still null) sets the dealing wind and
        /// switches the room into play; the second sets the stack dice. Later rolls only update
        /// dicePoints, which recvJing reads for the jing reveal position. Every roll is pushed to
        /// the view.
        /// </summary>
        public void recvDiceDrop(NCMJ.Comm.NCMJResp.DiceDrop commMsg, long ticks)
        {
            Data.dicePoints = commMsg.dicePoints;
            if (Data.dealWindDicePts == null)
            {
                SetToPlayCard(Data.m_IsInGameHistroy);
                Data.dealWindDicePts = commMsg.dicePoints.ToArray<int>();
            }
            else if (Data.dealStackDicePts == null)
            {
                Data.dealStackDicePts = commMsg.dicePoints.ToArray();
            }

            var diceModel = new DiceModel
            {
                action = DiceModel.Action.Roll,
                wind = Data.SeatIndex2Wind(commMsg.seatIndex),
                points = commMsg.dicePoints,
                isHistory = isInGameHistroy,
            };

            PushToView(diceModel);
        }

        /// <summary>
        /// Stores the win styles and base score, then copies winScores, which are indexed by server
        /// seat index, into PaiScores by seat type. For example, if seat index 2 maps to seat type
        /// 0, winScores[2] goes into PaiScores[0].
        /// </summary>
        public void recvWinFan(NCMJ.Comm.NCMJResp.WinFan msg,long ticks)
        {
            Data.BalanceModel.winStyleInfos = msg.winStyleInfos;
            Data.BalanceModel.baseWinScore = msg.baseScore;
            for (int i=0;i< Data.PlayerCount;i++)
            {
                Data.BalanceModel.PaiScores[(int)Data.SeatIndexToSeatType(i)] = msg.winScores[i];
            }
        }

        #endregion

        #region MJRoomController

        protected override object MakeMJTileContext(int tileCode)
        {
            return NCMJTileContext.Make(tileCode, Data);
        }

        /// <summary>
        /// The countdown is reset for every seat, but only the local seat's deal builds a view.
        /// dealStackDicePts must already be set by the second dice roll, because Min is called on
        /// it. The remaining count is passed negated: 34 becomes -34.
        /// </summary>
        public override void recvFaPai(Mahjong.Messages.Resp.FaPai commMsg, long ticks)
        {
            ResetCountdown();
            if (commMsg.seatIndex != selfSeatIdx)
                return;
            ClearDice();

            var windSelf = Data.SeatIndex2Wind(Data.m_MakerSeatIdx);
            var tileCodes = TileDataList.MakeList(commMsg.tileCodes, null);
            var tileModel = new TileModel
            {
                cmd = TileCmd.BuildDealCmd(windSelf, GetBeginDealWind(windSelf, Data.dealWindDicePts), Data.dealStackDicePts.Min(), -Data.RemainTileCount, tileCodes),
                isHistory = isInGameHistroy
            };
            PushToView(tileModel);
            Data.hasDealedCards = true;
            PushToView(new RandomAnimPlayerModel()
            {
                Category = RdAnimCategory.PlayingCard,
                ApplySeats = PlayingAnimInGameSeats
            });
        }

		public override void recvSeizePai(Mahjong.Messages.Resp.SeizePai commMsg, long ticks) {
			ClearDice();
			// Unlike the other BalanceModel arrays, seizePaiCount is indexed by the seat's wind
			// value rather than its seat type.
			int currentIndex = GetDrawIndexBySeizeType(commMsg.type);
			var seat = Data.SeatIndex2Wind(commMsg.seatIndex);
			Data.BalanceModel.seizePaiCount[(int)seat]++;
			var tileModel = new TileModel {
				cmd = TileCmd.BuildDrawCmd (
					seat, TileDataList.MakeList (commMsg.tileCodes, MakeMJTileContext),
					currentIndex, Data.selfInteractive),
				isHistory = isInGameHistroy
			};
			PushToView (tileModel);

			// Process 精.
			if (commMsg.tileCodes.Intersect (new[] { Data.FanJingModel.zhengJing, Data.FanJingModel.fuJing }).Count () > 0) {
                Data.FanJingModel.op = Model.FanJingModel.Operation.Seize;
                var vm = Data.FanJingModel.Clone();
                vm.isHistory = isInGameHistroy;
                PushToView(vm);
			}
		}

        public override void recvSelectAction(Mahjong.Messages.Resp.SelectAction commMsg, long ticks)
        {
            // No selector is shown while auto-play is on or for other seats. The stored actionKey
            // and actionTile are what reqEat later sends back.
            if (Data.isInDelegate) { return; }
            if (commMsg.seatIndex != selfSeatIdx) { return; }
            Data.actionKey = commMsg.actionKey;
            Data.actionTile = commMsg.tileCode;
            List<int[]> eatPlans = GenerateEatTileCodes(commMsg.tileCode, commMsg.eatFlag);

            var tileSelectorModel = new TileSelectorModel
            {
                selectOption = new TileSelectorModel.SelectOption
                {
                    canPeng = commMsg.canPeng,
                    canWin = commMsg.canWin,
                    eatPlans = eatPlans,
                    gangPlans = new List<GangInfo>(commMsg.gangList),
                    buPlans = new List<GangInfo>(commMsg.buList),
                    onPeng = reqPeng,
                    onEat = reqEat,
                    onGangBu = reqGangBu,
                    onWin = reqWin,
                    onCancel = reqCancelAction
                }
            };

            PushToView(tileSelectorModel);
        }

        /// <summary>
        /// For a wind tile, an eat uses three of the four winds, and the flag names the one wind
        /// missing from the eaten and own tiles. For example, eaten 29 with own {30,31} leaves
        /// {28}, which gives WindNoEast. If the leftover count is not exactly one, the error is
        /// logged and None is returned. For other tiles, selfTileCodes must be sorted and are
        /// compared against Data.actionTile. With action 5: own {6,7} gives Head, {3,4} gives Tail
        /// and {4,6} gives Middle.
        /// </summary>
        protected EatFlag ComputeEatFlag(int eatenTileCode, int[] selfTileCodes)
        {
            // This range check treats WindTileCodes as a block of consecutive codes from the first
            // entry to the last.
            if (eatenTileCode >= Data.WindTileCodes[0] && eatenTileCode <= Data.WindTileCodes.Last())
            {
                var restCodes = Data.WindTileCodes.Except(new[] { eatenTileCode }.Concat(selfTileCodes)).ToArray();
                if (restCodes.Length != 1)
                {
                    PrettyLog.Error("Wrong eating action! eaten: {0}, self: {1}", eatenTileCode,
                        GameBase.SysImport.printArray(selfTileCodes, ";"));
                    return EatFlag.None;
                }

                var restCode = restCodes[0];
                if (restCode == Data.WindTileCodes[0]) {
					return EatFlag.WindNoEast;
				}
				else if (restCode == Data.WindTileCodes[1]) {
					return EatFlag.WindNoSouth;
				}
				else if (restCode == Data.WindTileCodes[2]) {
					return EatFlag.WindNoWest;
				}
				else if (restCode == Data.WindTileCodes[3]) {
					return EatFlag.WindNoNorth;
				}
            }
            else
            {
                if (selfTileCodes[0] > Data.actionTile)
                    return EatFlag.Head;
                if (selfTileCodes[1] < Data.actionTile)
                    return EatFlag.Tail;

                return EatFlag.Middle;
            }

            return EatFlag.None;
        }

        protected override void reqEat(int[] tileCodes)
        {
            // Sorting is required because ComputeEatFlag reads index 0 as the lower own tile and
            // index 1 as the higher. The caller's array is sorted in place.
            Array.Sort(tileCodes);

            EatFlag eatFlag = ComputeEatFlag(Data.actionTile, tileCodes);

            var commMsg = new Mahjong.Messages.Req.EatPai
            {
                actionKey = Data.actionKey,
                roomName = Data.m_RoomName,
                seatIndex = Data.m_SeatIdx,
                tileCode = Data.actionTile,
                eatFlag = eatFlag
            };
            // If the action key check fails, nothing is sent and the stored key stays in place.
            if (!CheckActionKey(commMsg))
            {
                return;
            }

            PushToComm(commMsg);
            // The key is cleared only after the request is pushed.
            Data.ResetActionKey();
        }

        /// <summary>
        /// Adds wind plans to the base plans. For each wind flag bit that is set, it adds the two
        /// wind codes that are neither the input tile nor the excluded wind. For example, input 28
        /// with WindNoSouth loops from 28 to 31, skips 28 and 29, and yields {30,31}. Each bit is
        /// tested separately, so a combined flag produces several plans, in East, South, West,
        /// North order.
        /// </summary>
        protected override List<int[]> GenerateEatTileCodes(int inputTileCode, EatFlag eatFlag)
        {
            var plans = base.GenerateEatTileCodes(inputTileCode, eatFlag);

            Func<int, int, int[]> makeWindEatPlan = (input, except) =>
            {
                var codes = new int[2];
                int loop, offset;
                loop = offset = 0;
                for (loop = Data.WindTileCodes[0]; loop <= Data.WindTileCodes[Data.WindTileCodes.Length-1]; loop++)
                {
                    if (loop == inputTileCode || loop == except) { continue; }
                    codes[offset++] = loop;
                }
                return codes;
            };

            if ((eatFlag & EatFlag.WindNoEast) == EatFlag.WindNoEast)
            {
                plans.Add(makeWindEatPlan(inputTileCode, Data.WindTileCodes[0]));
            }

            if ((eatFlag & EatFlag.WindNoSouth) == EatFlag.WindNoSouth)
            {
                plans.Add(makeWindEatPlan(inputTileCode, Data.WindTileCodes[1]));
            }

            if ((eatFlag & EatFlag.WindNoWest) == EatFlag.WindNoWest)
            {
                plans.Add(makeWindEatPlan(inputTileCode, Data.WindTileCodes[2]));
            }

            if ((eatFlag & EatFlag.WindNoNorth) == EatFlag.WindNoNorth)
            {
                plans.Add(makeWindEatPlan(inputTileCode, Data.WindTileCodes[3]));
            }

            return plans;
        }

        /// <summary>
        /// Rebuilds the tiles the eater used from the eat flag and takes the first plan. If no plan
        /// matches, the error is logged and two zero codes are used. The group is added to the
        /// character's hand groups and shown before the base handling runs.
        /// </summary>
        public override void recvEatPai(Mahjong.Messages.Resp.EatPai commMsg, long ticks)
        {
            List<int[]> plans = GenerateEatTileCodes(commMsg.tileCode, commMsg.eatFlag);
            int[] eatTiles;
            if (plans.Count == 0)
            {
                DebugWrapper.LogErrorFormat("没有找到吃牌组合。吃的牌: {0}, EatFlag: {1}", commMsg.tileCode,
                    commMsg.eatFlag);
                eatTiles = new int[2];
            }
            else
            {
                eatTiles = plans[0];
            }

            var tileCmd = TileCmd.BuildMakeGroupCmd(TileAction.Eat, Data.SeatIndex2Wind(commMsg.seatIndex),
                TileData.Make(commMsg.tileCode, MakeMJTileContext),
                TileDataList.MakeList(eatTiles, MakeMJTileContext),
                GangInfo.Type.None
            );

            var character = Data.GetCharacterBySeatIndex(commMsg.seatIndex);
            character.handGroups.Add(new HandGroupInfo(GroupType.Eat, tileCmd.tileDataList.TileCodes));

            var tileModel = new TileModel
            {
                cmd = tileCmd,
                isHistory = isInGameHistroy,
            };
            PushToView(tileModel);

            base.recvEatPai(commMsg, ticks);
		}


		// 杠
		public override void recvGangPai(Mahjong.Messages.Resp.GangPai commMsg, long ticks) {
			ProcessGangBu (commMsg, false);
		}

		// 补张
		public override void recvBuZhangPai(Mahjong.Messages.Resp.BuZhangPai commMsg, long ticks) {
			ProcessGangBu (commMsg, true);
		}

		/// <summary>
		/// Shared by gang and bu, which differ only in the action shown. The group is four copies
		/// of the gang tile. Hidden gangs become GangHidden, and every other type becomes
		/// GangShown. A gang after peng converts the matching peng group in place, so the peng does
		/// not stay in the list beside the new gang. If no such peng exists, the error is logged
		/// and a new group is added instead.
		/// </summary>
		protected void ProcessGangBu<T>(T commMsg, bool isBu) where T : Mahjong.Messages.IGangBuGameMessage {
			var groupType = (commMsg.info.type == GangInfo.Type.Hidden) ? GroupType.GangHidden : GroupType.GangShown;
			var tiles = new int[] {
				commMsg.info.tileCode,
				commMsg.info.tileCode,
				commMsg.info.tileCode,
				commMsg.info.tileCode
			};
			// Delete peng.
			MahjongRoomCharacter character = Data.GetCharacterBySeatIndex (commMsg.seatIndex);
			if (commMsg.info.type == GangInfo.Type.AfterPeng) {
				HandGroupInfo group = character.handGroups.Find(g => g.type == GroupType.Peng && g.tileCodes.All(c => (c == commMsg.info.tileCode)));
				if (group != null) {
					group.type = groupType;
					group.tileCodes = tiles;
				}
				else {
					PrettyLog.Error ("GangAfterPeng, But Can't find Peng Tiles at Hand!");
					character.handGroups.Add (new HandGroupInfo (groupType, tiles));
				}
			}
			else {
				character.handGroups.Add (new HandGroupInfo (groupType, tiles));
			}

			var tileModel = new TileModel {
				cmd = TileCmd.BuildMakeGroupCmd (
					isBu ? TileAction.Bu : TileAction.Gang, Data.SeatIndex2Wind (commMsg.seatIndex),
					TileData.Make (commMsg.info.tileCode, MakeMJTileContext), null, commMsg.info.type),
				isHistory = isInGameHistroy
			};
			PushToView (tileModel);
		}

        public override void recvWinPai(Mahjong.Messages.Resp.WinPai commMsg, long ticks) {
            // The integer winStyle is cast by position onto BaseWinStyle, and FormateWinTexts
            // later labels the winner with it.
            Data.BalanceModel.baseWinStyle = (BalanceModel.BaseWinStyle)commMsg.winStyle;

            base.recvWinPai (commMsg, ticks);
        }

        protected override void FastStartNextGame()
        {
            //直接开始下一局时，强制跳过晶的结算界面
            PushToView(new Model.JingBalanceModel { show = () => false }, false);

            base.FastStartNextGame();
        }

		#endregion


		#region Respond Messages

		/// <summary>
		/// Overrides the base handling with an empty body, so hidden-tile messages have no effect
		/// in this room.
		/// </summary>
		public override void recvHiddenPai(Mahjong.Messages.Resp.HiddenPai commMsg, long ticks)
		{
		}


		/// <summary>
		/// Each seat's money change is applied to its character at once and also placed in the view
		/// model at that seat's seat type. The loop length comes from the message rather than
		/// PlayerCount. Players are refreshed afterwards so the new money shows.
		/// </summary>
		public void recvChaoZhuang(NCMJ.Comm.NCMJResp.ChaoZhuang commMsg, long ticks)
		{
			var model = new Model.ChaoZhuangModel
			{
				tileCode = commMsg.tileCode,
				moneyChanges = new int[commMsg.moneyChanges.Length]
			};
			for (int seatIdx = 0; seatIdx < commMsg.moneyChanges.Length; seatIdx++)
			{
				var moneyChange = commMsg.moneyChanges[seatIdx];
				var character = Data.GetCharacterBySeatIndex (seatIdx);
				character.ChangeWuxingInGame (moneyChange);
				model.moneyChanges[(int)Data.SeatIndexToSeatType(seatIdx)] = moneyChange;
			}
			PushToView(model);
			UpdateRoomPlayers (null);
		}


		/// <summary>
		/// The reveal position is the sum of the first two dice from the latest roll; for example,
		/// 3 and 5 give 8. The reveal carries a clone of the last XiaJing balance (from
		/// recvXiaJingBalance) and the per-player codes (from recvHandXiaJing), so both must arrive
		/// before this message for them to appear. The callback refreshes players and clears the
		/// dice once the view is done.
		/// </summary>
		public void recvJing(NCMJ.Comm.NCMJResp.Jing msg,long ticks)
		{
			Data.FanJingModel.zhengJing = msg.zhengJingCode;
			Data.FanJingModel.fuJing = msg.fuJingCode;
			Data.FanJingModel.selectIndex = Data.dicePoints[0] + Data.dicePoints[1];

            var vm = Data.XiaJingBalanceModel.Clone();
            vm.isHistory = isInGameHistroy;
            vm.playerXiaJingCodes = Data.playerXiaJingCodes;
            Data.FanJingModel.XiaJingBalanceModel = vm;
            Data.FanJingModel.callBack = () =>
            {
                UpdateRoomPlayers(null);
                ClearDice();
            };
            Data.FanJingModel.op = NCMJ.Model.FanJingModel.Operation.Reveal;
            Model.FanJingModel model = Data.FanJingModel.Clone();
            model.isHistory = isInGameHistroy;
            PushToView(model);
        }

		/// <summary>
		/// Only stores the codes; no view is pushed here.
		/// </summary>
		public void recvXiaJing(NCMJ.Comm.NCMJResp.XiaJing msg,long ticks)
		{
            Data.FanJingModel.XiaZhengJing = msg.xiaZhengJingCode;
            Data.FanJingModel.xiaFuJing = msg.xiaFuJingCode;
		}
        

		public void recvHandXiaJing(NCMJ.Comm.NCMJResp.HandXiaJing msg, long ticks)
		{
			// The array is rebuilt on every call. Server seat indices are remapped to seat types,
			// and any seat the message leaves out stays null.
			Data.playerXiaJingCodes = new int[Data.PlayerCount][];
            for(int i=0; i<msg.xiaJingCodes.Count; i++)
            {
                Data.playerXiaJingCodes[(int)Data.SeatIndexToSeatType(i)] = msg.xiaJingCodes[i].ToArray();
            }
		}
        

        /// <summary>
        /// Builds per-seat XiaJing results indexed by seat type and applies each money change to
        /// the character, except when replaying game history. The model is not pushed here; it is
        /// stored and later attached to the jing reveal in recvJing.
        /// </summary>
        public void recvXiaJingBalance(NCMJ.Comm.NCMJResp.XiaJingBalance balance,long ticks)
		{
			var model = new Model.JingBalanceModel
			{
				jingBalances = new Model.PlayerJingBalance[Data.PlayerCount],
				isXiaJingBalance = true,
			};
			for(int seatIdx = 0; seatIdx < Data.PlayerCount; seatIdx++)
			{
				var seatType = Data.SeatIndexToSeatType(seatIdx);
				var remoteSeatIdx = seatIdx;
                var playerBalance = new Model.PlayerJingBalance
				{
					jingCount = balance.xiaJingCount[remoteSeatIdx],
					changingValue = balance.winMoney[remoteSeatIdx],
					isBaWang = balance.isBaWang[remoteSeatIdx],
                    chongGuanCount = balance.chongGuanCount[remoteSeatIdx],
				};
				model.jingBalances[(int)seatType] = playerBalance;

                var character = Data.GetCharacterBySeatIndex (seatIdx);
                if (character != null && !isInGameHistroy)
                {
                    character.ChangeWuxingInGame (playerBalance.changingValue);
                }
            }
            Data.XiaJingBalanceModel = model;
		}

        /// <summary>
        /// Stores the count and multiplier under the seat type for the balance, and pushes a view
        /// model for that one seat.
        /// </summary>
        public void recvChongGuan(ChongGuan msg, long ticks)
        {
            var seatType = (int)Data.SeatIndexToSeatType(msg.seatIndex);
			Data.BalanceModel.chongGuanCount [seatType] = msg.chongGuanCount;
            Data.BalanceModel.chongGuanBeiShu[seatType] = msg.chongGuanBeiShu;

            var model = new Model.ChongGuanModel();
            model.seat = (TSeatType)seatType;
            model.chongGuanBeiShu = msg.chongGuanBeiShu;
            model.chongGuanCount = msg.chongGuanCount;

            PushToView(model);
        }

        /// <summary>
        /// totalCount maps to jingCount and winCount to changingValue. changingValue is also saved
        /// as that seat's ShangJingAndGangScores, which GetTotalScore adds to the tile score. The
        /// show delegate reads skipBalance each time the view calls it, not at construction. The
        /// per-seat table is logged.
        /// </summary>
        public void recvJingBalance(NCMJ.Comm.NCMJResp.JingBalance balance, long ticks)
        {
            var model = new Model.JingBalanceModel
            {
                jingBalances = new Model.PlayerJingBalance[Data.PlayerCount],
                isXiaJingBalance = false,
                isHistory = isInGameHistroy,
                show = () => !Data.skipBalance
            };
            var str = new StringBuilder();
            for (int seatIdx = 0; seatIdx < Data.PlayerCount; seatIdx++)
            {
                var stype = (int)Data.SeatIndexToSeatType(seatIdx);
                var remoteSeatIdx = seatIdx;
                var playerBalance = new Model.PlayerJingBalance
                {
                    jingCount = balance.totalCount[remoteSeatIdx],
                    changingValue = balance.winCount[remoteSeatIdx],
                    isBaWang = balance.isBaWang[remoteSeatIdx]
                };

                model.jingBalances[stype] = playerBalance;
                Data.BalanceModel.ShangJingAndGangScores[stype] = playerBalance.changingValue;

                str.AppendLine($"{stype}(remote {remoteSeatIdx}) | {model.jingBalances[stype]}");
            }
            PrettyLog.Log("<JingBalance>\n{0}", str.ToString());
            PushToView(model);
        }

		#endregion


        #region BalanceResult

        /// <summary>
        /// The order matters. skipBalance is cleared first, and SaveBalanceSimpleModel reads the
        /// scores already stored by WinFan and JingBalance. The room is then marked as in balance,
        /// game states are reset, and the jing view is hidden. The zero-delay callback checks
        /// skipBalance when it fires, so setting it before then suppresses the balance screens.
        /// </summary>
        public override void didReceiveGameBalance(TGameBalanceMsg msg, long receiveTimeTicks)
        {
            Data.skipBalance = false;
            SaveBalanceSimpleModel();
            RecordGameTime();
            isInBalance = true;

            ResetGameStates();
            Data.FanJingModel.op = Model.FanJingModel.Operation.Hide;
            PushToView(Data.FanJingModel.Clone());

            ResetCountdown();
            PushToView(new DelayTimeModel(0f, () => {
                if (!Data.skipBalance){
                    PushToView(new NextGameModel(false));
                    ShowBalance();
                }
            }));
        }

        /// <summary>
        /// Builds the first balance screen, with one entry per seat stored at its seat type; only
        /// winners get hand tiles and win texts. If there is a big win or the local seat won, the
        /// first screen is shown with sharing, and its callback hides it and opens the second
        /// screen. Otherwise the second screen opens directly. Sharing is enabled only when both a
        /// big win and a self win occur.
        /// </summary>
        void ShowBalance ()
        {
            var balanceModel = new Model.BalanceModel1
            {
                playerBalances = new Model.NCMJPlayerBalance[Data.PlayerCount],
                zhengJing = Data.FanJingModel.zhengJing,
                fuJing = Data.FanJingModel.fuJing
            };
            bigWinSeatIndex = null;
            var hasNodeWin = false;
            for (int seatIdx = 0; seatIdx < Data.PlayerCount; seatIdx++)
            {
                var character = Data.GetCharacterBySeatIndex(seatIdx);
                var stype = (int)Data.SeatIndexToSeatType(seatIdx);
                var pb = new Model.NCMJPlayerBalance
                {
                    seat = (TSeatType)stype,
                    isPao = character.IsPao,
                    isWinner = character.isWinner,
                    isBigWin = false,
                    gameScore = Data.BalanceModel.PaiScores[(int)stype],
                    jingGangScore = Data.BalanceModel.ShangJingAndGangScores[stype],
                    info = character.MakeInfoViewModel(),
                    playerModel = m_CommDataBase.GetPlayerModel(seatIdx, Common.GameModel.PlayerModel.Status.Joined),
                };
                var info = m_CommDataBase.getPlayerInfoBySeatIdx(seatIdx).MakeInfoChangesModel((TSeatType)stype);
                pb.playerModel.forceWuxing = info.oldMoney;

                balanceModel.playerBalances[stype] = pb;
                if (character.isWinner)
                {
                    pb.handGroups = character.handGroups.ToArray();
                    pb.handTileCodes = (int[])character.handTileCodes.Clone();
                    FormateWinTexts(Data.BalanceModel, pb, character.isDealer);

                    // The last winner to reach the big-win threshold overwrites bigWinSeatIndex.
                    if (pb.totalScore >= Configs.GetBigWinThreshold(Common.AppController.GameSign))
                    {
                        bigWinSeatIndex = seatIdx;
                        pb.isBigWin = true;
                    }
                    if(seatIdx == Data.m_SeatIdx)
                    {
                        hasNodeWin = true;
                    }
                }
            }

            //Client ranks by self-computed scores
            Array.Sort(balanceModel.playerBalances, (Model.NCMJPlayerBalance a, Model.NCMJPlayerBalance b) =>
            {
                return b.gameScore - a.gameScore;
            });

            shareCtrler.Init(PushToView, null);
            if (bigWinSeatIndex != null || hasNodeWin)
            {
                shareCtrler.CanShare = bigWinSeatIndex != null && hasNodeWin;

                balanceModel.callback = shareCtrler.WrapWaitShareDone(() =>
                {
                    PushToView(new NCMJ.Model.BalanceModel1 { op = Model.BalanceModel1.Operation.Hide });
                    ShowBalance2();
                });
                GAImportRoom.ShowBalanceFirst();
                PushToView(BalanceLightManagerView.Model.Follow);
                PushToView(balanceModel);
                OnShowBalance1();
            }
            else
            {
                shareCtrler.CanShare = false;
                ShowBalance2();
            }
        }

        /// <summary>
        /// multiple is the tile plus jing-and-gang total from GetTotalScore, and moneyChange is the
        /// character's m_WonChip.
        /// </summary>
        private void SaveBalanceSimpleModel() {
			MahjongRoomCharacter selfCharacter = Data.GetCharacterBySeatIndex (selfSeatIdx);
			m_CommDataBase.m_BalanceSimpleModel = new BalanceSimpleModel
			{
				unitName = "",
				multiple = GetTotalScore (selfSeatIdx),
				moneyChange = selfCharacter.m_WonChip,
				isWinner = IsPlayerWin(selfSeatIdx)
			};
        }

        /// <summary>
        /// The first entry is the base win style with its label and Data.BalanceModel.baseWinScore.
        /// Dealers get an extra ×2 entry, and the server's win-style list from WinFan follows. A
        /// style outside the switch keeps a null name.
        /// </summary>
        private void FormateWinTexts(BalanceModel inModel,Model.NCMJPlayerBalance pb,bool isDealer)
        {
            if (!pb.isWinner) return;
            pb.winStyleInfos = new List<WinStyleInfo>();

            var modelwinStyle = new WinStyleInfo() { raw=inModel.baseWinStyle.ToString()};
            switch (inModel.baseWinStyle)
            {
                case BalanceModel.BaseWinStyle.HuPao: modelwinStyle.name = "胡"; break;
                case BalanceModel.BaseWinStyle.ZiMo: modelwinStyle.name = "自摸"; break;
                case BalanceModel.BaseWinStyle.QiangGang: modelwinStyle.name = "抢杠"; break;
                case BalanceModel.BaseWinStyle.GangKai: modelwinStyle.name = "杠开"; break;
                case BalanceModel.BaseWinStyle.TianHu: modelwinStyle.name = "天胡"; break;
                case BalanceModel.BaseWinStyle.DiHu: modelwinStyle.name = "地胡"; break;
            }
            modelwinStyle.score = Data.BalanceModel.baseWinScore.ToString();
            pb.winStyleInfos.Add(modelwinStyle);

            if(isDealer)
                pb.winStyleInfos.Add(new WinStyleInfo() { name = "庄家", score = "×2" });

            pb.winStyleInfos.AddRange(inModel.winStyleInfos);
        }

        /// <summary>
        /// Winners get the Hu flag. The local seat sees the tile score and the jing-and-gang score
        /// as separate lines, while other seats see their sum as one unlabeled line. Scores are
        /// read at bm.seat.
        /// </summary>
        protected override void SetPlayerBalanceSecondModel(PlayerBalanceSecondModel bm, int seatIndex)
        {
            base.SetPlayerBalanceSecondModel(bm, seatIndex);
            var seat = bm.seat;

            var character = Data.GetCharacterBySeatIndex(seatIndex);
            if (character.isWinner)
            {
                bm.playerFlagDatas.Add(new PlayerFlagData(PlayerFlag.Hu));
            }
            if (seatIndex == Data.m_SeatIdx)
            {
                bm.balanceItems.Add(new BalanceItem("牌", Data.BalanceModel.PaiScores[(int)seat]));
                bm.balanceItems.Add(new BalanceItem("上精和杠", Data.BalanceModel.ShangJingAndGangScores[(int)seat]));
            }
            else
            {
                bm.balanceItems.Add(new BalanceItem("", Data.BalanceModel.PaiScores[(int)seat] + Data.BalanceModel.ShangJingAndGangScores[(int)seat]));
            }
        }

        /// <summary>
        /// Adds the two score arrays at the seat's seat type; for example, tile score 12 and
        /// jing-and-gang -4 give 8.
        /// </summary>
        protected override int GetTotalScore(int seatIndex)
        {
            var remoteSeatType = Data.SeatIndexToSeatType(seatIndex);
            var paiScore = Data.BalanceModel.PaiScores[(int)remoteSeatType];
            var jingScore = Data.BalanceModel.ShangJingAndGangScores[(int)remoteSeatType];

            return paiScore + jingScore;
        }

        #endregion
    }
}
