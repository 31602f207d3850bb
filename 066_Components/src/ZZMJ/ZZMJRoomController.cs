/*
 * Handles the ZZMJ-specific server messages for a round and writes scores into Data.BalanceData,
 * cast to ZZMJBalanceData, and bird results into Data.BirdData. It pushes view models as each
 * message arrives. When a game balance arrives, a drawn game closes at once. Otherwise the winner
 * is found, an optional bird view runs, and its callback leads to CallBaseGameBalance and then the
 * balance screens. Those screens read what recvWinFan, recvJinPai and recvBird stored earlier in
 * the round. Which game sign is active decides laizi handling, the qiang gang delay and the
 * "筋"/"杠" label.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using GameBase;
using Mahjong;
using ZZMJ.Comm;

namespace ZZMJ {
	public class ZZMJRoomController : NewMahjongRoomController<ZZMJRoomData> {
		private bool IsHZMJ { get { return Common.AppController.GameSign == "3DHZZZMJ"; } }
		private bool IsZZMJ { get { return Common.AppController.GameSign == "3DZZMJ"; } }

		public void recvDiceDrop(ZZMJ.Comm.Resp.DiceDrop msg, long ticks) {
            pushDiceDropModel(msg.seatIndex, msg.seed);
		}

        /// <summary>
        /// A tile is a laizi only when its code is 32 and the game sign is 3DHZZZMJ; in every other
        /// game no tile is a laizi.
        /// </summary>
        protected override object MakeMJTileContext(int code) {
            return new MahjongContext {
                isLaizi = code == 32 && IsHZMJ
            };
        }

        /// <summary>
        /// The base handling runs first. In 3DHZZZMJ, when this player's own seized tiles include
        /// code 32, the laizi highlight is pushed for South.
        /// </summary>
        public override void recvSeizePai(Mahjong.Messages.Resp.SeizePai commMsg, long ticks) {
            base.recvSeizePai(commMsg, ticks);
            if (IsHZMJ && commMsg.seatIndex == selfSeatIdx) {
                int laizi = 32;
                if (System.Linq.Enumerable.Contains(commMsg.tileCodes, laizi))
                    PushToView(new TileHighlightModel(TileHighlightType.Laizi, WindDirection.South));
            }
        }

		/// <summary>
		/// Only the listed fields are carried from the ZZMJ message into the shared SelectAction
		/// before the base handling runs.
		/// </summary>
		public void recvSelectAction(ZZMJ.Comm.Resp.SelectAction commMsg, long ticks) {
			var msg = new Mahjong.Messages.Resp.SelectAction {
				canWin = commMsg.canWin,
				canPeng = commMsg.canPeng,
				seatIndex = commMsg.seatIndex,
				tileCode = commMsg.tileCode,
				actionKey = commMsg.actionKey,
				gangList = commMsg.gangList,
			};
			base.recvSelectAction(msg, ticks);
		}

		/// <summary>
		/// Stored by local seat type; buildPlayerBalance later copies the row into that seat's
		/// ZZMJPlayerBalance.
		/// </summary>
		public void recvJinPai(ZZMJ.Comm.Resp.JinPai msg, long ticks) {
			(Data.BalanceData as ZZMJBalanceData).jinCards[(int)Data.SeatIndexToSeatType(msg.seatIndex)] = msg.tiles;
		}

		/// <summary>
		/// remainTileCount backs RemainTileCount. The rule type is saved before the views update
		/// because ShowBirdView and GetBigWinThreshold switch on it later. RuleIndex is the enum's
		/// integer value.
		/// </summary>
		public void recvBirdRule(ZZMJ.Comm.Resp.BirdRule msg, long ticks) {
			Data.remainTileCount = msg.remainTileCount;
			Data.BirdData.ruleType = msg.ruleType;
			PushToView(new Components.Game.GameRuleModel(Common.AppController.GameSign, msg.ruleType));
			PushToView(new Components.Table.Scripts.GameSetView.Model() {
				GameType = Common.GameSigns.Parse(Common.AppController.GameSign),
				RuleIndex = (int)msg.ruleType,
			});
		}

		public void recvBirdFlop(ZZMJ.Comm.Resp.BirdFlop msg, long ticks) {
			PushToView(new ListenCardView.Model { isShowView = false });
			Data.BirdData.moTile = msg.tile;
			Data.BirdData.moPoint = msg.flopPoint;
		}


		/// <summary>
		/// Both lists are cleared first, so a repeated message replaces the bird tiles and hits
		/// instead of appending to them.
		/// </summary>
		public void recvBird(ZZMJ.Comm.Resp.BirdPai msg, long ticks) {
			PushToView(new ListenCardView.Model { isShowView = false });
			Data.BirdData.tiles.Clear();
			Data.BirdData.hits.Clear();
			for (int i = 0; i < msg.tiles.Length; i++) {
				Data.BirdData.tiles.Add(msg.tiles[i]);
			}
			for (int i = 0; i < msg.hits.Length; i++) {
				Data.BirdData.hits.Add(msg.hits[i]);
			}
		}

		public override void recvWinPai (Mahjong.Messages.Resp.WinPai commMsg, long ticks) {
			m_IsShowingListenCardView = false;
            PushToView(new ListenCardView.Model { isShowView = false });
			base.recvWinPai (commMsg, ticks);
		}

		/// <summary>
		/// Both bird views are hidden before the base restart, so neither stays on screen into the
		/// next game.
		/// </summary>
		protected override void FastStartNextGame() {
			PushToView(new BirdPaiModel { show = false });
			PushToView(new ZhaNiaoViewModel(false, Data.BirdData, null));
			base.FastStartNextGame();
		}

		/// <summary>
		/// Each array is indexed by the local seat type, not the raw seat index. winTypes and
		/// winScores stay index-aligned, and GetCustomMingTang depends on that pairing.
		/// BirdData.birdScore is written only for positive values. For example, if one seat gets 4
		/// and another gets -4, it stays 4 in either order.
		/// </summary>
		public void recvWinFan(ZZMJ.Comm.Resp.WinFan msg, long ticks) {
            PushToView(new ListenCardView.Model { isShowView = false });
			var localSeat = Data.SeatIndexToSeatType(msg.seatIndex);
			var bdata = Data.BalanceData as ZZMJBalanceData;
			bdata.totalScore[(int)localSeat] = msg.totalScore;
			bdata.birdScore[(int)localSeat] = msg.birdScore;
            bdata.jinScore[(int)localSeat] = msg.jinScore;
			bdata.winType[(int)localSeat] = msg.winTypes.ToArray();
			bdata.winScore[(int)localSeat] = msg.winScores.ToArray();
			bdata.paiScore[(int)localSeat] = msg.paiScore;
			if (msg.birdScore > 0) {
				Data.BirdData.birdScore = msg.birdScore;
			}
		}

		/// <summary>
		/// showHandCount counts hand reveals since restartGame reset it to zero. The 1.6 second
		/// delay is pushed once the count reaches PlayerCount, and again on any later reveal.
		/// </summary>
		public override void recvHandPai(Mahjong.Messages.Resp.HandPai commMsg, long ticks) {
            base.recvHandPai(commMsg, ticks);
			if (++Data.showHandCount >= Data.PlayerCount) {
				PushToView(new Common.GameModel.DelayTimeModel(1.6f, null));
			}
		}

		/// <summary>
		/// The generic base builder makes the ZZMJPlayerBalance, and the seat's bird score, jin
		/// score and jin tiles are then filled in from ZZMJBalanceData.
		/// </summary>
		protected override Mahjong.Balance.MJPlayerBalance buildPlayerBalance(MahjongRoomCharacter character, GameBase.TSeatType seat) {
			var playerBalance = this.buildPlayerBalance<ZZMJPlayerBalance>(character, seat);
			var bdata = Data.BalanceData as ZZMJBalanceData;
            playerBalance.birdScore = bdata.birdScore[(int)seat];
            playerBalance.jinScore = bdata.jinScore[(int)seat];
            playerBalance.jinCards = bdata.jinCards[(int)seat];
			return playerBalance;
		}

		/// <summary>
		/// Game states are reset and the listen view is hidden before the branch. A drawn game
		/// (isWinNone) clears the simple model and closes without the bird or balance screens.
		/// </summary>
		public override void didReceiveGameBalance(GameBase.TGameBalanceMsg msg, long receiveTimeTicks) {
			ResetGameStates();
			PushToView(new ListenCardView.Model { isShowView = false });
			if (Data.isWinNone) {
				// 流局
				m_CommDataBase.m_BalanceSimpleModel = null;
				RecordGameTime();
				PushToView(new Common.GameModel.DelayTimeModel(0f, BalanceNormalClose));
				return;
			}
			// ===== 胡牌，显示结算 =====
			SaveBalanceSimpleModel();
			Data.BirdData.winner = WindDirection.OnWall; // 流局为 OnWall
			bool hasWinner = false;
			// Only the first winner in seat order sets BirdData.winner; if nobody is marked as a
			// winner it stays OnWall.
			for (int i = 0; i < Data.PlayerCount; i++) {
				if (Data.GetCharacterBySeatIndex(i).isWinner) {
					hasWinner = true;
					Data.BirdData.winner = Data.SeatIndex2Wind(i);
					break;
				}
			}
			if (hasWinner) {
                PushToView(new Mahjong.Model.TileBubbleModel{isReset = true});
                // In 3DHZZZMJ, a qiang gang win on any seat skips the bird view, and the balance
                // follows after a delay of 1.
                if (IsHZMJ && (Data.BalanceData as ZZMJBalanceData).HasQiangGangHu()) {
                    PushToView(new Common.GameModel.DelayTimeModel(1, () => CallBaseGameBalance(msg, receiveTimeTicks)));
                    return;
                }
				ShowBirdView(msg, receiveTimeTicks);
			} else {
				CallBaseGameBalance(msg, receiveTimeTicks);
			}
		}

		/// <summary>
		/// multiple is the local player's total score widened to long; moneyChange is that
		/// character's m_WonChip.
		/// </summary>
		private void SaveBalanceSimpleModel() {
			var localSeat = Data.SeatIndexToSeatType(selfSeatIdx);
			var mySeat = Data.GetCharacterBySeatIndex(selfSeatIdx);
			m_CommDataBase.m_BalanceSimpleModel = new GameBase.BalanceSimpleModel {
				unitName = "",
				multiple = (long)Data.BalanceData.totalScore[(int)localSeat],
				moneyChange = mySeat.m_WonChip,
				isWinner = IsPlayerWin(selfSeatIdx),
			};
		}

		/// <summary>
		/// Fan6Niao hands CallBaseGameBalance to BirdPaiModel as its callback. HighScore10 and
		/// Restriction4 use ZhaNiaoViewModel with a closure over the same arguments. Any other rule
		/// value logs an error and goes straight to the balance, so the round still ends.
		/// </summary>
		private void ShowBirdView(GameBase.TGameBalanceMsg msg, long receiveTimeTicks) {
			switch (Data.BirdData.ruleType) {
				case BirdRuleType.Fan6Niao:
					var birdViewModel = new BirdPaiModel {
						isWinner = Data.BirdData.isWinner,
						tiles = Data.BirdData.tiles,
						hits = Data.BirdData.hits,
						birdScore = Data.BirdData.birdScore,
						onReceiveGameBalance = CallBaseGameBalance,
						balanceMsg = msg,
						receiveTimeTicks = receiveTimeTicks,
					};
					PushToView(birdViewModel);
					break;
				case BirdRuleType.HighScore10:
				case BirdRuleType.Restriction4:
					PushToView(new ZhaNiaoViewModel(true, Data.BirdData, () => CallBaseGameBalance(msg, receiveTimeTicks)));
					break;
				default:
					DebugWrapper.LogErrorFormat("Invalid BirdRuleType {0}", (int)Data.BirdData.ruleType);
					CallBaseGameBalance(msg, receiveTimeTicks);
					break;
			}
		}

		/// <summary>
		/// When skipBalance is set, nothing further is shown for this balance.
		/// </summary>
		private void CallBaseGameBalance(GameBase.TGameBalanceMsg msg, long receiveTimeTicks) {
			if (Data.skipBalance) {
				return;
			}
			PushToView(new Components.Game.NextGameModel(false));
			ShowHZZZMJBalances();
		}

		/// <summary>
		/// The tile manager is cleared before StartNextGame.
		/// </summary>
		private void GotoNextGame() {
			PushToView(new Components.Game.NextGameModel(false));
			Mahjong.TileManager.Instance.Clear();
			this.StartNextGame();
			GAImportRoom.NextGameInGameResult();
		}

		/// <summary>
		/// When any player is a big winner, the first balance screen is shown. Its finish action is
		/// wrapped by the share controller, so the screen is hidden and ShowBalance2 runs only
		/// after sharing is done. Sharing is allowed only when a big winner's playerModel.index is
		/// 0. With no big winner, sharing is turned off and ShowBalance2 runs directly.
		/// </summary>
		private void ShowHZZZMJBalances() {
			
			var sortedChars = GetSortedCharacterIndex();
			var balanceFirstModel = GetHZZZMJBalanceFirstModel(sortedChars);
			shareCtrler.Init(PushToView);
			if (balanceFirstModel.balanceInfos.Any(x => x.isBigWin)) {
				PushToView(MahjongGames.Common.Balance.BalanceLightManagerView.Model.Follow);
			    shareCtrler.CanShare = balanceFirstModel.balanceInfos.Any(i => i.isBigWin && i.playerModel.index == 0);
				balanceFirstModel.onShow = () => OnShowBalance1();
				var action = new System.Action(() => {
				    PushToView(new Components.Balance.BalanceFirstModel { isShow = false });
				    ShowBalance2();
				});
			    balanceFirstModel.finishCallback = shareCtrler.WrapWaitShareDone(action);
				GAImportRoom.ShowBalanceFirst();
                PushToView(balanceFirstModel);
				return;
			}
		    shareCtrler.CanShare = false;
			ShowBalance2();
		}

		private List<KeyValuePair<int, MahjongRoomCharacter>> GetSortedCharacterIndex() {
			// Each entry pairs a seat index with its character. For example, non-winners at seat
			// types 2 and 0 with equal totals sort 0 then 2, after all winners.
			var tSeats = new List<KeyValuePair<int, MahjongRoomCharacter>>();
			for (int i = 0; i < Data.PlayerCount; i++) {
				var character = Data.GetCharacterBySeatIndex(i);
				tSeats.Add(new KeyValuePair<int, MahjongRoomCharacter>(i, character));
			}
			//胡牌的人在前，都胡牌则按总分大小排序，都没胡牌则按照座位顺序排序
			var sortedChars = tSeats
				.OrderByDescending(x => x.Value.isWinner ? 1 : 0)
				.ThenByDescending(x => {
					var seatType = Data.SeatIndexToSeatType(x.Key);
					return Data.BalanceData.totalScore[(int)seatType];
				}).ThenBy(x => {
					return (int)Data.SeatIndexToSeatType(x.Key);
				}).ToList();
			return sortedChars;
		}

		/// <summary>
		/// playerInfos and balanceInfos are filled in sorted order, so index i in both arrays is
		/// the same player. gangScore is filled from jinScore. isBigWin needs both a win and a
		/// total at or above GetBigWinThreshold.
		/// </summary>
		private Components.Balance.BalanceFirstModel GetHZZZMJBalanceFirstModel(List<KeyValuePair<int, MahjongRoomCharacter>> sortedChars) {
			var balanceFirstModel = new Components.Balance.BalanceFirstModel {
				isShow = true,
				playerInfos = new Components.PlayerInfo.PlayerInfoModel[sortedChars.Count],
				balanceInfos = new Components.Balance.PlayerBalance[sortedChars.Count],
			};
			var bdata = Data.BalanceData as ZZMJBalanceData;
			for (int i = 0; i < sortedChars.Count; i++) {
				var seatIndex = sortedChars[i].Key;
				var character = sortedChars[i].Value;
				var seatType = (int)Data.SeatIndexToSeatType(seatIndex);
				var playerBalanceModel = new HZZZMJ.Balance.View.HZMJPlayerBalance {
					birdScore = bdata.birdScore[seatType],
					gangScore = bdata.jinScore[seatType],
					totalScore = bdata.totalScore[seatType],
					isWinner = character.isWinner,
					isBigWin = character.isWinner && bdata.totalScore[seatType] >= GetBigWinThreshold(),
					playerModel = m_CommDataBase.GetPlayerModel(seatIndex, Common.GameModel.PlayerModel.Status.Joined),
					isPao = character.IsPao,
					isZimo = bdata.IsZiMo((TSeatType)seatType),
					isShaGui = bdata.IsShaGui((TSeatType)seatType),
					handGroups = character.handGroups.ToArray(),
					handTileCodes = character.handTileCodes,
					winStyleInfos = GetWinStyleInfos(bdata, seatType),
				};
				// forceWuxing is set to the oldMoney from this seat's info-change model.
				playerBalanceModel.playerModel.forceWuxing = character.MakeInfoChangesModel((TSeatType)seatType).oldMoney;
				balanceFirstModel.balanceInfos[i] = playerBalanceModel;
				balanceFirstModel.playerInfos[i] = new Components.PlayerInfo.PlayerInfoModel {
					seat = (TSeatType)seatType,
					info = character.MakeInfoViewModel(),
				};
			}
			return balanceFirstModel;
		}

		/// <summary>
		/// The four basic win types are dropped because they are shown in fixed form elsewhere.
		/// Every other type keeps the score at its own index. For example, winTypes ["ZiMo","A"]
		/// with winScore [2,5] gives [("A",5)].
		/// </summary>
		private List<(string, int)> GetCustomMingTang(string[] winTypes, int[] winScore) {
			var mingTangs = new List<(string, int)>();
			for (int i = 0; i < winTypes.Length; i++) {
				switch (winTypes[i]) {
					case "ZiMo":
					case "QiangGang":
					case "DiangPao":
					case "QingKou":
						// 忽略，显示时写死处理
						break;
					default:
						mingTangs.Add((winTypes[i], winScore[i]));
						break;
				}
			}
			return mingTangs;
		}

		/// <summary>
		/// The first entry is the basic win title scored with paiScore, followed by the custom win
		/// types. Jin and bird lines are added only when their scores are nonzero. The format
		/// "+#;-#;0" turns 3 into "+3", -2 into "-2" and 0 into "0".
		/// </summary>
		private List<Mahjong.Balance.WinStyleInfo> GetWinStyleInfos(ZZMJBalanceData balanceData, int localSeat) {
			var winTypes = balanceData.winType[localSeat];
			var winScore = balanceData.winScore[localSeat];
			var paiScore = balanceData.paiScore[localSeat];
			var jinScore = balanceData.jinScore[localSeat];
			var birdScore = balanceData.birdScore[localSeat];
			var styleInfos = new List<Mahjong.Balance.WinStyleInfo>();
			string winTitle = null;
			// When more than one of these types appears, the last one in winTypes sets the title.
			// "QingKou" never sets one, so a seat with no match gets no title line.
			foreach (var item in winTypes) {
				switch (item) {
					case "ZiMo":
						winTitle = "自摸";
						break;
					case "QiangGang":
						winTitle = "抢杠胡";
						break;
					case "DiangPao":
						winTitle = "点炮";
						break;
				}
			}
			if (winTitle != null) {
				var winStyle = new Mahjong.Balance.WinStyleInfo {
					name = winTitle,
					score = paiScore.ToString("+#;-#;0"),
				};
				styleInfos.Add(winStyle);
			}

			styleInfos.AddRange(GetCustomMingTang(winTypes, winScore).Select(win => new Mahjong.Balance.WinStyleInfo {
				raw = win.Item1,
				name = win.Item1,
				score = win.Item2.ToString("+#;-#;0"),
			}));
			// The label is "筋" in 3DZZMJ and "杠" in any other game.
			if (jinScore != 0) {
                var jinWinStyle = new Mahjong.Balance.WinStyleInfo {
                    name = IsZZMJ ? "筋" : "杠",
                    score = jinScore.ToString("+#;-#;0"),
                };
				styleInfos.Add(jinWinStyle);
			}
			if (birdScore != 0) {
				var birdStyle = new Mahjong.Balance.WinStyleInfo {
					name = "扎鸟",
					score = birdScore.ToString("+#;-#;0"),
				};
				styleInfos.Add(birdStyle);
			}
			return styleInfos;
		}

		/// <summary>
		/// The local player gets itemised lines: pai, marked "(杀鬼)" when IsShaGui holds, then
		/// custom win types, then nonzero jin and bird scores. Every other seat gets a single
		/// unlabelled total-score line.
		/// </summary>
		protected override void SetPlayerBalanceSecondModel(Components.PerspectiveBalance.PlayerBalanceSecondModel bm, int seatIndex) {
			base.SetPlayerBalanceSecondModel(bm, seatIndex);
			var seat = bm.seat;
			if (selfSeatIdx == seatIndex) {
				var bdata = Data.BalanceData as ZZMJBalanceData;
				bm.balanceItems.Add(new Components.PerspectiveBalance.BalanceItem("牌" + (bdata.IsShaGui(seat) ? "(杀鬼)" : ""), bdata.paiScore[(int)seat]));
				bm.balanceItems.AddRange(GetCustomMingTang(bdata.winType[(int)seat], bdata.winScore[(int)seat]).Select(win => new Components.PerspectiveBalance.BalanceItem(win.Item1, win.Item2)));
				if (bdata.jinScore[(int)seat] != 0) {
					bm.balanceItems.Add(new Components.PerspectiveBalance.BalanceItem(IsZZMJ ? "筋" : "杠", bdata.jinScore[(int)seat]));
				}
				if (bdata.birdScore[(int)seat] != 0) {
					bm.balanceItems.Add(new Components.PerspectiveBalance.BalanceItem("扎鸟", bdata.birdScore[(int)seat]));
				}
			} else {
				bm.balanceItems.Add(new Components.PerspectiveBalance.BalanceItem("", Data.BalanceData.totalScore[(int)seat]));
			}
		}

		protected override int GetTotalScore(int seatIndex) {
			var localSeat = Data.SeatIndexToSeatType(seatIndex);
			return Data.BalanceData.totalScore[(int)localSeat];
		}

		/// <summary>
		/// Unlike isBigWin in GetHZZZMJBalanceFirstModel, this checks only the total against the
		/// threshold, not whether the player won.
		/// </summary>
		protected override bool IsPlayerBigWin(int seatIndex) {
			return GetTotalScore(seatIndex) >= GetBigWinThreshold();
		}

		/// <summary>
		/// Under the HighScore10 rule the threshold is fixed at 15; otherwise it comes from the
		/// per-game configuration for the current game sign.
		/// </summary>
		private int GetBigWinThreshold() {
			if (Data.BirdData.ruleType == BirdRuleType.HighScore10) {
				return 15;
			}
			return Configs.GetBigWinThreshold(Common.AppController.GameSign);
		}
	}

	public class BirdAnimation : MonoBehaviour {
		[SerializeField] Components.UIAnimation.UIAnimationPlaylist m_BgAnimatioin;
		[SerializeField] Components.UIAnimation.UIAnimationPlaylist m_ImageAnimatioin;
		/// <summary>
		/// The object is activated before the background and image playlists are played.
		/// </summary>
		public void Show() {
			gameObject.SetActive(true);
			m_BgAnimatioin.Play();
			m_ImageAnimatioin.Play();
		}
	}

}
