/*
 * Runs the match-three game inside the app. Awake creates and initializes a MatchThreeApp, marks
 * the scene as XiaoXiaoLe, sets the camera and avatar pose, hides the room table and starts
 * background music. Start then starts the game, and Update sends it the frame time each frame.
 * Game events reach the handlers registered in RegisterEventHub: a start resets the cached score
 * and begins a repeating avatar animation, and a game over stops it, uploads the score and asks
 * for a screenshot. OnDestroy disposes the subscriptions and the app and shows the room table
 * again.
 */
using System;
using System.Threading.Tasks;
using Cheers;
using Common;
using Components;
using Components.Audio;
using Components.Avatar;
using Components.Cam;
using Components.Cam.Obsolete;
using Components.Chat;
using Components.DataCenter;
using Components.EventHubSystem;
using Components.Game.MatchThree;
using Components.Game.MatchThree.Effect;
using Components.Game.MatchThree.LevelData;
using Components.Game.MatchThree.View.UserInput;
using Components.GlobalScene;
using Components.MatchThreeHome.View;
using static Components.Prop.View.PropPanel;
using Components.ServerEvent;
using Keyword = Components.ServerEvent.Keyword;
using Components.Share;
using Components.Table.Scripts;
using Components.Topic;
using GameBase.Http;
using Home2;
using Home3D;
using Nornerio.CoreData.Games;
using Nornerio.CoreData.Hyperlink.Extends;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using Nornerio.CoreData.Pattern.Extends;
using Nornerio.CoreData.StoredItem.Basic;
using Nornerio.CoreData.StoredItem.Extends;
using Nornerio.CoreData.User;
using ZalnoRa.Runtime.Components.Game.MatchThree.OutData;
using MoreMountains.NiceVibrations;
using Zalnotia;
using SingleGames.ZalnoRa;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using ViewComponents.Async;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;
using ActionTopic = Components.Topic.ActionTopic;

namespace Game
{
    /// <summary>
    /// Scene component that owns one MatchThreeApp for its lifetime and turns the game's hub events
    /// into app-wide calls: avatar views, analytics, server events and score upload.
    /// </summary>
    public class MatchThreeAppInitView : MonoBehaviour, IEventListenerInScene
    {
        /// <summary>
        /// Created and initialized in Awake, started in Start and disposed in OnDestroy. Unity runs
        /// Awake before Start, so Init always precedes StartApp.
        /// </summary>
        private MatchThreeApp app;

        /// <summary>
        /// Republishes the piece theme before the game starts and again after a property is used.
        /// </summary>
        [SerializeField]
        private MatchThreeConfigs matchThreeConfigs;

        public void Awake()
        {
            CutScene.Hide();

            app = new MatchThreeApp(App.viewModelPubsub, null);
            app.Init();

            App.dataUpdater.UpdateNowSceneData(
                new UserScene { SceneType = SceneType.XiaoXiaoLe, GameType = GameType.XIAOXIAOLE });
            CameraManagerObsolete.RequireGlobalCamera(
                SingletonSceneMonoBehaviour<CameraManager>.FindInstance,
                CameraPresetHelper.AvatarCloseupRight);
            Home3DAvatarShowView.PushView(AvatarAnimMix.Make(AvatarGesture.Idle, null, null, "right", null, null));

            // Hidden for as long as this scene lives; OnDestroy publishes Show to restore it.
            App.viewModelPubsub.Publish(RoomTableView.Model.Hide);
            
            App.viewModelPubsub.Publish(new HomePlayerAvatarView.Model
            {
                UserInfo = App.database.UserInfo,
            });
            App.AudioManager.PlayBGM();
        }

        private void Update()
        {
            // Sends the elapsed frame time to the game through the view-model pubsub on every
            // frame.
            App.viewModelPubsub.Publish(new MatchThreeUpdate(Time.deltaTime));
        }

        /// <summary>
        /// Holds the extra UsePropertyEvent subscription on App.viewModelPubsub made in
        /// RegisterEventHub. The null-conditional dispose in OnDestroy covers the case where
        /// registration never happened.
        /// </summary>
        private IDisposable _usePropertyEvent;
        private void OnDestroy()
        {
            // Both subscriptions are disposed before the app, so neither the property handler nor
            // the avatar loop fires during teardown.
            _usePropertyEvent?.Dispose();
            _avatarAnimDisposable?.Dispose();
            App.viewModelPubsub.Publish(RoomTableView.Model.Show);
            App.viewModelPubsub.Publish(new ScreenShotView.Model { IsShow = false });
            app.Dispose();
        }

