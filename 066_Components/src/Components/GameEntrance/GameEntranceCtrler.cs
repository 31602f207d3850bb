/*
 * Drives the quick-start game entrance list and the 3D start/queue button from state held in a
 * Clojure logic context. Subscribe polls that context on every LateUpdate. It reduces the context
 * to a queue-button status tuple and to an (entrance model, should-show) pair, and
 * DistinctUntilChanged passes only changes on to RefreshQueueEntity and
 * RefreshGameEntranceListView, which build view models and push them to the view. User-info
 * updates for the current user and finished scene loads force a list refresh whether or not
 * anything changed. BuildContext supplies the effect handler that turns start-queue and stop-queue
 * actions into room queue requests, plus the game-name function that GameNameOfInGame reads back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using clojure.lang;
using Common;
using Components.Cam;
using Components.DataCenter;
using Components.Extend;
using Components.Topic;
using static Components.View.StartOrQueueView;
using Nornerio.Bamboo.PubSub;
using Nornerio.ClojureTool;
using Nornerio.CoreData.Games;
using UniRx;
using UnityEngine;
using ActionTopic = Components.Topic.ActionTopic;

namespace Components.GameEntrance
{
    /// <summary>
    /// 显示入口列表（快速开始）
    /// 控制逻辑
    /// </summary>
    public partial class GameEntranceCtrler
    {
        private const string TAG = "GameEntranceCtrler";
        private GameEntranceListViewModel _model;

        #region 从逻辑层获取状态

        /// <summary>
        /// Each property below re-reads the context on every access, so nothing in this region is
        /// cached between LateUpdate ticks.
        /// </summary>
        private static object Ctx => App.CljSystem.Context;
        /// <summary>
        /// Keywords in the design namespace used as lookup keys into the context map; the same
        /// Keyword instances are reused for every poll.
        /// </summary>
        private static readonly Keyword KeyServer = Clj.Keyword("design", "safe-game-server");
        private static readonly Keyword KeyField = Clj.Keyword("design", "game-field-map");
        private static readonly Keyword KeyModel = Clj.Keyword("design", "entrance-model");
        private static readonly Keyword KeyQReady = Clj.Keyword("design", "queue-ready-to-fire");
        private static readonly Keyword KeyQOnGoing = Clj.Keyword("design", "queue-on-going");
        private static readonly Keyword KeyInQueue = Clj.Keyword("design", "in-global-queue?");
        private static readonly Keyword KeyInGame = Clj.Keyword("design", "in-game-type");
        private static readonly Keyword KeyInField = Clj.Keyword("design", "in-game-field");
        /// <summary>
        /// This key holds a function rather than a value: GameNameOfInGame invokes it, and
        /// BuildContext registers the function under this same key.
        /// </summary>
        private static readonly Keyword KeyName = Clj.Keyword("design", "f-game-name-in-circle");

        /// <summary>
        /// 在全局队列中
        /// </summary>
        public static bool IsInGlobalQueue => ClojureObjectConverter.CastBool(Ctx.Get(KeyInQueue));

        /// <summary>
        /// 正在游戏中
        /// </summary>
        public static bool IsInGame => Ctx.Get(KeyInGame) != null;

        /// <summary>
        /// 正在游戏中的场次
        /// </summary>
        public static string InField => ClojureObjectConverter.CastString(Ctx.Get(KeyInField));

        /// <summary>
        /// 当前打开的方城信息
        /// </summary>
        public static object GameServers => Ctx.Get(KeyServer);

        /// <summary>
        /// 获取Design区的数据
        /// </summary>
        private static object EntranceModel => Ctx.Get(KeyModel);

        private static object Ready => Ctx.Get(KeyQReady);

        /// <summary>
        /// The ongoing-queue collection; IsGlobalQueueMode counts it and HideForUI looks only at
        /// its first entry.
        /// </summary>
        public static object OnGoing => Ctx.Get(KeyQOnGoing);

        /// <summary>
        /// 是否是全局队列模式，返回队列数>1（上层因为UI都走这个方法支持任意数作为开启条件）
        /// </summary>
        public bool IsGlobalQueueMode => ClojureObjectConverter.CastEnumerable(OnGoing).Count() > 1;

        /// <summary>
        /// Calls the function stored under KeyName with the in-game-type value. With the function
        /// from BuildContext, that keyword becomes a server game type and then its friendly name.
        /// </summary>
        private static string GameNameOfInGame =>
            ClojureObjectConverter.CastString(
                ClojureObjectConverter.CastFn(Ctx.Get(KeyName)).invoke(Ctx.Get(KeyInGame)));


        /// <summary>
        /// Builds a Clojure map with two entries: effect-fns, mapping the game-server-action effect
        /// to a handler, and KeyName, mapping to the game-name function.
        /// </summary>
        public static object BuildContext()
        {
            return Clj.Map(
                Clj.Keyword("effect-fns"),
                Clj.Map(
                    Clj.Keyword("effect", "game-server-action"),
                    Clj.Fn(new FFunc<object, object, object>((_, gsa) =>
                    {
                        // Switches on the name of the :action keyword. If CastKeyword yields null,
                        // the ?. gives null, no case matches, and the effect does nothing.
                        switch (ClojureObjectConverter.CastKeyword(gsa.Get(Clj.Keyword("action")))?.Name)
                        {
                            case "start-queue":
                                // Like the stop branch, this uses a null-conditional call, so the
                                // action is ignored when no RoomScene controller of type
                                // RoomControllerAdapterBase exists.
                                RoomAdapter?.ReqQueueToCurrentServer(true);
                                break;
                            case "stop-queue":
                                RoomAdapter?.ReqQueueToCurrentServer(false);
                                break;
                        }

                        // The handler returns null whatever the action was.
                        return null;
                    }))),
                // The name of the game the user was matched into, shown on the queue's entity in global queue mode.
                KeyName, Clj.Fn(new FFunc<object, object>(gameType => ClojureObjectConverter.CastKeyword(gameType).ToServerGameType().ToFriendlyName())));
        }

        #endregion

        /// <summary>
        /// 显示入口场景 （Home、RoomScene）
        /// 房间是否开始
        /// </summary>
        private static bool IsServerGameStarted => RoomDataAdapter.IsGameStarted;

        /// <summary>
        /// 游戏服排队
        /// </summary>
        private static bool IsInServerQueue => App.database.IsQueuing;

        private static string CurrentUsername => App.database.CurrentUsername;

        /// <summary>
        /// 返回最新加载的场景名（区别于下个）
        /// </summary>

        private static SceneType NowSceneName => App.SceneLoader.NowSceneName;

        /// <summary>
        /// 返回最新加载的用户信息
        /// 要注意不能使用UserInfoPropertyAdaptor这个。
        /// </summary>

        private static Nornerio.CoreData.User.UserPropInfo UserInfo => App.database.UserInfo;

        /// <summary>
        /// 获取最新（loaded）使用的场景Type
        /// （如果正在loading的话返回之前的Scene）
        /// </summary>
        private static SceneType NowLoadedSceneName =>
            App.SceneLoader.IsLoading
                ? App.SceneLoader.LastSceneName
                : App.SceneLoader.NowSceneName;


        /// <summary>
        /// 现在正在进行的相机类型
        /// （相机需要手动切换）
        /// </summary>
        private static CameraPresetType NowCameraPresetType =>
            SingletonSceneMonoBehaviour<Cam.CameraManager>.CurrentInstance.CurrentCameraPreset.type;

        /// <summary>
        /// NeedShowEntranceList returns false whenever the current camera preset is in this set, so
        /// the entrance list is hidden during these close-up and result views.
        /// </summary>
        private static readonly HashSet<CameraPresetType> HideEntranceCameras =
            new HashSet<CameraPresetType>()
            {
                CameraPresetType.MatchBoardCloseup,
                CameraPresetType.EaselCloseup,
                CameraPresetType.Task3DFlowerCloseup,
                CameraPresetType.MusicBoxFlowerCloseup,
                CameraPresetType.FriendDoorCloseup,
                CameraPresetType.FriendDoorForHomeCloseup,
                CameraPresetType.FriendHome,
                CameraPresetType.FriendHomeClose,
                CameraPresetType.TreasureBox,
                CameraPresetType.FinalScore
            };

        /// <summary>
        /// Null when the room scene controller is missing or is not a RoomControllerAdapterBase,
        /// which is why callers use ?. on it.
        /// </summary>
        private static RoomControllerAdapterBase RoomAdapter =>
            App.controllerHub.GetSceneController(SceneType.RoomScene) as RoomControllerAdapterBase;

        /// <summary>
        /// The returned CompositeDisposable owns all four subscriptions, and disposing it stops
        /// both polling streams and both event-driven refreshes. _model has to be set before the
        /// first LateUpdate tick, because both polling paths read or write it.
        /// </summary>
        public IDisposable Subscribe(PubSub topics)
        {
            //monobehav lateupdate 之后执行
            var everyLate = Observable.EveryLateUpdate();

            //From QueueEntityStatus
            var _queue_status =
                everyLate.Select((_) => QueueEntityStatus())
                    .DistinctUntilChanged()
                    .Subscribe((d) => RefreshQueueEntity(d));

            // The tuple compares the model object and the show flag, so a refresh fires when the
            // flag flips or when EntranceModel returns an object that is not equal to the previous
            // one.
            var _entrance_view_model = everyLate.Select((_) => (EntranceModel, NeedShowEntranceList))
                .DistinctUntilChanged()
                .Subscribe((data) => RefreshGameEntranceListView(data.Item1, data.Item2));


            // 判断是否更新数据
            var _update_user =
                topics.Subscribe<UserPropInfoUpdatedTopic>(topic =>
                {
                    // Only updates for the logged-in user trigger a refresh. This path skips
                    // DistinctUntilChanged, so the list is rebuilt even when the model is
                    // unchanged.
                    if (topic.NewUserInfo.userName == CurrentUsername) WhenWillRefreshView();
                });

            //每次加载完一个场景之后就刷新一次 view
            var _refresh_on_scene_loaded =
                App.SceneLoader.OnSceneLoadFinish.Subscribe(_ => WhenWillRefreshView());

            return new CompositeDisposable
            {
                _queue_status, _entrance_view_model, _update_user, _refresh_on_scene_loaded,
            };
        }

        #region Status

        /// <summary>
        /// Returns (mode, isHome, isFriendGame, isGlobalQueue, inGameName). Home gives Queue while
        /// in the global queue, QueueSuccess when in a game, and Hide otherwise. Room gives Hide
        /// once the server game has started; otherwise Queue for either kind of queue, QueueSuccess
        /// when in a game, Hide if HideForUI says so, and Start otherwise. Every other scene gives
        /// Hide.
        /// </summary>
        private (Components.View.StartOrQueueView.Mode, bool, bool, bool, string) QueueEntityStatus()
        {
            bool HideForUI(bool isHome)
            {
                // While the server field panel is expanded, the Start button is hidden.
                if (_model.IsExpandServer) return true;

                //排队中显示全局队列按钮针对该游戏的是否需要显示
                var first = GameEntranceCtrler.OnGoing.CastEnumerable().FirstOrDefault();
                // With no ongoing queue the button is hidden.
                if (first == null) return true;
                // Only the first ongoing entry is checked against the field map. Room passes
                // false, so in Room this expression is always false and the result rests on the
                // two checks above.
                return isHome &&
                       !DataConverter.CanFieldGlobalQueue(ClojureObjectConverter
                           .Get(GameEntranceCtrler.Ctx, KeyField).Get(first));
            }

            // Uses the last fully loaded scene, so during a load the button keeps following the
            // previous scene.
            var sceneType = NowLoadedSceneName;
            var isHome = sceneType == SceneType.Home; //整体视图是否显示
            var _is_global_mode = IsGlobalQueueMode;

            Components.View.StartOrQueueView.Mode mode = Mode.Hide;
            if (isHome)
                mode = IsInGlobalQueue ? Mode.Queue : IsInGame ? Mode.QueueSuccess : Mode.Hide; //Home场景时
            else if (sceneType == SceneType.RoomScene)
                mode = IsServerGameStarted
                    ? Mode.Hide
                    : IsInGlobalQueue || IsInServerQueue
                        ? Mode.Queue
                        : IsInGame
                            ? Mode.QueueSuccess
                            : HideForUI(false)
                                ? Mode.Hide // Room 需要判断是否自动屏蔽“3D划水”按钮
                                : Mode.Start; //Room场景时

            // Holds IsGlobalQueueMode, which is whether more than one ongoing queue exists, not
            // whether the user is in the global queue.
            bool _is_global_queue = _is_global_mode; /*在全局队列中*/
            string _in_game_name = null; /*是全局队列中，but匹配成功的执行名*/

            // Example: on Home, with IsInGlobalQueue false, IsInGame true and two ongoing queues,
            // mode is QueueSuccess and the text becomes the friendly name of the in-game type. In
            // every other case the text stays null.
            if (_is_global_mode && mode == Mode.QueueSuccess)
            {
                _in_game_name = GameNameOfInGame; //正在队列中（而且是全局队列模式）匹配成功，显示正在游戏的类别名
            }

            var isFriendGame = RoomDataAdapter.IsFriendGame;

            return (mode, isHome, isFriendGame, _is_global_queue, _in_game_name);
        }

        #endregion

        #region View

        /// <summary>
        /// Maps the status tuple to the view model. Only Start and Queue get a click handler; every
        /// other mode gets null.
        /// </summary>
        private void RefreshQueueEntity((Mode, bool, bool, bool, string) d)
        {
            var status = new Components.View.StartOrQueueView.Model()
            {
                mode = d.Item1,
                isGlobalQueue = d.Item4,
                text = d.Item5,
                onClick = d.Item1 switch
                {
                    Mode.Start => () =>
                    {
                        // Opens the game-queue hyperlink first, then calls
                        // GAImportRoom.StartButton.
                        ContinueQueue("Click3DStart");
                        GAImportRoom.StartButton();
                    },
                    Mode.Queue => () => { CancelQueue("Click3DCancel"); },
                    _ => null
                },
                isInHome = d.Item2,
                isFriendGame = d.Item3
            };
            PushToViewNoBlocking(status);
        }

        #endregion

        #region Actions

        /// <summary>
        /// Neither queue action calls the server directly: each reads a Clojure map literal as a
        /// hyperlink effect and hands it to the hyperlink context.
        /// </summary>
        public static void CancelQueue(string source = null)
        {
            var effect = Clj.Read(@"{:hyperlink/type :hyperlink.type/game-queue-closer}");
            AppIntegrated.HyperlinkContext.OpenHyperlinks(effect);
        }

        public static void ContinueQueue(string source = null)
        {
            var effect = Clj.Read(@"{:hyperlink/type :hyperlink.type/game-queue}");
            AppIntegrated.HyperlinkContext.OpenHyperlinks(effect);
        }

        /// <summary>
        /// Opens a bridge-view hyperlink for the game entrance with show-field and show-selection
        /// set to false. These are the same keys that RefreshGameEntranceListView reads from the
        /// model.
        /// </summary>
        public static void HideFieldViews()
        {
            var effect = Clj.Read(@"{
:hyperlink/type :hyperlink.type/bridge-view
:bridge-view-id :bridge-view-id/game-entrance
:show-field     false
:show-selection false}");
            AppIntegrated.HyperlinkContext.OpenHyperlinks(effect);
        }

        /// <summary>
        /// When IsHitMin(condition, wuxing) is false, returns false and shows nothing. When it is
        /// true, shows the recharge guide for this server and returns true.
        /// </summary>
        public static bool ShowRecharge(object server)
        {
            var condition = DataConverter.GetFieldMinWuxing(server);
            var _is_wuxing_not_enough = DataConverter.IsHitMin(condition, UserInfo.wuxing);
            if (!_is_wuxing_not_enough) return false;
            var gType = DataConverter.GetFieldGameType(server)?.ToServerGameType();
            // The text is the game's friendly name, or empty when the type is missing or Unknown,
            // followed by the entrance name, '需要', the minimum formatted with "0.#", and '悟性'.
            var text = ((gType.HasValue && gType.Value != ServerGameType.Unknown)
                           ? gType.Value.ToFriendlyName()
                           : "")
                       + DataConverter.GetFieldEntranceName(server)
                       + "需要" + condition.ToFriendlyString("0.#") + "悟性";
            App.GameLoader.ShowRechargeGuide(server, null, text);
            return true;
        }

        #endregion

        #region Model

        /// <summary>
        /// Home shows the list unless the user is in the global queue. Room shows it only with no
        /// started server game, no game, and neither queue. Other scenes never show it. It then
        /// also needs user info, the self view, a camera outside HideEntranceCameras and no
        /// temporary hide flag. Unlike the queue status, this uses NowSceneName, which during a
        /// load can name the incoming scene.
        /// </summary>
        private static bool NeedShowEntranceList
        {
            get
            {
                var show1 = NowSceneName switch
                {
                    SceneType.Home => !IsInGlobalQueue,
                    SceneType.RoomScene => !IsServerGameStarted && !IsInGame && !IsInServerQueue &&
                                           !IsInGlobalQueue,
                    _ => false
                };
                return show1 &&
                       UserInfo != null &&
                       App.database.IsShowingSelf &&
                       !HideEntranceCameras.Contains(NowCameraPresetType) &&
                       !App.database.NeedTempHideEntranceUI // 3d人物服装位置不对
                    ;
            }
        }

        /// <summary>
        /// An explicit :show boolean in the model overrides autoShow; a missing or non-bool value
        /// falls back to it. Example: {:show false} hides the list even when NeedShowEntranceList
        /// is true.
        /// </summary>
        private void RefreshGameEntranceListView(object model, bool autoShow)
        {
            //如果上层指定了显示不显示
            var show = model.Get(Clj.Keyword("show")) is bool _boolShow ? _boolShow : autoShow;
            // Writes into the shared _model instance, which HideForUI also reads through
            // IsExpandServer.
            _model.CljModel = model;
            _model.IsShow = show;
            _model.HideByQueueing = GameEntranceCtrler.IsInGlobalQueue;
            _model.IsExpandServer = ClojureObjectConverter.CastBool(
                model.Get(Clj.Keyword("show-field")));
            _model.IsExpandMultiPanel = ClojureObjectConverter.CastBool(
                model.Get(Clj.Keyword("show-selection")));
            _model.TopGameType = ClojureObjectConverter
                .CastKeyword(model.Get(Clj.Keyword("top-game-type"))).ToServerGameType();
            _model.ResortMultiGame = ClojureObjectConverter.CastBool(
                model.Get(Clj.Keyword("only-global-game?")));
            _model.SelectingMultiServers = ClojureObjectConverter
                .CastEnumerable(model.Get(Clj.Keyword("selection"))).Cast<string>().ToList();
            _model.OnGoing = ClojureObjectConverter
                .CastEnumerable(model.Get(Clj.Keyword("on-going"))).Cast<string>().ToList();
            // Each entrance item becomes a GameTypeData. Its content entries of type field,
            // entrance or help-entrance become GameServerData, and every other content type is
            // dropped by the null filter.
            _model.Entrances = ClojureObjectConverter
                .CastEnumerable(model.Get(Clj.Keyword("entrances"))).Select(item =>
                {
                    var gameType = ClojureObjectConverter
                        .CastKeyword(item.Get(Clj.Keyword("game-type"))).ToServerGameType();
                    //这个game-type如果多4级游戏遇上不需要场次的游戏也是很特别的设计，
                    // 所以，必须在应用时处理啊。。不应该很久以后修改的时候还需要研究半天！
                    var gameList =
                        ClojureObjectConverter
                            .CastEnumerable(item.Get(Clj.Keyword("content")))
                            .Select((c) =>
                            {
                                //单场游戏使用的字段为game-field-map，入口用到game-server-map，困为不用区分多场游戏相同类型的不同场次入口
                                var type = ClojureObjectConverter
                                    .CastKeyword(c.Get(Clj.Keyword("type")))?.Name;
                                switch (type)
                                {
                                    case "field":
                                    case "entrance":
                                    case "help-entrance":
                                        var fieldData = c.Get(Clj.Keyword("field"));
                                        GameServerData ret = new GameServerData
                                        {
                                            EntranceType = type,
                                            ServerData = fieldData,
                                            GameType = gameType,
                                            ModelData = c,
                                        };
                                        // Only field entries get a field id, a multi-select flag
                                        // and a wuxing check. Entrance and help-entrance entries
                                        // keep the defaults: null, false and null.
                                        if (type == "field")
                                        {
                                            ret.FieldId = DataConverter.GetFieldId(fieldData);
                                            ret.CanMultiSelect =
                                                DataConverter.CanFieldGlobalQueue(fieldData);
                                            // Kept as a lambda so the check uses UserInfo when it
                                            // is called, not the UserInfo present at refresh time.
                                            ret.IsWuxingNotEnough = () =>
                                            {
                                                return DataConverter.IsHitMin(
                                                    DataConverter.GetFieldMinWuxing(fieldData),
                                                    UserInfo.wuxing);
                                            };
                                        }
                                        return ret;
                                    default: return (GameServerData)null;
                                }
                            })
                            .Where(d => d != null)
                            .ToList();
                    // Entries whose type maps to Unknown or Common are filtered out after they are
                    // built.
                    return new GameTypeData()
                    {
                        GameType = gameType,
                        Servers = gameList,
                        ModelData = item,
                    };
                }).Where(d => d.GameType is not (ServerGameType.Unknown or ServerGameType.Common))
                .ToArray();
            // The more-game entry is switched off on every refresh, but its click handler is still
            // assigned.
            _model.ShowMoreGameEntry = false;
            _model.OnSelectMoreGame = (isClick) =>
            {
                Home.GAImportHome.ClickEntranceMoreGame(App.database.isInHome);

                App.Topics.Publish(
                    ExtendGlobalDataCenter.BuildActionClickTopic(
                        App.database,
                        ActionTopic.ClickId.ClickMoreGame,
                        "from:" + AppController.GameSign
                    ));
            };

            // Pushes the model first, then publishes EntranceViewUpdatedTopic with the same
            // instance, then pushes the PiaoView temporary hide. That hide is true only while the
            // list is shown with the multi-selection panel expanded.
            PushToViewNoBlocking(_model);

            App.Topics.Publish(new EntranceViewUpdatedTopic() {Model = _model});
            {
                // 显示多场次的时候需要临时屏蔽魔法棒
                // 和配置Hide UI搭配使用
                PushToViewNoBlocking(new CSMJ.Room.PiaoView.TempHideModel(
                    _model.IsShow && _model.IsExpandMultiPanel));
            }
        }

        #endregion

        /// <summary>
        /// Forced refresh used by the event paths. It goes straight to the view and leaves the
        /// DistinctUntilChanged state of the polling stream untouched.
        /// </summary>
        private void WhenWillRefreshView()
        {
            RefreshGameEntranceListView(EntranceModel, NeedShowEntranceList);
        }
    }

    /// <summary>
    /// Published after each list refresh and carries the shared model instance, not a copy made
    /// here.
    /// </summary>
    public class EntranceViewUpdatedTopic
    {
        public GameEntranceListViewModel Model;
    }

    public class GameTypeData
    {
        public ServerGameType GameType;
        public List<GameServerData> Servers;
        /// <summary>
        /// True when any server entry allows global-queue multi-select; false for a null or empty
        /// list.
        /// </summary>
        public bool CanMultiSelect => Servers?.Any(s => s.CanMultiSelect) == true;
        public object ModelData;
    }

    public class GameServerData
    {
        public string EntranceType;
        public ServerGameType GameType;
        public object ServerData;
        public object ModelData;
        public bool CanMultiSelect;
        public string FieldId;
        /// <summary>
        /// Set only for field entries and null for entrance and help-entrance entries.
        /// </summary>
        public Func<bool> IsWuxingNotEnough;
    }
}
