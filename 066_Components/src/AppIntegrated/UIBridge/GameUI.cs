/*
 * Converts Clojure data maps produced by the game logic into view-model objects and publishes each
 * one through App.viewModelPubsub by way of PushToView. Each public Push method reads keyword
 * entries with ClojureObjectConverter and turns table positions into view indexes with
 * RoomDataAdapter before building its models. Many of them first check an :active or :clear flag
 * and, when it is off, publish a hide or reset model instead. Callbacks placed on the models, such
 * as button handlers, send Clojure data back by calling HyperlinkContext.OpenHyperlinks, often
 * with an :advancer map that has the chosen :move assoc'd in. Two static fields carry state from
 * call to call: the last stage-tips phase, which decides whether the phase voice plays, and the
 * last score rank, which marks rank changes; ResetStageTipsPhase and an inactive PushGetScore
 * clear them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AppIntegrated;
using GameBase;
using Nornerio.ClojureTool;
using Nornerio.CoreData.StoredItem.Extends.Camera;
using PokerGames.BT.Script;
using PokerGames.GD;
using clojure.lang;
using Common;
using Components;
using Components.Audio;
using Components.Avatar;
using Components.Cinematics;
using Components.Game;
using Common.GameModel;
using Components.PlayerInfo;
using Components.PerspectiveBalance;
using Components.ResourceDatabase;
using SDH;
using SDH.View;
using ChinesePokerAI;
using ChinesePokerAI.SDH;
using UnityEngine;
using Components.UI.PlayerInfo;
using Components.User;
using Flag = Common.GameModel.Flag;

namespace AppIntegrated.UIBridge {

    /// <summary>
    /// The class is static, so the only state shared between calls is the private static fields.
    /// IsActive is an extension on object, so it can be called either as IsActive(data) or as
    /// data.IsActive().
    /// </summary>
    public static class GameUI {
        /// <summary>
        /// These keywords are built once so PushBalanceSimpleModel can reuse them for every lookup.
        /// KeyGameFinish is compared with Equals against the value stored under :score-type.
        /// </summary>
        private static readonly Keyword KeyScoreType = Clj.Keyword("score-type");
        private static readonly Keyword KeyGameFinish = Clj.Keyword("game-finish");
        private static readonly Keyword KeyUsersChange = Clj.Keyword("users-change");
        private static readonly Keyword KeyUsername = Clj.Keyword("username");

        /// <summary>
        /// This is the single exit point: every model built in this class goes to
        /// App.viewModelPubsub through this call.
        /// </summary>
        private static void PushToView(object viewModel) {
            App.viewModelPubsub.Publish(viewModel);
        }

        /// <summary>
        /// Loads the clip by id and then plays it once. The only caller, the choose-host click
        /// handler, does not await the returned Task, so the handler returns at once and the sound
        /// starts whenever loading finishes.
        /// </summary>
        private static async Task PlayAudioById(string audioId) {
            var clip = await VoiceResourceManager.LoadAudioClipById(audioId);
            App.audioPlayer.PlayOneShot(clip);
        }

        /// <summary>
        /// Because this method is async void, callers cannot await it. The tag string is split on
        /// '-', so "female-0801-poker-叫分" becomes four tags. A null string returns before any
        /// lookup, which is how the unknown-phase case in PushGameStageTips plays nothing.
        /// ChooseRandom picks one id from those GetAudioIds returns for the tags and the editor
        /// flag.
        /// </summary>
        private static async void PlayVoiceByTags(string tagsStr) {
            if (tagsStr == null) return;
            var tags = tagsStr.Split('-');
            var audioIds = VoiceResourceManager.GetAudioIds(tags, FeatureConfig.IsInEditor);
            var audioId = VoiceResourceManager.ChooseRandom(audioIds);
            var clip = await VoiceResourceManager.LoadAudioClipById(audioId);
            App.audioPlayer.PlayOneShot(clip);
        }

        // ==================== 通用 ====================

        public static bool IsActive(this object data) {
            // When the :active key is missing, CastBool falls back to true, so any map without the
            // flag counts as active. Most of the Push methods below use this as their show/hide
            // gate.
            return ClojureObjectConverter.CastBool(
                ClojureObjectConverter.Get(data, Clj.Keyword("active")), true);
        }

        // ==================== 游戏逻辑通用效果 ====================

        public static void PushGameIntro(object data) {
            // Maps the :state keyword name onto the enum. A missing or unknown state throws
            // ArgumentOutOfRangeException, so the caller has to send one of play, ready, balance
            // or off. The exception message reads the keyword again so the bad value shows up in
            // it.
            GameIntroModel.State state;
            switch (ClojureObjectConverter.CastKeyword(ClojureObjectConverter.Get(data, Clj.Keyword("state")))?.Name) {
                case "play":
                    state = GameIntroModel.State.Play;
                    break;
                case "ready":
                    state = GameIntroModel.State.Ready;
                    break;
                case "balance":
                    state = GameIntroModel.State.Balance;
                    break;
                case "off":
                    state = GameIntroModel.State.Off;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("gameIntroState",
                        $"Invalid GameIntroModel.State {ClojureObjectConverter.CastKeyword(ClojureObjectConverter.Get(data, Clj.Keyword("state")))?.Name}");
            }
            // When the :highlight-server-in-play? flag is missing, it counts as false.
            var result = new GameIntroModel {
                state = state,
                needHighlightServer = ClojureObjectConverter.CastBool(
                    ClojureObjectConverter.Get(data, Clj.Keyword("highlight-server-in-play?")), false)
            };
            PushToView(result);
        }

        /// <summary>
        /// An inactive countdown publishes an empty expiry list with clearWhenNotActiveSeat set,
        /// which clears any timer shown. Otherwise the method works out how much time is left and
        /// gives it to one seat, or to several seats at once.
        /// </summary>
        public static void PushCountdown(object data) {
            if (!ClojureObjectConverter.CastBool(
                    ClojureObjectConverter.Get(data, Clj.Keyword("active")), true)) {
                PushToView(new CountdownModel {
                    clearWhenNotActiveSeat = true,
                    expireTimeList = Array.Empty<float>()
                });
                return;
            }

            var ctx = App.CljSystem.Context;
            var countdown = ClojureObjectConverter.Get(data, Clj.Keyword("countdown"));
            // When :timestamp or :start-at is missing, each falls back to 0, and that changes the
            // elapsed time computed below.
            var clientTs = ClojureObjectConverter.CastLong(
                ClojureObjectConverter.Get(countdown, Clj.Keyword("timestamp")), 0);
            var startAt = ClojureObjectConverter.CastLong(
                ClojureObjectConverter.Get(countdown, Clj.Keyword("start-at")), 0);
            var countdownMs = ClojureObjectConverter.CastInt(
                ClojureObjectConverter.Get(countdown, Clj.Keyword("countdown-ms")));

            // Elapsed time is timestamp minus start-at, and the remaining time is countdown-ms
            // minus that elapsed time. For example, countdown-ms 15000, start-at 1000 and
            // timestamp 4000 give 3000 ms elapsed and remainMs 12000. Once the elapsed time passes
            // the countdown, the result goes negative.
            var serverNow = clientTs;
            var serverOffsetMs = serverNow - startAt;
            var remainMs = countdownMs - serverOffsetMs;

            var focusPos = ClojureObjectConverter.Get(countdown, Clj.Keyword("focus-pos"));
            var poss = ClojureObjectConverter.Get(countdown, Clj.Keyword("poss"));
            // When :poss is not supplied, the positions come from calling the
            // :design/f-next-positions function in the shared Clojure context with
            // :design/showed-game-state as its argument.
            if (poss == null) {
                var gameState = ClojureObjectConverter.Get(ctx, Clj.Keyword("design", "showed-game-state"));
                poss = ClojureObjectConverter.CastFn(
                    ClojureObjectConverter.Get(ctx, Clj.Keyword("design", "f-next-positions")))
                    .invoke(gameState);
            }

            object[] posList;
            // A :focus-pos value takes priority over the position list, which puts a focused seat
            // on the single-seat branch below.
            if (focusPos != null) {
                posList = new[] { focusPos };
            } else {
                posList = ClojureObjectConverter.CastEnumerable(poss).ToArray();
            }

            // The list gets one expiry slot per user in the room. Any slot left at 0 carries no
            // timer for that seat.
            var viewCount = RoomDataAdapter.Users.Count();
            var countdownModel = new CountdownModel {
                expireTimeList = new float[viewCount],
                SeatModel = TableUtils.AppSeatModel,
                totalSeconds = countdownMs / 1000f
            };

            // With one position, the expiry is an absolute unscaledTime: at unscaledTime 50.0 with
            // remainMs 12000, the seat's slot becomes 62.0. A view index outside 0..viewCount-1,
            // such as one coming from the -1 default, leaves every slot at 0.
            if (posList.Length == 1) {
                var pos = ClojureObjectConverter.CastInt(posList[0], -1);
                var viewIdx = RoomDataAdapter.PosToViewIdx(pos);
                if (viewIdx >= 0 && viewIdx < viewCount) {
                    countdownModel.expireTimeList[viewIdx] = UnityEngine.Time.unscaledTime + remainMs / 1000f;
                }
            } else {
                // Zero positions, or two or more, land here. In that case no seat gets an absolute
                // expiry; the model instead gets a relative remaining time in seconds and keeps
                // showing it on seats that are not active.
                countdownModel.clearWhenNotActiveSeat = false;
                countdownModel.remainTimeWhenNotActiveSeat = remainMs / 1000f;
            }
            PushToView(countdownModel);
        }


        /// <summary>
        /// The inactive case publishes a DelegatePlayingModel built with false and nothing more.
        /// </summary>
        public static void PushManaged(object data) {
            if (!ClojureObjectConverter.CastBool(
                    ClojureObjectConverter.Get(data, Clj.Keyword("active")), true)) {
                PushToView(new DelegatePlayingModel(false));
                return;
            }

            var managedMappings = ClojureObjectConverter.CastMap(
                ClojureObjectConverter.Get(data, Clj.Keyword("managed")));

            // Only the local seat, view index 0, is checked. Its table position is the key into
            // the :managed map, and the :managed? flag is read from that entry. When the map is
            // missing, managed is false.
            const int viewIdx = 0;
            var selfPos = RoomDataAdapter.ViewIdxToPos(viewIdx);
            var managed = managedMappings != null && ClojureObjectConverter.CastBool(
                ClojureObjectConverter.Get(
                    ClojureObjectConverter.Get(managedMappings, selfPos),
                    Clj.Keyword("managed?")));
            // The cancel callback reads :on-cancel from the captured data at the moment it is
            // clicked, not when the model is published.
            PushToView(new DelegatePlayingModel(managed, viewIdx, () => {
                HyperlinkContext.OpenHyperlinks(
                    ClojureObjectConverter.Get(data, Clj.Keyword("on-cancel")));
            }));
        }

        /// <summary>
        /// The raw data map is passed through as it is; reading it is left to
        /// Flag.PlayerStatusFlag.
        /// </summary>
        public static void PushPlayerStatus(object data) {
            PushToView(new Flag.PlayerStatusFlag(data));
        }

        /// <summary>
        /// An inactive call hides the declare-level panel and publishes no team flags.
        /// </summary>
        public static void PushDeclareLevel(object data) {
            if (!ClojureObjectConverter.CastBool(ClojureObjectConverter.Get(data, Clj.Keyword("active")), true)) {
                PushToView(new DeclareLevelViewModel { Show = false });
                return;
            }

            var selfPos = RoomDataAdapter.ViewIdxToPos(0);
            var move = ClojureObjectConverter.Get(data, Clj.Keyword("move"));
            var levelCardNum = ClojureObjectConverter.Get(move, Clj.Keyword("level-card-num"));
            var currCamp = ClojureObjectConverter.Get(move, Clj.Keyword("curr-camp"));
            // In :camps-level, each key is a collection of table positions that form one camp, and
            // each value is that camp's level.
            var campsLevel = ClojureObjectConverter.CastMap(ClojureObjectConverter.Get(move, Clj.Keyword("camps-level")));
            var items = new List<DeclareLevelViewModel.Item>();
            foreach (IMapEntry campLevel in campsLevel) {
                var poss = campLevel.key();
                var posArr = ClojureObjectConverter.CastEnumerable(poss)
                    .Select(p => ClojureObjectConverter.CastInt(p, -1)).ToArray();
                // A camp counts as the local player's camp when any of its positions equals the
                // local position. Every seat in that camp gets team flag 2, and seats in other
                // camps get 3. All the flags are published before the panel model.
                var isSelfCamp = posArr.Any(p => p == selfPos);
                foreach (var pos in posArr) {
                    PushToView(new Flag.TeamFlag(RoomDataAdapter.PosToViewIdx(pos), isSelfCamp ? 2 : 3));
                }
                // The item is marked active when its position collection equals :curr-camp under
                // Util.equiv, which compares by value, so two separate collections holding the
                // same positions match.
                items.Add(new DeclareLevelViewModel.Item {
                    Level = campLevel.val(),
                    IsActive = Util.equiv(poss, currCamp),
                    IsSelf = isSelfCamp
                });
            }
            PushToView(new DeclareLevelViewModel {
                Show = true,
                CurrentLevel = levelCardNum,
                LevelItems = items.ToArray()
            });
        }

        /// <summary>
        /// :clear defaults to false. When it is set, a single model hides the count hint on every
        /// seat at once.
        /// </summary>
        public static void PushHintHandCount(object data) {
            if (ClojureObjectConverter.CastBool(
                    ClojureObjectConverter.Get(data, Clj.Keyword("clear")), false)) {
                PushToView(new HintCardCountViewModel { Show = false, ForAll = true });
                return;
            }

            var move = ClojureObjectConverter.Get(data, Clj.Keyword("move"));
            var pos = ClojureObjectConverter.CastInt(ClojureObjectConverter.Get(move, Clj.Keyword("pos")));
            var cardsCount = ClojureObjectConverter.CastInt(
                ClojureObjectConverter.Get(move, Clj.Keyword("cards-count")));
            var viewIdx = RoomDataAdapter.PosToViewIdx(pos);
            // The hint is placed by angle index, not view index. That angle index comes from
            // TableUtils.ViewSeatToAngleIdx applied to the app seat model.
            var angleIdx = TableUtils.ViewSeatToAngleIdx(TableUtils.AppSeatModel, viewIdx);

            PushToView(new HintCardCountViewModel {
                Show = true,
                ForAngleIdx = angleIdx,
                Count = cardsCount,
                Unit = "张"
            });
        }

        /// <summary>
        /// Shows a text bubble at the seat that :pos maps to. The text is passed along unchanged.
        /// </summary>
        public static void PushGameBubble(object data) {
            var seatPos = ClojureObjectConverter.CastInt(
                ClojureObjectConverter.Get(data, Clj.Keyword("pos")));
            var viewIdx = RoomDataAdapter.PosToViewIdx(seatPos);
            var text = ClojureObjectConverter.CastString(ClojureObjectConverter.Get(data, Clj.Keyword("text")));

            PushToView(new GameBubbleModel(viewIdx, text));
        }

        /// <summary>
        /// A :clear call publishes one reset model. Otherwise one model is published for each seat
        /// entry in :bids.
        /// </summary>
        public static void PushAskedScore(object data) {
            if (ClojureObjectConverter.CastBool(ClojureObjectConverter.Get(data, Clj.Keyword("clear")), false)) {
                PushToView(new AskedScoreView.Model {
                    reset = true
                });
                return;
            }

            var bids = ClojureObjectConverter.Get(data, Clj.Keyword("bids"));
            var isHistory = ClojureObjectConverter.CastBool(ClojureObjectConverter.Get(data, Clj.Keyword("is-history")));

            // 主叫底分档位 (SDH/3SDH/GD)：mulIdx = bid-multiplier 对应值在档位数组中的索引
            // GD 没有叫底分档位，无需预算
            var bidMul = ClojureObjectConverter.Get(bids, Clj.Keyword("bid-multipliers")) as IPersistentMap;
            // The distinct multiplier values are sorted in ascending order, so mulIdx is the
            // tier's rank. For example, multipliers {80 1, 90 1, 100 2, 120 3} give [1, 2, 3], and
            // a bid of 100 looks up 2 and gets idx 1.
            long[] mulValues = null;
            if (bidMul != null) {
                mulValues = ClojureObjectConverter.CastMap(bidMul).Cast<IMapEntry>()
                    .Select(e => ClojureObjectConverter.CastLong(e.val(), 0L))
                    .Distinct()
                    .OrderBy(m => m).ToArray();
            }

            // 迭代 bids 的所有键（keyword 键跳过）。
            for (var seq = Clj.Seq(bids); seq != null; seq = seq.next()) {
                // Each item in the seq is cast to IMapEntry, so :bids is expected to be a map
                // keyed by position, and may also hold keyword keys.
                var entry = (IMapEntry)seq.first();
                if (entry.key() is Keyword) continue; // :bid-multipliers 等非座位 key
                var pos = ClojureObjectConverter.CastInt(entry.key());
                var bidEntry = ClojureObjectConverter.Get(entry.val(), Clj.Keyword("point"));
                // A seat entry without :point is a pass. It gets PlayerScore.Empty, and when a
                // multiplier table is present it is also marked isPassByMul.
                var score = bidEntry == null
                    ? PlayerScore.Empty
                    : new PlayerScore(ClojureObjectConverter.CastInt(bidEntry), new PlayerVoiceInfo());
                var viewIdx = RoomDataAdapter.PosToViewIdx(pos);
                int? mulIdx = null;
                var isPassByMul = false; // GD 没有底分档位：强制 false
                if (bidMul != null) {
                    if (bidEntry == null) {
                        isPassByMul = true;
                    } else {
                        // The multiplier is looked up using the bid point itself as the key. If
                        // that point is not in the table, or its value is not found in mulValues,
                        // mulIdx stays null.
                        var mulVal = ((ILookup)bidMul).valAt(bidEntry);
                        if (mulVal != null) {
                            var idx = Array.IndexOf(mulValues, ClojureObjectConverter.CastLong(mulVal));
                            if (idx >= 0) mulIdx = idx;
                        }
                    }
                }
                // Every model published here has playVoice set to false, whether or not it is
                // history.
                PushToView(new AskedScoreView.Model {
                    seat = viewIdx,
                    askedScore = score,
                    isHistory = isHistory,
                    playVoice = false,
                    mulIdx = mulIdx,
                    isPassByMul = isPassByMul
                });
            }
        }

        /// <summary>
        /// An inactive call hides the result. Otherwise the dealer's bid is shown at the dealer's
        /// seat, and the view index is cast straight to TSeatType.
        /// </summary>
        public static void PushAskScoreResult(object data) {
            if (!ClojureObjectConverter.CastBool(ClojureObjectConverter.Get(data, Clj.Keyword("active")), true)) {
                PushToView(new AskScoreView.Model {
                    visible = false
                });
                return;
            }

            var move = ClojureObjectConverter.Get(data, Clj.Keyword("move"));
            var dealerPos = ClojureObjectConverter.CastInt(ClojureObjectConverter.Get(move, Clj.Keyword("dealer-pos")));
            var dealerBid = ClojureObjectConverter.CastInt(ClojureObjectConverter.Get(move, Clj.Keyword("dealer-bid")));
            // For the game signs 3DSDH and 3DEDH the multiplier is forced to 0. For every other
            // sign it is read from :bid-multiplier, falling back to 0 when missing.
            var bidMultiplier = AppController.GameSign switch {
                "3DSDH" or "3DEDH" /* 3DSDH/3DEDH 无底分档位 */ => 0,
                _ => ClojureObjectConverter.CastInt(
                    ClojureObjectConverter.Get(move, Clj.Keyword("bid-multiplier")), 0)
            };
            var isHistory = ClojureObjectConverter.CastBool(
                ClojureObjectConverter.Get(data, Clj.Keyword("is-history")), false);
            var viewIdx = RoomDataAdapter.PosToViewIdx(dealerPos);
            PushToView(new AskScoreView.Model {
                visible = true,
                host = (TSeatType)viewIdx,
                score = new PlayerScore(dealerBid, new PlayerVoiceInfo()),
                multiple = bidMultiplier,
                isHistory = isHistory
            });
        }

        /// <summary>
        /// The dealer flag is set seat by seat for every user in the room, so one call updates all
        /// of them.
        /// </summary>
        public static void PushDealerFlag(object data) {
            var playerCountInTable = RoomDataAdapter.Users.Count();
            if (ClojureObjectConverter.CastBool(
                    ClojureObjectConverter.Get(data, Clj.Keyword("clear")), false)) {
                // On clear, every seat gets setYes null rather than false.
                for (var i = 0; i < playerCountInTable; i++) {
                    PushToView(new Flag.DealerFlag(index: i, setYes: null));
                }
                return;
            }

            var seatPos = ClojureObjectConverter.CastInt(ClojureObjectConverter.Get(data, Clj.Keyword("pos")));
            var viewIdx = RoomDataAdapter.PosToViewIdx(seatPos);
            // Only the dealer's view index gets true and every other seat gets false, so the flag
            // moves in a single call. When the position maps outside the range, every seat gets
            // false.
            for (var i = 0; i < playerCountInTable; i++) {
                PushToView(new Flag.DealerFlag(index: i, setYes: i == viewIdx));
            }
        }

        /// <summary>
        /// A :clear call hides the finish-order hint on every seat at once.
        /// </summary>
        public static void PushFinishOrder(object data) {
            if (ClojureObjectConverter.CastBool(
                    ClojureObjectConverter.Get(data, Clj.Keyword("clear")), false)) {
                PushToView(new HintPlayerOrderViewModel { Show = false, ForAll = true });
                return;
            }

            var move = ClojureObjectConverter.Get(data, Clj.Keyword("move"));
            var pos = ClojureObjectConverter.CastInt(ClojureObjectConverter.Get(move, Clj.Keyword("target-pos")), -1);
            var viewIdx = RoomDataAdapter.PosToViewIdx(pos);
            var angleIdx = TableUtils.ViewSeatToAngleIdx(TableUtils.AppSeatModel, viewIdx);
            var finishOrder = ClojureObjectConverter.CastInt(ClojureObjectConverter.Get(move, Clj.Keyword("finish-order")), -1);
            // The delay applies only to the local seat when its order is at most 1, which also
            // covers the -1 default. For example, the local player finishing second (order 1) gets
            // a 0.8 s delay.
            var isFocusPlayer = viewIdx == 0 && finishOrder <= 1;
            // Orders 0 to 3 map to their own characters, and anything else, including the -1
            // default, shows "?". The effect is switched on only for order 0.
            PushToView(new HintPlayerOrderViewModel {
                Show = true,
                ForAngleIdx = angleIdx,
                Order = finishOrder,
                Delay = isFocusPlayer ? 0.8f : 0f,
                IsEffectActive = finishOrder == 0,
                MainText = finishOrder switch
                {
                    0 => "头",
                    1 => "二",
                    2 => "三",
                    3 => "末",
                    _ => "?",
                },
                SubText = "游"
            });
        }

        /// <summary>
        /// The arrow points toward the seat that :turn-pos maps to. Only the game sign "3DGD" has
        /// info text; every other sign shows "?".
        /// </summary>
        public static void PushGameInfoWithDirection(object data) {
            var turnPos = ClojureObjectConverter.CastInt(
                ClojureObjectConverter.Get(
                    ClojureObjectConverter.Get(data, Clj.Keyword("move")),
                    Clj.Keyword("turn-pos")), -1);
            var viewIdx = RoomDataAdapter.PosToViewIdx(turnPos);
            var angleIdx = TableUtils.ViewSeatToAngleIdx(TableUtils.AppSeatModel, viewIdx);

            // Show is set to true on every call, so there is no hide branch here.
            PushToView(new GameInfoWithDirectionViewModel {
                Show = true,
                InfoText = AppController.GameSign switch {
                    "3DGD" => "接风",
                    _ => "?",
                },
                DirectionAngleIdx = angleIdx
            });
        }

        /// <summary>
        /// Handles two shapes of summary. When summary :results has a first entry, that entry's
        /// name is shown. Otherwise the camp result is shown.
        /// </summary>
        public static void Push3DTextResult(object data) {
            var summary = ClojureObjectConverter.Get(data, Clj.Keyword("summary"));
            var selfPos = RoomDataAdapter.FirstPersonPos;
            var rawResults = ClojureObjectConverter
                .Get(summary, Clj.Keyword("results"));
            var results = rawResults == null ? null
                : ClojureObjectConverter.CastEnumerable(rawResults);
            // A null or empty :results list skips the named-result branch and falls through to the
            // camp result further down.
            var firstResult = results?.FirstOrDefault();
            if (firstResult != null) {
                var name = ClojureObjectConverter
                    .Get(firstResult, Clj.Keyword("name"))?.ToString() ?? "";
                var players = ClojureObjectConverter
                    .Get(summary, Clj.Keyword("players"));
                var playersArr = players == null ? null
                    : ClojureObjectConverter.CastEnumerable(players)?.ToArray();
                // The players list is indexed by the local table position, with bounds checked
                // first. The local player counts as the winner only when :win-order is 0; a
                // missing value falls back to 1, which counts as a loss.
                var asWinner = playersArr != null && selfPos >= 0 && selfPos < playersArr.Length
                    && ClojureObjectConverter.CastInt(
                        ClojureObjectConverter.Get(playersArr[selfPos], Clj.Keyword("win-order")), 1) == 0;
                PushToView(new Game3DTextResultViewModel {
                    Show = ClojureObjectConverter.CastBool(
                        ClojureObjectConverter.Get(data, Clj.Keyword("active")), true),
                    ResultName = name,
                    AsWinner = asWinner
                });
                return;
            }
            // For the camp result, the label is "双下" when :double-down? is true and empty
            // otherwise. The winner check is whether the local position is listed in :win-camp.
            var doubleDownLabel = ClojureObjectConverter.CastBool(
                ClojureObjectConverter.Get(summary, Clj.Keyword("double-down?")), false)
                ? "双下" : "";
            var asCampWinner = ClojureObjectConverter
                .CastEnumerable(ClojureObjectConverter.Get(summary, Clj.Keyword("win-camp")))
                .Any(p => ClojureObjectConverter.CastInt(p, -1) == selfPos);
            PushToView(new Game3DTextResultViewModel {
                Show = ClojureObjectConverter.CastBool(
                    ClojureObjectConverter.Get(data, Clj.Keyword("active")), true),
                ResultName = doubleDownLabel,
                AsWinner = asCampWinner
            });
        }

        /// <summary>
        /// The room controller decides how a username becomes a view index. Any controller type
        /// other than the two handled, null included, logs an error and publishes nothing.
        /// </summary>
        public static void PushGameMoneyChange(object data) {
            var usersChange = ClojureObjectConverter
                .CastEnumerable(ClojureObjectConverter.Get(data, Clj.Keyword("users-change")))
                .ToArray();
            var ctrler = App.controllerHub.GetSceneController(SceneType.RoomScene);

            // RoomControllerAdapterBase resolves through its roomData seat lookup, and
            // NewGameRoomController uses RoomDataAdapter.UserToViewIdx.
            Func<string, int> nameToViewIdx = ctrler switch {
                RoomControllerAdapterBase adapter => username => (int)adapter.roomData.GetViewSeatIndex(username),
                NewGameRoomController => RoomDataAdapter.UserToViewIdx,
                _ => null
            };

            if (nameToViewIdx == null) {
                DebugWrapper.LogError($"Unknown ctrler {ctrler}");
                return;
            }

            // The delta is read on every entry. Before and after balances are null when their keys
            // are missing, because the `is { }` pattern only matches non-null values.
            PushToView(new MoneyChangeModel {
                changes = usersChange
                    .Select(c => new MoneyChangeModel.Change {
                        index = nameToViewIdx(
                            ClojureObjectConverter.CastString(
                                ClojureObjectConverter.Get(c, Clj.Keyword("username")))),
                        delta = ClojureObjectConverter.CastLong(
                            ClojureObjectConverter.Get(c, Clj.Keyword("real-delta"))),
                        before = ClojureObjectConverter.Get(c, Clj.Keyword("before-balance")) is { } before
                            ? ClojureObjectConverter.CastLong(before) : (long?)null,
                        after = ClojureObjectConverter.Get(c, Clj.Keyword("after-balance")) is { } after
                            ? ClojureObjectConverter.CastLong(after) : (long?)null
                    })
                    .ToArray(),
                onStartFlyHeart = async () => {
                    // The clip is loaded and played when the view starts the fly animation, not
                    // when the model is published.
                    var clip = await VoiceResourceManager.LoadAudioClipById("audio-fly-wuxing");
                    App.audioPlayer.PlayOneShot(clip);
                }
            });
        }

        /// <summary>
        /// Only the local user's entry in :users-change matters.
        /// </summary>
        public static void PushGameTax(object data) {
            var selfName = RoomDataAdapter.FirstPerson;
            var selfChange = ClojureObjectConverter
                .CastEnumerable(ClojureObjectConverter.Get(data, Clj.Keyword("users-change")))
                .FirstOrDefault(uc => ClojureObjectConverter.CastString(
                    ClojureObjectConverter.Get(uc, Clj.Keyword("username"))) == selfName);
            // If that user has no entry, no model is published.
            if (selfChange == null) return;
            var realDelta = ClojureObjectConverter.CastLong(
                ClojureObjectConverter.Get(selfChange, Clj.Keyword("real-delta")));
            // Shows the user's real-delta as text that hides itself after 2 seconds.
            PushToView(new TaxView.Model { show = true, text = $"牌局消耗: {realDelta}", autoHide = 2f });
            // Republishes the local PlayerModel with forceWuxing set to :after-balance, and marks
            // it Joined.
            PushToView(new PlayerModel(App.database.UserInfos[selfName]) {
                status = PlayerModel.Status.Joined,
                forceWuxing = ClojureObjectConverter.CastLong(ClojureObjectConverter.Get(selfChange, Clj.Keyword("after-balance")))
            });
        }

        /// <summary>
        /// Every :score-rank entry is a vector of [seat, score, rank], and each one produces a
        /// score model and a rank model.
        /// </summary>
        public static void PushCDDGameResult(object data) {
            var scoreRanks = ClojureObjectConverter.Get(data, Clj.Keyword("score-rank"));

            foreach (var scoreRank in ClojureObjectConverter.CastEnumerable(scoreRanks)) {
                // The seat in element 0 is used directly as SeatType, without going through
                // PosToViewIdx.
                var playerRank = ClojureObjectConverter.CastVector(scoreRank);
                var seat = ClojureObjectConverter.CastInt(playerRank.nth(0));
                // :active is read again on every pass, and each time it gives the same value.
                var isShow = ClojureObjectConverter.CastBool(ClojureObjectConverter.Get(data, Clj.Keyword("active")), true);

                PushToView(new DesktopScoreFinalView.Model {
                    show = isShow,
                    SeatType = seat,
                    Score = ClojureObjectConverter.CastInt(playerRank.nth(1))
                });

                PushToView(new DesktopRankFinalView.Model {
                    Show = isShow,
                    SeatType = seat,
                    Rank = ClojureObjectConverter.CastInt(playerRank.nth(2))
                });
            }
        }

        /// <summary>
        /// The winner's :seat is cast straight to TSeatType, and its :cards are converted with
        /// ExtendPokerCard.ToCardNo.
        /// </summary>
        public static void PushCDDBigWin(object data) {
            var winer = ClojureObjectConverter.Get(data, Clj.Keyword("winner"));
            PushToView(new BTBalanceModel1 {
                show = true,
                winerBalance = new BTPlayerBalance {
                    seat = (TSeatType)ClojureObjectConverter.CastInt(ClojureObjectConverter.Get(winer, Clj.Keyword("seat"))),
                    isBigWin = true
                },
                onFinish = () => {
                    // When the display finishes, the balance model is hidden first and only then
                    // is :on-finish opened.
                    PushToView(new BTBalanceModel1(false));
                    HyperlinkContext.OpenHyperlinks(ClojureObjectConverter.Get(data, Clj.Keyword("on-finish")));
                },
                cards = ClojureObjectConverter.CastEnumerable(ClojureObjectConverter.Get(winer, Clj.Keyword("cards"))).Select(
                    i => ExtendPokerCard.ToCardNo(i)).ToList()

            });
        }

        // ==================== 结算界面 ====================

        public static void PushBalance(object data) {
            // The settlement screen is built from :game-money-change :users-change, one
            // PlayerBalanceSecondModel per entry.
            var gameMoneyChange = ClojureObjectConverter.Get(data, Clj.Keyword("game-money-change"));
            var usersChange = ClojureObjectConverter.Get(gameMoneyChange, Clj.Keyword("users-change"));
            // Select's index is used as the table position, so the order of :users-change has to
            // match seat positions; for example, the third entry (index 2) goes through
            // PosToViewIdx(2).
            var players = ClojureObjectConverter.CastEnumerable(usersChange)
                .Select((change, pos) => {
                    var seat = RoomDataAdapter.PosToViewIdx(pos);
                    var username = ClojureObjectConverter.CastString(ClojureObjectConverter.Get(change, Clj.Keyword("username")));
                    var score = ClojureObjectConverter.CastLong(ClojureObjectConverter.Get(change, Clj.Keyword("score")));
                    var beforeMoney = ClojureObjectConverter.CastLong(ClojureObjectConverter.Get(change, Clj.Keyword("before-balance")));
                    var realDelta = ClojureObjectConverter.CastLong(ClojureObjectConverter.Get(change, Clj.Keyword("real-delta")));
                    // When the user has no stored profile, a new UserData is created locally and
                    // given the before-balance.
                    var playerModel = new PlayerModel(
                        seat,
                        App.database.UserInfos[username] ?? new UserData(username).SetWuxingLocally(beforeMoney),
                        PlayerModel.Status.Joined) { forceWuxing = beforeMoney };
                    // A player counts as having won only when the score is positive, so a score of
                    // 0 counts as a loss.
                    var result = new PlayerBalanceSecondModel {
                        seat = (TSeatType)seat,
                        isWon = score > 0,
                        playerModelBeforeBalance = playerModel,
                        playerInfoChangesModel = new PlayerInfoChangesModel {
                            oldMoney = beforeMoney,
                            moneyChange = realDelta
                        },
                        isHideMoneyAndExp = false
                    };

                    result.balanceItems.Add(new BalanceItem("得分", score));

                    if (result.isBigWin) {
                        result.playerFlagDatas.Add(new PlayerFlagData(PlayerFlag.BigWin));
                    }

                    return result;
                }).ToList();

            // When a nickname matches another player's, that player is shown with all names so the
            // two can be told apart. A unique or null nickname shows the alias first.
            for (var i = 0; i < players.Count; i++) {
                var player = players[i];
                var nickname = player.playerModelBeforeBalance.info?.PropInfo?.nickName;
                var hasSameNickname = nickname != null && Enumerable.Range(0, players.Count)
                    .Where(j => j != i)
                    .Any(j => nickname == players[j].playerModelBeforeBalance.info?.PropInfo?.nickName);
                player.playerModelBeforeBalance.nameMode = hasSameNickname
                    ? UserAndAliasNameView.Mode.All
                    : UserAndAliasNameView.Mode.AliasFirst;
            }

            // The tax is one value for the whole table, taken from :everyone-tax.
            var tax = ClojureObjectConverter.CastLong(ClojureObjectConverter.Get(gameMoneyChange, Clj.Keyword("everyone-tax")));
            var balanceModel = new BalanceSecondModel {
                isShow = true,
                seatModel = TableUtils.AppSeatModel,
                playerBalanceSecondModels = players,
                tax = tax,
                onContinueGame = () => {
                    // Continue hides the settlement screen and then opens :on-finish.
                    PushToView(new BalanceSecondModel { isShow = false });
                    HyperlinkContext.OpenHyperlinks(ClojureObjectConverter.Get(data, Clj.Keyword("on-finish")));
                },
                nextGameModel = RoomCommDataBase.BuildNextGameModel(true, nextGame => {
                    PushToView(new BalanceSecondModel { isShow = false });
                    HyperlinkContext.OpenHyperlinks(ClojureObjectConverter.Get(data, Clj.Keyword(nextGame ? "on-next-game" : "on-finish")));
                }),
                showReturnBtn = true,
                onReturn = () => {
                    // Return opens :on-exit-game without hiding the screen first.
                    HyperlinkContext.OpenHyperlinks(ClojureObjectConverter.Get(data, Clj.Keyword("on-exit-game")));
                },
                onShow = () => {
                    // The win sound plays only when there is a self seat and it has isWon set.
                    // With no self seat, or a loss, the lose sound plays.
                    App.AudioManager.PlayOneShot(
                        players.FirstOrDefault(p => p.seat.isSelf)?.isWon ?? false ? AudioTag.SoundEffectWin : AudioTag.SoundEffectLose,
                        AudioSourceType.Sound);
                }
            };

            PushToView(balanceModel);
        }

        public static void PushBalanceSimpleModel(object context) {
            // Reads the money changes from the shared context and keeps the last one whose
            // :score-type is :game-finish.
            var lastGameFinish = ClojureObjectConverter.CastEnumerable(
                    ClojureObjectConverter.Get(context, Clj.Keyword("design", "showing-game-money-change")))
                .LastOrDefault(moneyChange =>
                    KeyGameFinish.Equals(ClojureObjectConverter.Get(moneyChange, KeyScoreType)));
            // Within that change, it picks the current user's entry by comparing usernames.
            var firstWinLose = ClojureObjectConverter.CastEnumerable(
                    ClojureObjectConverter.Get(lastGameFinish, KeyUsersChange))
                .FirstOrDefault(userChange => ClojureObjectConverter.CastString(
                                                  ClojureObjectConverter.Get(userChange, KeyUsername)) ==
                                              App.database.CurrentUsername);

            // If the current user has no entry, nothing is published.
            if (firstWinLose == null) return;
            var score = ClojureObjectConverter.CastLong(ClojureObjectConverter.Get(firstWinLose, Clj.Keyword("score")));
            var realDelta = ClojureObjectConverter.CastLong(ClojureObjectConverter.Get(firstWinLose, Clj.Keyword("real-delta")));
            // isWinner is decided by real-delta, not by score, and the score is passed as the
            // multiple.
            PushToView(new BalanceSimpleModel {
                unitName = "",
                multiple = score,
                moneyChange = realDelta,
                isWinner = realDelta > 0
            });
        }

        /// <summary>
        /// When inactive, the next-game model is published with false.
        /// </summary>
        public static void PushFastNextGame(object data) {
            if (!IsActive(data)) {
                PushToView(new NextGameModel(false));
                return;
            }
            var onClick = ClojureObjectConverter.Get(data, Clj.Keyword("on-click"));
            // :on-click is captured at publish time. Clicking hides the model and then opens that
            // captured value. The bool the builder passes back is ignored.
            PushToView(RoomCommDataBase.BuildNextGameModel(true, _ => {
                PushToView(new NextGameModel(false));
                HyperlinkContext.OpenHyperlinks(onClick);
            }, false));
        }

        /// <summary>
        /// Exit takes priority over fast-next-game, and exactly one of the three callbacks runs. A
        /// null callback is replaced with a no-op.
        /// </summary>
        public static object MakeEffectAfterGameFinishPerform(
            object context, Action onReturn, Action onNextGame, Action onGameFinish) {
            var exitGame = ClojureObjectConverter.CastBool(
                ClojureObjectConverter.Get(context, Clj.Keyword("exit-game-clicked")));
            var fastNextGame = ClojureObjectConverter.CastBool(
                ClojureObjectConverter.Get(context, Clj.Keyword("fast-next-game-clicked")));
            // An exception from the callback is logged and not rethrown, so the return value below
            // is still produced.
            try {
                if (exitGame) {
                    (onReturn ?? (() => {}))();
                } else if (fastNextGame) {
                    (onNextGame ?? (() => {}))();
                } else {
                    (onGameFinish ?? (() => {}))();
                }
            }
            catch (Exception e) {
                ExceptionContext.LogCljException(e);
            }
            // When either click flag was set, an effect map is returned whose :db-tx sets both
            // flags back to nil, so the next game finish does not see them. Otherwise the result
            // is null.
            if (exitGame || fastNextGame) {
                return Clj.Read("{:db-tx [[:db/assoc :exit-game-clicked nil][:db/assoc :fast-next-game-clicked nil]]}");
            }
            return null;
        }

        /// <summary>
        /// Only hides the close-up; active data publishes nothing.
        /// </summary>
        public static void PushAvatarCloseup(object data) {
            if (!IsActive(data)) {
                PushToView(new AvatarCloseupModel { canSeeCloseup = false });
            }
        }

        public static void PushRoomTrashTalk(object data) {
            if (!IsActive(data)) {
                // Array.Empty<string> is passed as a method group, so the model gets a delegate
                // that returns an empty array.
                PushToView(RoomTrashTalk.BuildViewModel(false, Array.Empty<string>));
            }
        }

        // ==================== 选花色/亮主/认输/出牌出错/阶段提示 ====================

        private static ChinesePokerAI.SDH.TCardHostType SuitToHostType(Keyword suit) {
            // Suits are matched by single-letter keyword names. Null or any other name maps to
            // chtHost.
            return suit?.Name switch {
                "d" => ChinesePokerAI.SDH.TCardHostType.chtDiamond,
                "c" => ChinesePokerAI.SDH.TCardHostType.chtClub,
                "h" => ChinesePokerAI.SDH.TCardHostType.chtHeart,
                "s" => ChinesePokerAI.SDH.TCardHostType.chtSpade,
                _ => ChinesePokerAI.SDH.TCardHostType.chtHost,
            };
        }

        /// <summary>
        /// An inactive call resets the choose-host view.
        /// </summary>
        public static void PushChooseHost(object data) {
            if (!IsActive(data)) {
                PushToView(new ChooseHostView.Model { reset = true });
                return;
            }

            // The offered moves are keyed by the host type derived from each move's :suit.
            // ToDictionary throws if two moves map to the same type, for example two moves without
            // a suit that both become chtHost.
            var moves = ClojureObjectConverter.CastEnumerable(ClojureObjectConverter.Get(data, KeyMoves))
                .ToDictionary(m => {
                    var suit = ClojureObjectConverter.Get(m, KeySuit);
                    return SuitToHostType(suit == null ? null : ClojureObjectConverter.CastKeyword(suit));
                });
            var advancer = ClojureObjectConverter.CastMap(ClojureObjectConverter.Get(data, KeyAdvancer));
            PushToView(new ChooseHostView.Model {
                reset = false,
                onChooseHost = hostType => {
                    // The click sound is started without being awaited. A host type that no move
                    // offers does nothing beyond that sound; an offered type opens the advancer
                    // with :move set to that move.
                    PlayAudioById("audio-choose-host-click");
                    if (moves.TryGetValue(hostType, out var move)) {
                        HyperlinkContext.OpenHyperlinks(advancer.assoc(KeyMove, move));
                    }
                }
            });
        }

        /// <summary>
        /// Static readonly fields are initialised before any method of the class can read them, so
        /// declaring them below the methods that use them works.
        /// </summary>
        private static readonly Keyword KeySuit = Clj.Keyword("suit");
        private static readonly Keyword KeyMoves = Clj.Keyword("moves");
        private static readonly Keyword KeyAdvancer = Clj.Keyword("advancer");
        private static readonly Keyword KeyMove = Clj.Keyword("move");
        private static readonly Keyword KeyIsHistory = Clj.Keyword("is-history");

        /// <summary>
        /// An inactive call resets the show-host view.
        /// </summary>
        public static void PushShowHost(object data) {
            if (!IsActive(data)) {
                PushToView(new ShowHostView.Model { reset = true });
                return;
            }

            var move = ClojureObjectConverter.Get(data, KeyMove);
            var pos = ClojureObjectConverter.CastInt(ClojureObjectConverter.Get(move, Clj.Keyword("pos")));
            var suit = ClojureObjectConverter.Get(move, Clj.Keyword("suit"));
            var hostType = SuitToHostType(
                suit == null ? null : ClojureObjectConverter.CastKeyword(suit));
            var viewIdx = RoomDataAdapter.PosToViewIdx(pos);
            var isHistory = ClojureObjectConverter.CastBool(
                ClojureObjectConverter.Get(data, KeyIsHistory), false);

            // 取座位 voiceInfo
            var userPropInfo = App.database.UserInfos[RoomDataAdapter.ViewIdxToUser(viewIdx)]?.UserInfo;
            // The voice info comes from the seat user's stored profile. A missing profile passes a
            // null UserInfo on to ExtUserData.
            var voiceInfo = new PlayerVoiceInfo {
                sex = ExtUserData.GetSex(userPropInfo),
                region = ExtUserData.ToRegion(ExtUserData.SafeRegion(userPropInfo)),
            };

            PushToView(new ShowHostView.Model {
                seat = (TSeatType)viewIdx,
                hostType = hostType,
                isHistory = isHistory,
                voiceInfo = voiceInfo,
                cameraType = default(CameraType)
            });
        }

        /// <summary>
        /// An inactive call turns off the give-up option.
        /// </summary>
        public static void PushGiveUpAct(object data) {
            if (!IsActive(data)) {
                PushToView(new GiveUpView.Model { canGiveUp = false });
                return;
            }

            var moves = ClojureObjectConverter.CastEnumerable(ClojureObjectConverter.Get(data, KeyMoves));
            // Only the first offered move is used. First throws when :moves is empty.
            var move = moves.First();
            var advancer = ClojureObjectConverter.CastMap(ClojureObjectConverter.Get(data, KeyAdvancer));
            PushToView(new GiveUpView.Model {
                canGiveUp = true,
                onGiveUp = () => {
                    HyperlinkContext.OpenHyperlinks(advancer.assoc(KeyMove, move));
                }
            });
        }

        /// <summary>
        /// Marks the seat that :pos maps to as the round winner, with a 500 ms delay.
        /// </summary>
        public static void PushTurnWinner(object data) {
            var pos = ClojureObjectConverter.CastInt(ClojureObjectConverter.Get(data, KeyPos));
            var viewIdx = RoomDataAdapter.PosToViewIdx(pos);
            PushToView(new RoundWinnerView.Model {
                winnerSeat = (TSeatType)viewIdx,
                delayMs = 500
            });
        }

        public static void PushGiveUp(object data) {
            var move = ClojureObjectConverter.Get(data, KeyMove);
            var pos = ClojureObjectConverter.CastInt(ClojureObjectConverter.Get(move, KeyPos));
            var viewIdx = RoomDataAdapter.PosToViewIdx(pos);
            ClojureObjectConverter.CastBool(
                ClojureObjectConverter.Get(data, KeyIsHistory), false);

            // Builds the seat's voice from its profile in the same way as PushShowHost, so the
            // give-up can be voiced for that seat.
            var userPropInfo = App.database.UserInfos[RoomDataAdapter.ViewIdxToUser(viewIdx)]?.UserInfo;
            var voice = new PlayerVoiceInfo {
                sex = ExtUserData.GetSex(userPropInfo),
                region = ExtUserData.ToRegion(ExtUserData.SafeRegion(userPropInfo)),
            };
            PushToView(new GiveUpView.Model {
                seat = (TSeatType)viewIdx,
                isGivenUp = true,
                voice = voice
            });
        }

        /// <summary>
        /// When inactive, an all-false array sized to the room clears every error mark.
        /// </summary>
        public static void PushThrowFailed(object data) {
            if (!IsActive(data)) {
                PushToView(new OutErrorView.Model { errors = new bool[RoomDataAdapter.Users.Count()] });
                return;
            }

            var pos = ClojureObjectConverter.CastInt(ClojureObjectConverter.Get(data, KeyPos));

            var viewIdx = RoomDataAdapter.PosToViewIdx(pos);
            var playerCountInTable = RoomDataAdapter.Users.Count();
            // Only the offending seat is set to true. A view index out of range leaves every seat
            // at false.
            var errors = new bool[playerCountInTable];
            if (viewIdx >= 0 && viewIdx < playerCountInTable) {
                errors[viewIdx] = true;
            }

            PushToView(new OutErrorView.Model { errors = errors });
        }

        private static readonly Keyword KeyPhase = Clj.Keyword("phase");
        private static readonly Keyword KeyHide = Clj.Keyword("hide?");
        private static readonly Keyword KeyMute = Clj.Keyword("mute?");

        /// <summary>
        /// Holds the last phase seen so the phase voice plays once per change. ResetStageTipsPhase
        /// sets it back to NotStarted, after which the next known phase speaks again.
        /// </summary>
        private static SDH.SDHGamePhase _lastStageTipsPhase;

        public static void ResetStageTipsPhase() {
            _lastStageTipsPhase = SDH.SDHGamePhase.NotStarted;
        }

        public static void PushGameStageTips(object data) {
            var phaseKw = ClojureObjectConverter.CastKeyword(ClojureObjectConverter.Get(data, KeyPhase))?.Name;
            var hide = ClojureObjectConverter.CastBool(ClojureObjectConverter.Get(data, KeyHide), false);
            var mute = ClojureObjectConverter.CastBool(ClojureObjectConverter.Get(data, KeyMute), false);

            // Unknown or missing phase names become NotStarted, which shows no tip and plays no
            // voice.
            var phase = phaseKw switch {
                "bid" => SDH.SDHGamePhase.AskingScore,
                "trump" => SDH.SDHGamePhase.ChooseHostBegin,
                "bury" => SDH.SDHGamePhase.PickBaseCardsBegin,
                _ => SDH.SDHGamePhase.NotStarted,
            };

            // For example, the phase sequence bid, bid, trump plays the voice only on the first
            // bid and on trump.
            if (!mute && phase != SDH.SDHGamePhase.NotStarted && phase != _lastStageTipsPhase) {
                var voiceTags = phaseKw switch {
                    "bid" => "female-0801-poker-叫分",
                    "trump" => "female-0801-poker-选花色",
                    "bury" => "female-0801-poker-埋牌",
                    _ => null,
                };
                PlayVoiceByTags(voiceTags);
            }

            // This is updated even when muted or hidden, so a phase first shown muted stays silent
            // if it repeats unmuted.
            _lastStageTipsPhase = phase;

            // Hiding shows NotStarted, but the real phase is still the one recorded above.
            PushToView(new SDH.View.GameStageTipsView.Model(hide
                ? SDH.SDHGamePhase.NotStarted : phase));
        }

        /// <summary>
        /// Sends the trump count and trump pair count of the seat that :pos maps to.
        /// </summary>
        public static void PushHostCountInfo(object data) {
            var pos = ClojureObjectConverter.CastInt(ClojureObjectConverter.Get(data, Clj.Keyword("pos")));
            var mainCount = ClojureObjectConverter.CastInt(ClojureObjectConverter.Get(data, Clj.Keyword("main-count")));
            var mainPairCount = ClojureObjectConverter.CastInt(ClojureObjectConverter.Get(data, Clj.Keyword("main-pair-count")));
            var viewIdx = RoomDataAdapter.PosToViewIdx(pos);
            PushToView(new HostCountInfo(viewIdx, mainCount, mainPairCount));
        }

        private static readonly Keyword KeyPos = Clj.Keyword("pos");

        /// <summary>
        /// effectOnly is set, and the level comes from :count.
        /// </summary>
        public static void PushChongGuan(object data) {
            var pos = ClojureObjectConverter.CastInt(ClojureObjectConverter.Get(data, KeyPos));
            var viewIdx = RoomDataAdapter.PosToViewIdx(pos);
            var count = ClojureObjectConverter.CastInt(ClojureObjectConverter.Get(data, Clj.Keyword("count")));
            PushToView(new SDH.ChongGuanModel {
                seatModel = TableUtils.AppSeatModel,
                index = viewIdx,
                level = count,
                effectOnly = true
            });
        }

        /// <summary>
        /// The data is ignored, and an empty model is published.
        /// </summary>
        public static void PushBasePai(object data) {
            PushToView(new SDH.BasePaiModel());
        }

        /// <summary>
        /// The visibility of the early-end panel follows :active, which defaults to true.
        /// </summary>
        public static void PushEarlyEnd(object data) {
            var active = ClojureObjectConverter.CastBool(ClojureObjectConverter.Get(data, Clj.Keyword("active")), true);
            PushToView(new SDH.View.AdvanceBalanceModel {
                visible = active
            });
        }

        /// <summary>
        /// Null means no rank has been shown since the last reset, so the first active call never
        /// reports a change.
        /// </summary>
        private static SDH.ScoreRank? _lastScoreRank;

        /// <summary>
        /// A non-keyword style or an unknown name maps to DealerWin3.
        /// </summary>
        private static SDH.ScoreRank StyleToScoreRank(object style) {
            if (!(style is Keyword kw)) return SDH.ScoreRank.DealerWin3;
            return kw.Name switch {
                "boss-great-slam"    => SDH.ScoreRank.DealerWin3,
                "boss-small-slam"    => SDH.ScoreRank.DealerWin2,
                "boss-win"           => SDH.ScoreRank.DealerWin1,
                "challenger-win"     => SDH.ScoreRank.PlayerWin1,
                "challenger-small-slam" => SDH.ScoreRank.PlayerWin2,
                "challenger-great-slam" => SDH.ScoreRank.PlayerWin3,
                _                    => SDH.ScoreRank.DealerWin3,
            };
        }

        /// <summary>
        /// An inactive call clears the remembered rank and hides the score view.
        /// </summary>
        public static void PushGetScore(object data) {
            if (!IsActive(data)) {
                _lastScoreRank = default;
                PushToView(new SDH.View.GotScoreView.Model { visible = false });
                return;
            }

            ClojureObjectConverter.CastInt(ClojureObjectConverter.Get(data, KeyRoundScore), 0);
            var totalScore = ClojureObjectConverter.CastInt(ClojureObjectConverter.Get(data, KeyTotalScore));

            var currentRank = StyleToScoreRank(
                ClojureObjectConverter.Get(data, KeyStyle));
            // For example, DealerWin1 followed by PlayerWin1 sets isRankChanged, while the same
            // rank twice does not.
            var isRankChanged = _lastScoreRank != default && currentRank != _lastScoreRank;
            _lastScoreRank = currentRank;

            var isHistory = ClojureObjectConverter.CastBool(
                ClojureObjectConverter.Get(data, KeyIsHistory), false);

            PushToView(new SDH.View.GotScoreView.Model {
                visible = true,
                score = totalScore,
                rank = currentRank,
                isRankChanged = isRankChanged,
                isHistory = isHistory
            });
        }

        private static readonly Keyword KeyRoundScore = Clj.Keyword("round-score");
        private static readonly Keyword KeyTotalScore = Clj.Keyword("total-score");
        private static readonly Keyword KeyStyle = Clj.Keyword("style");

        private static readonly Keyword KeyDbKv = Clj.Keyword("db-kv");
        private static readonly Keyword KeyCardHistoryRounds = Clj.Keyword("card-history-rounds");
        private static readonly Keyword KeyCards = Clj.Keyword("cards");

        /// <summary>
        /// Reads the rounds fresh on every call, so a history view opened earlier still sees rounds
        /// added later. A null at any step returns null.
        /// </summary>
        private static IEnumerable<object> GetCardHistoryRounds() {
            var ctx = App.CljSystem.Context;
            if (ctx == null) return null;
            var kv = ClojureObjectConverter.Get(ctx, KeyDbKv);
            if (kv == null) return null;
            // :db-kv is invoked as a function, with the rounds keyword as its argument.
            var rounds = ClojureObjectConverter.CastFn(kv)?.invoke(KeyCardHistoryRounds);
            return rounds == null ? null : ClojureObjectConverter.CastEnumerable(rounds);
        }

        private static SDH.View.CardHistoryView.PlayerHistory[] BuildRoundHistory(object round) {
            var playerCount = TableUtils.AppSeatModel.playerCount;
            var result = new SDH.View.CardHistoryView.PlayerHistory[playerCount];
            // Every seat starts with an empty card array, so a seat that played nothing in a round
            // shows no cards.
            for (var i = 0; i < playerCount; i++)
                result[i] = new SDH.View.CardHistoryView.PlayerHistory { cards = Array.Empty<TCardNo>() };

            foreach (var h in ClojureObjectConverter.CastEnumerable(round)) {
                var pos = ClojureObjectConverter.CastInt(ClojureObjectConverter.Get(h, KeyPos));
                var seatIdx = RoomDataAdapter.PosToViewIdx(pos);
                // Entries whose position maps outside the seat count are skipped. A later entry
                // for the same seat overwrites an earlier one.
                if (seatIdx < 0 || seatIdx >= playerCount) continue;
                result[seatIdx] = new SDH.View.CardHistoryView.PlayerHistory {
                    cards = ClojureObjectConverter.CastEnumerable(
                            ClojureObjectConverter.Get(h, KeyCards))
                        .Select(c => ExtendPokerCard.ToCardNo(c))
                        .ToArray()
                };
            }
            return result;
        }

        public static void PushCardHistory(object data) {
            if (!IsActive(data)) {
                PushToView(new SDH.View.CardHistoryView.Model { isShow = false });
                return;
            }

            PushToView(new SDH.View.CardHistoryView.Model {
                isShow = true,
                GetRoundHistory = round => {
                    var rounds = GetCardHistoryRounds()?.ToArray();
                    if (rounds == null || round < 0 || round >= rounds.Length)
                        return null;
                    return BuildRoundHistory(rounds[round]);
                },
                GetLastestHistoryRound = () => {
                    var rounds = GetCardHistoryRounds();
                    return (rounds?.Count() ?? 0) - 1;
                }
            });
        }
    }
}