        public void Start()
        {
            matchThreeConfigs.UpdatePieceThemeConfig();
            // Passes the current Sound and BGM on/off states into the game. Toggles made in the
            // game come back through SyncAudioConfig.
            app.StartApp(new MatchThreeConfig
            {
                CloseGameCallback = () =>
                {
                    // A close while a hyperlink jump is waiting or running is ignored. Otherwise
                    // the local game is ended and the Home scene is loaded.
                    if (App.GameHyperlinkOpener.IsWaitingJump)
                        return;
                    if (App.GameHyperlinkOpener.IsJumping)
                    {
                        return;
                    }
                    AllowGameJump();
                    SceneLoader.Instance.Load(SceneType.Home, false);
                }, AudioConfigs = new[]
                {
                    new AudioGroupOnData(AudioGroupType.Sound, App.audioPlayer.IsAudioGroupOn(AudioGroupType.Sound)),
                    new AudioGroupOnData(AudioGroupType.BGM, App.audioPlayer.IsAudioGroupOn(AudioGroupType.BGM))
                }
            });
        }


        private Task OnUseProperty(UsePropertyEvent arg)
        {
            // Reloads the theme from the user's items, refreshes the player avatar panel and plays
            // the victory gesture.
            matchThreeConfigs.UpdatePieceThemeConfig();
            
            App.viewModelPubsub.Publish(new HomePlayerAvatarView.Model
            {
                UserInfo = App.database.UserInfo,
            });
            Home3DAvatarShowView.PushView(AvatarAnimMix.Make(AvatarGesture.Victory, null, null, "victory0", null, null));

            return Task.CompletedTask;
        }
        public void RegisterEventHub(IEventHubForScene hub)
        {
            // Every handler except SyncAudioConfig returns a Task; each one finishes at once
            // except OnBlockExplosionEvent, which waits for the explosion delay.
            hub.Register<GameScore>(UpdateGameScore);
            hub.Register<GameStart>(OnStartGame);
            hub.Register<GameOver>(OnGameOver);
            hub.Register<GameSettlementOver>(OnGameSettlementOver);
            
            hub.Register<AudioGroupOnData>(SyncAudioConfig);

            hub.Register<ClickReturnEvent>(OnClickReturn);
            hub.Register<ClickRestartEvent>(OnClickRestart);
            hub.Register<ClickCloseGameEvent>(OnClickCloseGame);
            hub.Register<ClickGameEvent>(OnClickGame);

            hub.Register<MatchThreeOutData>(OnMatchThreeOutData);
            hub.Register<UsePropertyEvent>(OnUseProperty);
            hub.Register<Components.Game.MatchThree.View.BlockExplosionEvent>(OnBlockExplosionEvent);
            hub.Register<GameResult>(OnGameResult);
            // OnUseProperty is also subscribed on App.viewModelPubsub, so a UsePropertyEvent from
            // either the hub or the pubsub triggers it.
            _usePropertyEvent =
                ExtSubscriber.Subscribe<UsePropertyEvent>(App.viewModelPubsub, OnUseProperty);
        }

        private Task OnGameResult(GameResult arg)
        {
            // Results that are not final leave the avatar unchanged.
            if (!arg.IsGameOver)
            {
                return Task.CompletedTask;
            }
            
            // A score level of 1 or below shows Defeat, anything higher shows Victory; only final
            // results change the avatar.
            Home3DAvatarShowView.PushView(arg.ScoreLevel <= 1
                ? Home3DAvatarShowView.ShowType.Defeat
                : Home3DAvatarShowView.ShowType.Victory);
            return Task.CompletedTask;
        }

        private async Task OnBlockExplosionEvent(Components.Game.MatchThree.View.BlockExplosionEvent arg)
        {
            // Waits DelayTime seconds before vibrating. A distance of 2 or less gives LightImpact;
            // anything larger, for example 3 or 7, gives MediumImpact.
            await new WaitForSeconds(arg.DelayTime);
            if (arg.DistanceFromOriginalPoint <= 2)
            {
                MMVibrationManager.Haptic(HapticTypes.LightImpact);
            }
            else if (arg.DistanceFromOriginalPoint <= 4)
            {
                MMVibrationManager.Haptic(HapticTypes.MediumImpact);
            }
            else
            {
                MMVibrationManager.Haptic(HapticTypes.MediumImpact);
            }
        }

        /// <summary>
        /// 消消乐结算结果
        /// </summary>
        /// <param name="arg"></param>
        /// <returns></returns>
        private Task OnMatchThreeOutData(MatchThreeOutData arg)
        {
            // Builds one EDN event of type MatchThreeEvent that carries six integer fields from
            // the result. ForceRun sends it, and the method returns a completed task without using
            // the response.
            var client = ClientSendEventComm.SendEvent(
                new Tuple<Edn, Edn>(Keyword.Type, Keyword.Action.MatchThreeEvent),
                new Tuple<Edn, Edn>(EdnHelper.ParseKw("last-score"), Edn.NewEInteger(arg.LastScore)),
                new Tuple<Edn, Edn>(EdnHelper.ParseKw("now-score"), Edn.NewEInteger(arg.NowScore)),
                new Tuple<Edn, Edn>(EdnHelper.ParseKw("match-count"), Edn.NewEInteger(arg.MatchCount)),
                new Tuple<Edn, Edn>(EdnHelper.ParseKw("match-hits"), Edn.NewEInteger(arg.MatchHits)),
                new Tuple<Edn, Edn>(EdnHelper.ParseKw("remain-time-count"), Edn.NewEInteger(arg.RemainTimeCount)),
                new Tuple<Edn, Edn>(EdnHelper.ParseKw("total-time-count"), Edn.NewEInteger(arg.TotalTimeCount)));

            ObservableHttp.ForceRun(client);
            return Task.CompletedTask;
        }

