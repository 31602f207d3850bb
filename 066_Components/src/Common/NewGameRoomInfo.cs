/*
 * Keeps the game-room view in step with one game session by listening to game-flow events from the
 * Clojure system and publishing view models in response. Construction registers the listeners and
 * then calls Init, which shows the idle room for the field being shown or queued. A join switches
 * the room into playing state and starts an async sync that fills the seats after the intro.
 * Finish, expiry, no-start and replay-stop events reset the room, using the player count saved at
 * join. Dispose returns the status to idle and disposes every listener handle and the running
 * sync.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using AppIntegrated;
using Common.GameModel;
using Components;
using Components.Avatar;
using Components.Cinematics;
using Components.DataCenter;
using Components.GameEntrance;
using Components.GamePropsStore.Scripts.Ctrler;
using Components.GlobalScene;
using Components.Topic;
using Components.RoomStoredItems;
using Components.Table.Scripts;
using static Components.Table.Scripts.GameSetView;
using Components.UI;
using Components.UI.Help;
using Components.Audio;
using static Components.UI.MyInfoView;
using Components.UI.PlayerInfo;
using Components.User;
using GameBase;
using static AppIntegrated.UIBridge.GameUI;
using Nornerio.ClojureTool;
using Nornerio.CoreData.Games;
using Home2;
using PokerGames.SDH.Room.View;
using PokerGames.SDH.Room.View.SwitchByGameType;
using UniRx;
using UnityEngine;
using ViewComponents.Async;
using ActionTopic = Components.Topic.ActionTopic;

namespace Common
{
    /// <summary>
    /// One instance lives for one stay in the room; Dispose must be called to release the event
    /// listeners it registers.
    /// </summary>
    public class NewGameRoomInfo: IDisposable
    {
        /// <summary>
        /// Supplied by the caller; PushQueue forwards to it, while most pushes here go straight to
        /// the pubsub through PushView.
        /// </summary>
        readonly Func<object, Task> _pushToViewQueue;
        readonly CompositeDisposable _dispose;
        /// <summary>
        /// Field id of the last joined game, compared with Clj.Equiv so the intro plays only when
        /// the field changes; it starts null, so the first join shows the intro unless that field
        /// id is itself null.
        /// </summary>
        private object _lastFieldId;
        /// <summary>
        /// Player count saved at the last join; OnGameShowFinish uses it to decide how many seats
        /// to mark as quitted.
        /// </summary>
        private int _lastPlayerCount;
        /// <summary>
        /// Looked up on every access; the cast yields null if the registered controller is of
        /// another type.
        /// </summary>
        private static GlobalSceneController GlobalScene =>
            App.controllerHub.GetSceneController(SceneType.GlobalDefault) as GlobalSceneController;

        /// <summary>
        /// Returns the publish task; most callers ignore it, but SyncPlayersAndHostRoom awaits it
        /// so seats are pushed in order.
        /// </summary>
        private static Task PushView(object viewModel)
        {
            return App.viewModelPubsub.Publish(viewModel);
        }

        Task PushQueue(object viewModel)
        {
            return _pushToViewQueue(viewModel);
        }

        /// <param name="pushToViewQueue">Function to push model to a queue to sync between this object and others (ex. GameEntranceCtrler)</param>
        public NewGameRoomInfo(Func<object, Task> pushToViewQueue)
        {
            _pushToViewQueue = pushToViewQueue;

            var cs = App.CljSystem;
            // Every listener handle goes into one composite so Dispose releases them together;
            // joined-but-no-start, expired and show-finish all lead to the same reset in
            // OnGameShowFinish.
            _dispose = new CompositeDisposable(new IDisposable[]
            {
                cs.ListenEvent(":event-id/game-updated".AsKeyword(),
                    (ctx, e) => OnCSDataUpdated(ctx, e)),
                cs.ListenEvent(":game-flow/game-joined-and-scene-ready".AsKeyword(),
                    (context, e) => OnGameJoined(context, e)),
                cs.ListenEvent(":game-flow/game-joined-but-no-start".AsKeyword(),
                    (context, e) => OnGameShowFinish(context, e)),
                cs.ListenEvent(":game-flow/game-expired".AsKeyword(),
                    (context, e) => OnGameShowFinish(context, e)),
                cs.ListenEvent(":game-flow/game-ready".AsKeyword(), OnGameReady),
                cs.ListenEvent(":game-flow/game-show-finish".AsKeyword(),
                    (context, e) => OnGameShowFinish(context, e)),
                cs.ListenEvent(":event-id/refresh-game-view".AsKeyword(), OnRefreshGameView),
                cs.ListenEvent(":event-id/perform-stop".AsKeyword(),
                    (context, e) => OnPerformStop(context, e))
            });
            // Runs after the listeners are registered, so events raised while Init pushes views
            // are already handled.
            Init();
        }
        /// <summary>
        /// Applies the current user's balance from money-change events to the local user data.
        /// </summary>
        private void OnCSDataUpdated(object ctx, object e)
        {
            var updateType = e.Get(":update-type".AsKeyword()).CastKeyword()?.Name;
            // A single change is wrapped in an array and a batch is expanded, so one loop handles
            // both; any other update type gives an empty array and nothing changes.
            var moneyChanges = updateType switch
            {
                "game-money-change" => new[] { e.Get(":delta".AsKeyword()) },
                "game-money-changes" => e.Get(":delta".AsKeyword()).CastEnumerable().ToArray(),
                _ => Array.Empty<object>()
            };
            var selfName = App.database.CurrentUsername;
            // Changes are applied in ascending timestamp order, so the balance left at the end
            // comes from the latest change.
            foreach (var (moneyChange, timestamp) in moneyChanges.Select(moneyChange =>
                         {
                             var timestamp = moneyChange.Get(":timestamp".AsKeyword()).CastLong();
                             return (moneyChange, timestamp);
                         }).OrderBy(t => t.timestamp))
            {
                var effectScoreType = moneyChange.Get(":score-type".AsKeyword()).CastKeyword()?.Name;
                var changeData = moneyChange.Get(":users-change".AsKeyword()).CastEnumerable().FirstOrDefault(uc =>
                    uc.Get(":username".AsKeyword()).CastString() == selfName);
                // Entries that do not list the current username are skipped.
                if (changeData == null) continue;
                var beforeBalance = changeData.Get(":before-balance".AsKeyword()).CastLong();
                var realDelta = changeData.Get(":real-delta".AsKeyword()).CastLong();
                var afterBalance = changeData.Get(":after-balance".AsKeyword()).CastLong();
                // The balance is written when no user-info version exists or the change is not
                // older than it; with version 1000, a change stamped 990 is skipped and one
                // stamped 1005 is applied.
                if (App.database.UserData is var userData && !(userData.UserInfoVersion is { } userInfoVersion && timestamp < userInfoVersion))
                {
                    userData.SetWuxingLocally(afterBalance);
                }
            }
        }

        public void Dispose()
        {
            // Status goes back to idle first; SyncPlayersAndHostRoom checks it after its waits and
            // stops filling seats once it is idle.
            App.database.CurrentGameStatus = GameStatus.Idle;
            App.Topics.Publish(new ExitGameServerTopic(false));

            // Clears the game set view before the listeners are released.
            PushView(new GameSetView.Model { ClearShow = true });

            _dispose.Dispose();

            // Opens closer hyperlinks for the game-finish and game-replay performances so neither
            // stays open after the room is left.
            HyperlinkContext.OpenHyperlinks(Clj.Read(@"[
{:hyperlink/type :hyperlink.type/perform-closer
 :perform-id     :perform-id/game-finish}
{:hyperlink/type :hyperlink.type/perform-closer
 :perform-id     :perform-id/game-replay}]"));
        }

        void Init()
        {
            // The return button is shown before any field lookup, so it appears even when Init
            // returns early.
            PushView(new ReturnModel(ReturnHome, true));
            App.AudioManager.PlayBGM();

            var rootContext = App.CljSystem.Context;
            var showingGameField =
                rootContext.Get(":design/showing-game-field".AsKeyword());
            // With no field being shown, the one ongoing queue entry is used; zero or several
            // entries end Init here, leaving only the return button and music set up.
            var gameField = showingGameField;
            if (gameField == null)
            {
                var ongoing = rootContext.Get(":design/queue-on-going".AsKeyword()).CastEnumerable().ToArray();
                if (ongoing.Length == 1)
                {
                    var gameId = ongoing[0];
                    gameField = rootContext.Get(":design/game-field-map".AsKeyword()).Get(gameId);
                }
                else
                {
                    return;
                }
            }
            var gameType = gameField.GetFieldGameType();
            var gameName = gameField.GetFieldName();
            var serverGameType = gameType.ToServerGameType();
            var gameTypee = serverGameType.ToGameType();
            var sign = serverGameType.ToGameSign();
            // Join data is set from the resolved field before the scene data is updated, matching
            // the order used in OnGameJoined.
            AppController.Instance.SetJoinGameData(sign, TGameServerBase.Convert(gameField), RoomType.NORMAL);

            App.dataUpdater.UpdateNowSceneData(new UserScene
            {
                SceneType = SceneType.RoomScene,
                GameType = gameTypee,
                ServerGameName = gameName
            });

            PushView(TableUtils.AppSeatModel);
            PushView(new GameIntroModel(GameIntroModel.State.Ready, false));
            PushView(RoomTrashTalk.BuildViewModel(false, Array.Empty<string>));
            var firstPersonModel = GetFirstPersonModel(false);
            PushView(firstPersonModel);
            PushView(new MyInfoView.Model
            {
                playerModel = firstPersonModel
            });
            App.GlobalSceneCtrler.userCtrler.InitExchangeCoinsView();
            App.GlobalSceneCtrler.userCtrler.InitRechargeViewInGame();
            PushView(HomePlayerEnterRoomView.Model.EnteredRoom);

            // Passes PushView as the sink for the player's own room view.
            HostRoomViewController.SetMyRoomView(o => PushView(o));

            PushView(new RandomAnimPlayerModel
            {
                Category = RdAnimCategory.IdleInGame,
                ApplySeats = RandomAnimPlayerModel.Self
            });
            // Automatic queueing resumes only when the field came from the queue fallback and that
            // field has auto-queue set.
            if (showingGameField == null && gameField.GetFieldIsAutoQueue())
            {
                GameEntranceCtrler.ContinueQueue("Auto");
            }
        }

        /// <summary>
        /// Moves the room into playing state for the game now shown; a null showing game id is
        /// handled as a finish.
        /// </summary>
        private object OnGameJoined(object context, object e)
        {
            var gameId = context.Get(":design/showing-game-id".AsKeyword());
            if (gameId == null)
            {
                return OnGameShowFinish(context, e);
            }

            var showingGameField = context
                .Get(":design/showing-game-field".AsKeyword());
            var fieldId = showingGameField.GetFieldId();
            var gameType = showingGameField.GetFieldGameType();
            var gameName = showingGameField.GetFieldName();
            var betCount = showingGameField.GetFieldBetCount();
            var serverGameType = gameType.ToServerGameType();
            
            var gameTypee = serverGameType.ToGameType();
            var sign = serverGameType.ToGameSign();

            // Player list snapshot taken once and shared by the trash-talk model, the saved player
            // count and the seat sync, so all three see the same players.
            var players = RoomDataAdapter.Users.ToArray();
            AppController.Instance.SetJoinGameData(sign, TGameServerBase.Convert(showingGameField), RoomType.NORMAL);

            App.dataUpdater.UpdateNowSceneData(new UserScene
            {
                SceneType = SceneType.RoomScene,
                GameType = gameTypee,
                ServerGameName = gameName
            });

            // Set before pushing views; OnGameShowFinish and Dispose set it back to idle, which
            // the sync checks.
            App.database.CurrentGameStatus = GameStatus.PlayingGame;
            App.Topics.Publish(new StartServerGameTopic());
            PushView(new GameSetView.Model { GameType = gameTypee });

            var showingGameName = showingGameField?.Get(":field/name-on-table".AsKeyword())?.CastString();

            // The field's table name is preferred; without it the label is the game name and bet
            // count, e.g. "Field 100".
            PushView(new RoomInfoViewModel(showingGameName ?? $"{gameName} {betCount}", RoomInfoPosition.TABLE));
            PushView(GameHelpToolBarView.ModelFromField(showingGameField));

            PushView(new SwitchByGameTypeModel { GameType = gameTypee });

            PushView(TableUtils.AppSeatModel);

            // The intro is shown in full only when this field differs from the previous join's
            // field.
            var shouldShowIntroOnce = !Clj.Equiv(fieldId, _lastFieldId);
            _lastFieldId = fieldId;
            // Its task is awaited by the seat sync, so other seats are filled only after the intro
            // finishes.
            var gameIntroTask = PushView(GameIntroModel.Play(shouldShowIntroOnce));

            PushView(HomePlayerEnterRoomView.Model.EnteredRoom);

            var first = GetFirstPersonModel(false);
            // The player's own seat is re-pushed without the join effect.
            first.hideJoinedEffect = true;

            PushView(first);
            PushView(new AvatarCloseupModel{canSeeCloseup = true});
            GlobalScene.userCtrler.InitRechargeViewInGame();
            PushView(new MyInfoView.Model { reset = true });
            PushView(new RandomAnimPlayerModel { Reset = true });
            App.audioPlayer.SetAudioSourceVolume(AudioSourceType.Sound, 0.7f);
            App.AudioManager.PlayBGM();
            PushView(RoomTrashTalk.BuildViewModel(true, () => players));
            PushView(new ReturnModel(ReturnHome, false));
            
            _lastPlayerCount = players.Length;
            // Runs without being awaited; errors inside the user-info sync are logged there, and
            // the later steps run after this method has returned.
            var task = SyncPlayersAndHostRoom(players, gameIntroTask, gameTypee, gameId.ToString()!, shouldShowIntroOnce);
            // The running sync is added to the composite disposable so that disposing this object
            // also disposes the task once it has completed.
            _dispose.Add(Disposable.Create(() => { if (task.IsCompleted) task.Dispose(); }));
            
            GameEntranceCtrler.HideFieldViews();
            // Returns null; the event result carries nothing here.
            return null;
        }

        /// <summary>
        /// Non-null while a replay is running; this selects the replay branches for balances,
        /// syncing and host views.
        /// </summary>
        private static object RunningReplay =>
            App.CljSystem.Context.Get(":design/running-replay".AsKeyword());

        /// <summary>
        /// Reads a user's balance from the game-view money map reached through the :db-kv function;
        /// a missing context, function or entry gives null, so callers fall back to the replay
        /// record.
        /// </summary>
        private static long? GameViewWuxing(string username)
        {
            return App.CljSystem
                .Context?.Get(":db-kv".AsKeyword())
                .CastFn()?.invoke(":game-view".AsKeyword())?.Get(":money".AsKeyword())?.Get(username)
                ?.CastLong();
        }

        /// <summary>
        /// Builds the local seat model: live games use the current user's data, replays use the
        /// replay's user with a balance taken from the game view or the replay record.
        /// </summary>
        private static PlayerModel GetFirstPersonModel(bool endBalance)
        {
            var replay = RunningReplay;
            if (replay == null)
            {
                return new PlayerModel(App.database.UserData)
                {
                    status = PlayerModel.Status.Joined
                };
            }

            var userName = replay.Get(":user".AsKeyword()).CastString();
            // A user without cached info gets a placeholder with a zero balance so the seat can
            // still be drawn.
            var userData = App.database.UserInfos[userName] ??
                           new UserData(userName).SetWuxingLocally(0);
            var forceWuxing = GameViewWuxing(userName) ?? ReplayWuxing(replay, userName, endBalance);
            return new PlayerModel(userData)
            {
                forceWuxing = forceWuxing,
                status = PlayerModel.Status.Joined
            };
        }

        /// <summary>
        /// Looks up the user's entry in the replay record by username and returns its end balance
        /// when asked for and present, otherwise its start balance; null if the user or value is
        /// absent.
        /// </summary>
        private static long? ReplayWuxing(object replay, string username, bool endBalance)
        {
            var selfUser = replay.Get(":record".AsKeyword())?.Get(":users".AsKeyword())?.CastEnumerable()
                .FirstOrDefault(b => username == (b.Get(":username".AsKeyword()) as string));
            // An end balance that is missing falls through to the start balance instead of
            // returning null.
            if (endBalance && selfUser?.Get(":end-balance".AsKeyword()) is var endBalanceVal and not null)
            {
                return endBalanceVal.CastLong();
            }

            return selfUser?.Get(":start-balance".AsKeyword())?.CastLong();
        }

        /**
         * set up host room infocard and enlist the information of the room users
         */
        private static async Task SyncPlayersAndHostRoom(string[] players,
            Task gameIntroTask, GameType gameType, string gameId, bool hideHonor)
        {
            var replay = RunningReplay;
            var isReplay = replay != null;

            var startTime = DateTime.Now;
            try
            {
                var curUser = App.database.CurrentUsername;
                // During a replay the current user is not synced, since the replay's own data
                // supplies that seat.
                var syncPlayers = isReplay ? players.Where(p => p != curUser).ToArray() : players;
                await App.dataUpdater.SyncUsersStoredInfoAsync(syncPlayers);
            }
            catch (Exception e)
            {
                // A failed sync is only logged; seats are then built from whatever user info is
                // cached.
                DebugWrapper.LogError(e);
            }

            // Measures only the user-info sync, before the intro wait, and is handed to the host
            // view setup.
            TimeSpan waitTime = DateTime.Now - startTime;
            await gameIntroTask;
            // The game may have ended or the room been left during the waits; an idle status stops
            // the seat filling.
            if (App.database.CurrentGameStatus == GameStatus.Idle)
            {
                return;
            }
            var playerArr = players;
            var playerData = playerArr.Select(u => App.database.UserInfos[u] ??
                                                   new UserData(u)
                                                       .SetWuxingLocally(0))
                .ToArray();
            for (int pos = 0; pos < playerData.Length; pos++)
            {
                var user = playerData[pos];
                var viewPos = RoomDataAdapter.PosToViewIdx(pos);
                var nick = user.UserInfo.nickName;
                // Shows the username beside the nickname when another seat shares that nickname;
                // two players both called "Ann" both get Mode.All.
                var needToAlsoShowUsername = nick != null &&
                                             playerData.Where((u, j) =>
                                                                 pos != j && u?.UserInfo?.nickName == nick)
                                                             .Any()
                    ? UserAndAliasNameView.Mode.All
                    : UserAndAliasNameView.Mode.Default;
                var playerModel = new PlayerModel(viewPos, user, PlayerModel.Status.Joined,
                    needToAlsoShowUsername)
                {
                    forceWuxing = GameViewWuxing(user.Username) ?? ReplayWuxing(replay, user.Username, false),
                    gameType = gameType
                };
                // Awaited so seat models arrive one after another in seat order.
                await PushView(playerModel);
            }

            // Halos and the host room view are set up only for live games, not replays.
            if (!isReplay)
            {
                var propInfos = playerData.Select<UserData, Nornerio.CoreData.User.UserPropInfo>(u => u.UserInfo).ToArray();
                HaloController.RefreshHalosAfterGameStart(propInfos, PushView);
                // Maps each username to a seat type through its view index.
                HostRoomViewController.SetHostView(propInfos, m => PushView(m),
                    name => (TSeatType)(RoomDataAdapter.UserToViewIdx(name)), waitTime, gameId,
                    false, hideHonor);
            }

            // One preload per distinct sex and region pair, so players sharing a voice load it
            // once.
            var playerVoices = playerData.Select(u =>
                                             {
                                                 var v = (new TGameRoomCharacter
                                                     {
                                                         m_Name = u.Username
                                                     }.VoiceInfo);
                                                 return (v.sex.ToSexTag(), v.region.regionID);
                                             })
                                         .Distinct();
            foreach (var (sex, region) in playerVoices)
            {
                // Each preload is delayed by 0.1 seconds, spreading the loads over frames.
                await new WaitForSeconds(0.1f);
                VoiceResourceManager.PreloadVoiceResource(sex, region);
            }
        }

        private void OnGameReady(object context, object e)
        {

        }

        /// <summary>
        /// Resets the room to the idle state after a game ends, expires or never starts.
        /// </summary>
        private object OnGameShowFinish(object context, object e)
        {
            App.database.CurrentGameStatus = GameStatus.Idle;
            App.Topics.Publish(new EndServerGameTopic());
            PushView(new GameIntroModel(GameIntroModel.State.Ready, false));

            // Uses the end balance so a finished replay shows the closing amount.
            var firstPerson = GetFirstPersonModel(true);
            PushView(new MyInfoView.Model
            {
                playerModel = firstPerson
            });

            // Marks view positions 1 to count minus one as quitted and leaves position 0; after a
            // four-player game, positions 1, 2 and 3 are cleared.
            for (var i = 1; i < _lastPlayerCount; i++)
            {
                PushView(new PlayerModel(i, UserData.UnknownUser,
                    PlayerModel.Status.Quitted,
                    UserAndAliasNameView.Mode.Default));
            }

            // Errors while stopping the avatar animation are logged and swallowed so the rest of
            // the reset still runs.
            try
            {
                var playGameAvatar = RoomPlayerAvatar.GetInstance(false);
                if (playGameAvatar)
                {
                    var avatar = playGameAvatar.Avatars[0];
                    if (avatar && avatar.isValid)
                    {
                        avatar.anim.StopPlayingSequence();
                    }
                }
            }
            catch (Exception ex)
            {
                Debug.LogException(ex);
            }

            PushView(new RandomAnimPlayerModel
            {
                Category = RdAnimCategory.IdleInGame,
                ApplySeats = RandomAnimPlayerModel.Self
            });

            // Restores the player's own room view, as Init does.
            HostRoomViewController.SetMyRoomView(o => PushView(o));
            PushView(new ReturnModel(ReturnHome, true));
            // The passed action handles the quick-next-game choice: it publishes the click action,
            // resumes the queue and pushes the balance summary.
            return MakeEffectAfterGameFinishPerform(context, ReturnHome, () =>
            {
                App.Topics.Publish(App.database.BuildActionClickTopic(ActionTopic.ClickId.ClickQuickNextGame));
                GameEntranceCtrler.ContinueQueue("QuickNextGame");
                PushBalanceSimpleModel(context);
            }, null);
        }

        /// <summary>
        /// Only the replay performance stopping triggers the finish reset; other performances are
        /// ignored.
        /// </summary>
        private object OnPerformStop(object context, object e)
        {
            if (":perform-id/game-replay".AsKeyword().Equals(e.Get(":perform-id".AsKeyword())))
                OnGameShowFinish(context, e);
            return null;
        }

        /// <summary>
        /// Return action given to ReturnModel and the finish effect; it loads the server scene.
        /// </summary>
        private static void ReturnHome()
        {
            AppController.Instance.LoadServerScene();
        }

        /// <summary>
        /// Rebuilds every seat model from the current room users, with the same nickname and
        /// balance rules as the join sync but without awaiting pushes or setting up halos and host
        /// views.
        /// </summary>
        void OnRefreshGameView(object ctx, object eve)
        {
            var users = RoomDataAdapter.Users.Select(u =>
                    App.database.UserInfos[u] ??
                    new UserData(u)
                        .SetWuxingLocally(0))
                .ToArray();
            var replay = RunningReplay;
            // Game type comes from the field in the event context, not from the last join.
            var gameTypee = ctx.Get(":design/showing-game-field".AsKeyword())
                .GetFieldGameType()
                .ToServerGameType()
                .ToGameType();
            for (int pos = 0; pos < users.Length; pos++)
            {
                var user = users[pos];
                var viewPos = RoomDataAdapter.PosToViewIdx(pos);
                var nick = user.UserInfo.nickName;
                var needToAlsoShowUsername = nick != null && users.Where((u, j) => pos != j && u?.UserInfo?.nickName == nick).Any()
                    ? UserAndAliasNameView.Mode.All
                    : UserAndAliasNameView.Mode.Default;
                var playerModel = new PlayerModel(viewPos, user, PlayerModel.Status.Joined, needToAlsoShowUsername)
                {
                    forceWuxing = GameViewWuxing(user.Username) ?? ReplayWuxing(replay, user.Username, false),
                    gameType = gameTypee
                };
                PushView(playerModel);
            }
        }
    }
}