        private Task OnClickGame(ClickGameEvent arg)
        {
            // Reports the start-game button press to analytics; the click-report handlers below
            // work the same way.
            GA.Report(GADesigns.Match3StartGameBtn);
            return Task.CompletedTask;
        }

        private Task OnClickCloseGame(ClickCloseGameEvent arg)
        {
            GA.Report(GADesigns.Match3CloseGameBtn);
            return Task.CompletedTask;
        }

        private Task OnClickRestart(ClickRestartEvent arg)
        {
            GA.Report(GADesigns.Match3RestartBtn);
            return Task.CompletedTask;
        }

        private Task OnClickReturn(ClickReturnEvent arg)
        {
            GA.Report(GADesigns.Match3ReturnBtnToStartPage);
            // Going back to the start page also ends the local game, as settlement does.
            AllowGameJump();
            return Task.CompletedTask;
        }

        private Task OnGameSettlementOver(GameSettlementOver arg)
        {
            AllowGameJump();
            return Task.CompletedTask;
        }

        private void SyncAudioConfig(AudioGroupOnData data)
        {
            // Writes an audio toggle made inside the game back to the app's audio player.
            App.audioPlayer.SetAudioGroupOn(data.AudioGroupType, data.IsOn);
        }

        private Task UpdateGameScore(GameScore gameScore)
        {
            // Keeps only the latest score; UploadGameScore reads Scores from it at game over.
            _gameScore = gameScore;
            return Task.CompletedTask;
        }

        private GameScore _gameScore;
        private IDisposable _avatarAnimDisposable;

        private Task OnStartGame(GameStart arg)
        {
            // Resets the score and disposes any earlier animation loop, so a restart does not
            // leave two loops running.
            _gameScore = new GameScore();
            App.Topics.Publish(new StartLocalGameTopic());
            _avatarAnimDisposable?.Dispose();
            var mixes = new[]
            {
                AvatarAnimMix.Make(AvatarGesture.Idle, null, null, "yawn", null, null),
                AvatarAnimMix.Make(AvatarGesture.Idle, null, null, "right", null, null),
                AvatarAnimMix.Make(AvatarGesture.Move, null, null, null, null, null)
            };
            // Every 5 seconds picks one of the three mixes at random. Random.Range with int bounds
            // excludes the upper bound, so the index is 0, 1 or 2.
            _avatarAnimDisposable = Observable.Interval(TimeSpan.FromSeconds(5))
                .Subscribe(_ =>
                {
                    Home3DAvatarShowView.PushView(
                        mixes[Random.Range(0, mixes.Length)]);
                });
            
            App.Topics.Publish(
                ExtendGlobalDataCenter.BuildActionClickTopic(App.database, ActionTopic.ClickId.ClickStartXXLGame));
            return Task.CompletedTask;
        }

        
        private Task OnGameOver(GameOver gameOver)
        {
            // Stops the random avatar loop before uploading the score. The screenshot request
            // covers the whole screen, taken with the current main camera.
            _avatarAnimDisposable?.Dispose();
            UploadGameScore();
            if(!FeatureConfig.IsPC)//PC没设置权限
            {
                App.viewModelPubsub.Publish(new ScreenShotView.Model
                {
                    IsShow = true,
                    Rect = new Rect(0, 0, Screen.width, Screen.height),
                    TargetCamera = SingletonSceneMonoBehaviour<CameraManager>.CurrentInstance.CurrentMainCamera
                });
            }

            // Asks the server for the usable props again after the game ends.
            ObservableHttp.ForceRun(App.dataUpdater.SyncUseableProps());
            return Task.CompletedTask;
        }

        /// <summary>
        /// Returns the stored highest XiaoXiaoLe record for the current user, or a blank one with
        /// only gameType set when none is stored.
        /// </summary>
        private GameStoredItem GetHighestScore()
        {
            GameStoredItem gameScore =
                App.database.GetHighestGameScore(App.database.CurrentUsername, ServerGameType.XiaoXiaoLe);
            if (gameScore == null)
            {
                gameScore = new GameStoredItem();
                gameScore.gameType = ServerGameType.XiaoXiaoLe;
            }

            return gameScore;
        }

        private void UploadGameScore()
        {
            var gameScore =
                GetHighestScore();
            // Sets the record's score to this run's Scores and sends it to the data updater.
            gameScore.score = _gameScore.Scores;
            App.dataUpdater.UpdateGameScore(App.database.CurrentUsername, gameScore);
        }

        private void AllowGameJump()
        {
            // Pairs with the StartLocalGameTopic published in OnStartGame.
            App.Topics.Publish(new EndLocalGameTopic());
        }

        /// <summary>
        /// Debug button that runs the lookup and discards the result.
        /// </summary>
        [ClickMe]
        void TestGetHighestScore()
        {
            GetHighestScore();
        }
    }
}
