/*
 * Holds the client's shared runtime state and its lookups across the prop services: the login
 * user, per-user info, task progress, friend messages, rank data, the scene and the game status,
 * plus several small data types. The constructor only builds the tables. Init must run afterwards
 * because it creates PropServices, which every prop, seed and sale lookup iterates, subscribes the
 * entity cleanup on scene load, and requests the share config. Most per-user accessors key their
 * tables by CurrentUsername, which comes from the LoginUser set through SetLoginInfo.
 * HyperlinkMatcher compares game hyperlinks with the stored scene, DynamicConfigWrapper reads from
 * a Clojure-side key-value store, and NewPropEvent maps server operation types to prop sources.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common;
using Components.Avatar;
using Components.EntityHub;
using Components.EntityHub.ExtendUnity;
using Components.Parsers.Json;
using Components.PropSystem;
using Components.ServerEvent.View;
using Components.TopicApp.PropTaskApp;
using Components.User;
using GameBase;
using GameBase.Http;
using Nornerio.Bamboo;
using Nornerio.ClojureTool;
using Nornerio.CoreData.Events.Extends;
using Nornerio.CoreData.Events.Extends.Legacy;
using Nornerio.CoreData.Games;
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using Nornerio.CoreData.Pattern.Clojure;
using Nornerio.CoreData.Pay;
using Nornerio.CoreData.Prop;
using Nornerio.CoreData.StoredItem.Basic;
using Nornerio.CoreData.User;
using JetBrains.Annotations;
using UniRx;

namespace Components.DataCenter {
    public class GlobalDataCenter {
        public GlobalDataCenter() {
            EntityHub = new EntityDictionaryHub();
            PropThirdDatas = new PropThirdDataTable();
            UserInfos = new UserInfoTable();
            gameConfig = GameConfig.Instance();
            // Default end of the transitional period as epoch time. It is a settable property, and
            // DataBaseUpdaterDebugger overwrites it with now plus a number of seconds.
            GameRightTransitionalPeriodEnd = EpochTime.ToEpochTime(new DateTime(2022, 1, 1));
            ServerEventBox = new ServerEvent.EventBox();
            UserTaskProgressMap = new UserTaskProgressMap();
            PropGenerateOriginMap = new PropGenerateOriginMap();
            FriendMessageMap = new FriendMessageMap();
            // The scene starts as SceneType.Null rather than null, so HyperlinkMatcher can read
            // NowUserScene.GameType before any scene has been set.
            NowUserScene = new UserScene {SceneType = SceneType.Null};
            ShareConfig = ShareConfig.DefaultConfig;
            RankData = new UserRankDataTable();
            GameRecord = new GameRecordMap();
        }

        internal ShareConfig ShareConfig;

        public DynamicConfigWrapper DynamicConfig { get; } = new DynamicConfigWrapper();

        public void Init() {
            // PropServices is created here and not in the constructor, so GetProp, GetSeed and the
            // prop and seed sequences throw NullReferenceException until Init has run.
            PropServices = new PropServices(this);

            var hub = (EntityDictionaryHub)EntityHub;
            // After each scene load, entities that Unity has already destroyed but that are still
            // registered in the hub are logged as an error with their count, then unregistered.
            // ToArray takes a snapshot first so the hub is not modified while it is being
            // enumerated.
            SceneLoader.Instance.OnSceneLoadFinish.Subscribe(s => {
                var undestroyed = hub
                    .Where(e => e.IsDestroyedByUnity())
                    .ToArray();
                if (undestroyed.Length > 0) {
                    DebugWrapper.LogError($"存在{undestroyed.Length}个销毁前未释放的实体");
                    foreach (var entity in undestroyed) {
                        hub.Unregister(entity.Id);
                    }
                }
            });
            // ShareConfig starts as DefaultConfig and is replaced whenever the callback passed in
            // TryToSetShareConfig runs.
            TryToSetShareConfig();
            deviceInfo = SystemWrapper.DeviceInfo.Create();
        }

        public GameConfig gameConfig { get; }
        public SystemWrapper.DeviceInfo deviceInfo { get; private set; }
        public IEntityHub EntityHub { get; }
        public PropServices PropServices { get; private set; }

        [CanBeNull]
        public OperationConfig OperationConfig { get; set; }

        public long GameRightTransitionalPeriodEnd { get; set; }

        public PropertySeed FreeMaleGenderSeed { get; set; }
        public PropertySeed FreeFemaleGenderSeed { get; set; }

        public long DeltaMsWithPropSvr { get; set; }

        public TLoginInfo LoginUser { get; private set; }
        public UserInfoTable UserInfos { get; }
        public PropThirdDataTable PropThirdDatas { get; }
        public ServerEvent.EventBox ServerEventBox { get; }
        public UserTaskProgressMap UserTaskProgressMap { get; }

        public PropTask LastLocalCreatedTask { get; internal set; }
        public UserRankDataTable RankData { get; }

        public FriendMessageMap FriendMessageMap { get; set; }
        public PropGenerateOriginMap PropGenerateOriginMap { get; }

        public event Action<GameStatus> OnAppStatusChanged;

        public PayChannel[] SupportPayChannels { get; set; }

        public GameRecordMap GameRecord { get; }

        public void SetLoginInfo(TLoginInfo loginInfo) {
            LoginUser = loginInfo;
        }

        private bool _isQueuing;

        public bool IsQueuing {
            get => _isQueuing;
            set {
                // The topic is published only on a real change, so setting the same value twice
                // sends one notification.
                if (_isQueuing == value) return;
                _isQueuing = value;
                App.Topics.Publish(new Topic.QueueStatusChangedTopic {IsQueuing = value});
            }
        }

        public string LastEnterFieldId { get; set; }

        private GameStatus _currentGameStatus;

        public GameStatus CurrentGameStatus {
            get => _currentGameStatus;
            set {
                // Handlers run only when the status changes. Any exception they throw is logged
                // and swallowed, so the new status stays stored and the setter never throws, but a
                // throwing handler stops the handlers after it in the invocation list.
                if (_currentGameStatus != value) {
                    _currentGameStatus = value;
                    try {
                        OnAppStatusChanged?.Invoke(_currentGameStatus);
                    }
                    catch (Exception ex) {
                        DebugWrapper.LogException(ex);
                    }
                }
            }
        }

        public bool NeedTempHideEntranceUI { get; set; }

        public Task ShowGameServerInfoAndStartPlay { get; set; }
        public bool HighlightGameServerInfoWhenStartPlay { get; set; }

        /// <summary>
        /// 采用的是活动效力的时间, 服务器的实际道具时间可以大约一分钟时间差
        /// </summary>
        public long NowMsInPropSvr => EpochTime.ToEpochTime(DateTime.Now) + DeltaMsWithPropSvr;

        public bool isInHome => SceneLoader.Instance.NowSceneName == SceneType.Home;

        /// <summary>
        /// Services are tried in PropServices.Instances order and the first non-null hit wins. The
        /// result is null when no service has the id.
        /// </summary>
        public Property GetProp(string propId) {
            Property ret = null;
            foreach (var service in PropServices.Instances) {
                ret = service.Database.Props[propId];
                if (ret != null) break;
            }

            return ret;
        }

        public PropertySeed GetSeed(string seedId) {
            PropertySeed ret = null;
            foreach (var service in PropServices.Instances) {
                ret = service.Database.Seeds[seedId];
                if (ret != null) break;
            }

            return ret;
        }

        public IEnumerable<Property> UseableProps => RawUseableProps;

        /// <summary>
        /// This is evaluated lazily, so every enumeration queries all services again and applies
        /// IsUseable against this data center.
        /// </summary>
        public IEnumerable<Property> RawUseableProps =>
            PropServices.Instances.SelectMany(service => service.Database.Props.Values)
                .Where(p => p.IsUseable(this));

        public bool IsOwnedByCurrentUser(Property prop) {
            // A prop with no owner is never treated as the current user's.
            return prop.owner != null && LoginUser.IsSameUser(prop.owner.userName);
        }
        
        public IEnumerable<PropertySeed> RawSeedsForSale =>
            PropServices.Instances.SelectMany(service => service.Database.SeedsForSale);

        public IEnumerable<PropertySeed> SeedsForSale => RawSeedsForSale;

        public IEnumerable<PropertySeed> Seeds =>
            PropServices.Instances.SelectMany(ps => ps.Database.Seeds.Values);

        public string CurrentUsername => LoginUser.userName;
        
        /// <summary>
        /// 因为玩家界面优先级较高, 无法封闭浏览他人界面行为, 只能进行UI禁用(也无法防止被打开)
        /// 所以使用此值进行判断是否浏览他人任务界面以及状态等
        /// </summary>
        public bool IsShowingTaskListOrTaskProgress;

        /// <summary>
        /// True when no other user's page is set, or when the one set is the login user's own.
        /// </summary>
        public bool IsShowingSelf => string.IsNullOrEmpty(CurrentShowUserName) || CurrentShowUserName == CurrentUsername;

        /// <summary>
        /// Null when the login user has no name; otherwise the UserInfos entry for that name, which
        /// may itself be null.
        /// </summary>
        public UserData UserData => CurrentUsername == null ? null : UserInfos[CurrentUsername];

        public TaskProgressMap TaskProgresses {
            get {
                // With no user name, a fresh unattached map is returned and writes to it are lost.
                // Otherwise an empty map is stored on first access, so later calls return the same
                // instance.
                if (CurrentUsername == null) return new TaskProgressMap();
                if (!UserTaskProgressMap.ContainsKey(CurrentUsername))
                    UserTaskProgressMap.Assoc(CurrentUsername, new TaskProgressMap());
                return UserTaskProgressMap[CurrentUsername];
            }
        }

        public IEnumerable<TaskProgressEvent> GetTaskProgressesByPropId(string propId) =>
            TaskProgresses.Values.Where(taskEvent => taskEvent.taskPropId == propId);

        public string CurrentShowUserName;
        public RankDataTable CurrentRankData => CurrentUsername == null ? null : RankData[CurrentUsername];

        public UserPropInfo UserInfo => UserData?.UserInfo;
        public UserRegion UserRegion => UserInfo.region;
        /// <summary>
        /// Wuxing and Gem fall back to 0 when there is no user info.
        /// </summary>
        public long Wuxing => UserInfo?.wuxing ?? 0;
        public long Gem => UserInfo?.userGem ?? 0;
        public AvatarItemSet CurrentAvatarItemSet => ExtUserData.GetAvatarItemSet(UserInfo, this);

        public TSex GetCurrentAvatarGender() {
            return ExtUserData.GetSex(UserInfo);
        }

        /// <summary>
        /// 获取用户在当前游戏下最高游戏分数
        /// </summary>
        public GameStoredItem GetHighestGameScore(string userName, ServerGameType gameType) {
            // Returns null when the user, their info or their stored items are missing, or when no
            // item has this game type.
            GameStoredItem max = null;
            var userDataData = UserInfos[userName];
            if (userDataData == null) return max;
            var userInfo = userDataData.UserInfo;
            if (userInfo == null) return max;
            var gsts = userInfo.gameStoredItem;
            if (gsts == null) return max;

            gsts.Where(item => item.gameType == gameType).ForEach(delegate(GameStoredItem item) {
                // The strict < keeps the earliest of tied scores. For example, scores 5, 9, 9
                // return the first 9.
                if (max == null || max.score < item.score) max = item;
            });
            return max;
        }

        public List<ServerFriendHomeEventData> ServerFriendHomeEventDataList {
            get {
                // Same pattern as TaskProgresses: no user name gives a throwaway list, otherwise a
                // stored list is created once and reused.
                if (CurrentUsername == null) return new List<ServerFriendHomeEventData>();
                if (!FriendMessageMap.ContainsKey(CurrentUsername))
                    FriendMessageMap.Assoc(CurrentUsername, new List<ServerFriendHomeEventData>());
                return FriendMessageMap[CurrentUsername];
            }
        }

        public string CurrentHostUserName;
        public UserScene NowUserScene { get; set; }

        public ServerGameType ServerGameType =>
            GameSigns.ParseServerGameType(Common.AppController.GameSign);

        /// <summary>
        /// 该值是同一个服务器, 只有连接时间断开大于20分钟才会置为true
        /// </summary>
        public bool IsDisconnectFromGame { get; internal set; }

        public class DynamicConfigWrapper {
            /// <summary>
            /// Looks up the db-kv function in the Clojure context and calls it with
            /// :dynamic-config. Any failure is logged and gives null.
            /// </summary>
            private object GetRoot() {
                try {
                    return ClojureObjectConverter
                        .CastFn(ClojureObjectConverter.Get(App.CljSystem.Context, Clj.Keyword("db-kv")))
                        .invoke(Clj.Keyword("dynamic-config"));
                }
                catch (Exception exception) {
                    DebugWrapper.LogException(exception);
                    return null;
                }
            }

            /// <summary>
            /// A missing value gives default(T), which is null or zero, instead of calling the
            /// mapper.
            /// </summary>
            public T GetIn<T>(params string[] path) {
                var value = GetIn(path);
                if (value == null) return default;
                return ClojureMapper.MapTo<T>(value);
            }

            public object GetIn(params string[] path) {
                try {
                    // Each path segment becomes a keyword. The ArgumentException from Kw for a bad
                    // segment is caught here, logged, and turned into null.
                    return GetInDb(path.Select(Kw).ToArray());
                }
                catch (Exception exception) {
                    DebugWrapper.LogException(exception);
                    return null;
                }
            }

            private object GetInDb(params object[] path) {
                try {
                    // get-in walks the root map along the keyword vector. A missing key, or a null
                    // root after a failed GetRoot, gives nil.
                    return Clj.Var("clojure.core", "get-in")
                        .invoke(GetRoot(), Clj.Vector(path));
                }
                catch (Exception exception) {
                    DebugWrapper.LogException(exception);
                    return null;
                }
            }


            /// <summary>
            /// "a" becomes :a, "ns/name" becomes the namespaced keyword :ns/name, and "a/b/c"
            /// throws ArgumentException.
            /// </summary>
            private static object Kw(string str) {
                var split = str.Split('/');
                if (split.Length > 2) {
                    throw new ArgumentException();
                }

                if (split.Length == 1) {
                    return Clj.Keyword(split[0]);
                }

                return Clj.Keyword(split[0], split[1]);
            }
        }

        public void TryToSetShareConfig() {
            ShareConfig.TryToSetShareConfig(conf => { ShareConfig = conf; });
        }

        public HashSet<string> ShowedPropIds = new HashSet<string>();

        public IGenerateOrigin GetPropGenerateOrigin(string propId) {
            return PropGenerateOriginMap[propId];
        }
        
        public List<string> HasReadSignableRankBoards { get; set; }
        public List<string> NotReadSignableRankBoards { get; set; }
    }

    public static class HyperlinkMatcher {
        /// <summary>
        /// Non-game hyperlinks never match. WatchIntro matches whenever the home scene is loaded.
        /// Otherwise the game type must equal the scene's, and the server name must match only when
        /// the link names one.
        /// </summary>
        public static bool IsMatchNowUserScene(this IHyperlink hyperlink) {
            if (!(hyperlink is GameHyperlink gameHyperlink)) return false;
            if (gameHyperlink.gameType == ServerGameType.WatchIntro && App.database.isInHome) return true;

            var scene = App.database.NowUserScene;
            if (ExtendServerGameType.ToGameType(gameHyperlink.gameType) != scene.GameType) return false;
            if (gameHyperlink.serverName != null && gameHyperlink.serverName != scene.ServerGameName) return false;
            return true;
        }

        /// <summary>
        /// Same checks as IsMatchNowUserScene, except that a game RoomDataAdapter reports as new
        /// skips the server name check. Example: a new-game link naming server X still passes while
        /// the scene is on server Y.
        /// </summary>
        public static bool IsNowUnitySceneSupported(this IHyperlink hyperlink) {
            if (!(hyperlink is GameHyperlink gameHyperlink)) return false;
            if (gameHyperlink.gameType == ServerGameType.WatchIntro && App.database.isInHome) return true;

            var scene = App.database.NowUserScene;
            if (ExtendServerGameType.ToGameType(gameHyperlink.gameType) != scene.GameType) return false;

            if(RoomDataAdapter.IsNewGame(gameHyperlink.gameType.ToKeyword())) {
                return true;
            }

            if (gameHyperlink.serverName != null && gameHyperlink.serverName != scene.ServerGameName) return false;

            return true;
        }
    }

    public class LittleTaskInfo {
        public GameType GameType;
        public long LimitedTime;
        public long TargetCount;
    }

    public class NewPropEvent {
        public readonly IGenerateOrigin GenerateOrigin;
        public readonly long EffectLevel;

        public readonly Property Prop;
        public readonly PropSource PropSource;
        public readonly string Username;
        public readonly bool IsFromServer;
        public readonly string Message;
        public readonly DirectEventViewModel.ButtonModel[] buttonModels;
        public readonly float Duration;

        /// <summary>
        /// Used for client-side events: IsFromServer stays false, EffectLevel is 0, and Message is
        /// null.
        /// </summary>
        public NewPropEvent(PropSource propSource, Property prop, IGenerateOrigin origin) {
            PropSource = propSource;
            Prop = prop;
            Username = prop?.owner?.userName;
            GenerateOrigin = origin;
        }

        /// <summary>
        /// Server-side events: IsFromServer is set and the source comes from the event's op type.
        /// </summary>
        public NewPropEvent(Nornerio.CoreData.Events.Extends.Legacy.PropEvent propEvent, Property prop)
            : this(propEvent.eventUserName, Transfer(propEvent.propOp), prop, propEvent.GenerateOrigin) {
        }

        /// <summary>
        /// The effect level comes from Show when present, otherwise 0. Message is assigned after
        /// the chained constructor has run.
        /// </summary>
        public NewPropEvent(Nornerio.CoreData.Events.Extends.ServerPropEventData eventData, Property prop)
            : this(prop?.owner?.userName, Transfer(eventData.Prop.OperationType), prop, eventData.Prop.GenerateOrigin,
                eventData.Show?.EffectLevel ?? 0) {
            Message = eventData.Message;
        }

        /// <summary>
        /// Every constructor that chains here marks the event as coming from the server.
        /// </summary>
        private NewPropEvent(
            string username,
            PropSource propSource,
            Property prop,
            IGenerateOrigin origin,
            long effectLevel = 0
        ) {
            Username = username;
            PropSource = propSource;
            IsFromServer = true;
            Prop = prop;
            GenerateOrigin = origin;
            EffectLevel = effectLevel;
        }

        /// <summary>
        /// Legacy operation types: any value not listed maps to UnknownServerSource.
        /// </summary>
        private static PropSource Transfer(PropOpType opType) =>
            opType switch {
                PropOpType.buy => PropSource.Buy,
                PropOpType.reward => PropSource.Reward,
                PropOpType.generate => PropSource.Generate,
                PropOpType.use => PropSource.Use,
                PropOpType.show => PropSource.Show,
                _ => PropSource.UnknownServerSource
            };

        /// <summary>
        /// Only Buy, Generate and Use have a mapping; every other value gives UnknownServerSource.
        /// </summary>
        private static PropSource Transfer(PropOperationType opType) =>
            opType switch {
                PropOperationType.Buy => PropSource.Buy,
                PropOperationType.Generate => PropSource.Generate,
                PropOperationType.Use => PropSource.Use,
                _ => PropSource.UnknownServerSource
            };
    }

    public class AppendBalance {
        public PropOriginType Type;
        public readonly string EffectUser;
        public readonly long Money;
        public readonly string GameId;

        public AppendBalance(PropOriginType type, string user, long money, string gameId) {
            Type = type;
            EffectUser = user;
            Money = money;
            GameId = gameId;
        }

        /// <summary>
        /// The default instance uses empty strings rather than null, so readers of EffectUser and
        /// GameId need no null check.
        /// </summary>
        public AppendBalance() {
            Type = PropOriginType.Unknown;
            EffectUser = string.Empty;
            Money = 0;
            GameId = string.Empty;
        }
    }

    public class OperationConfig {
        public string GameRightTransitionalPeriodEnd;
        public string FreeMaleGenderSeed;
        public string FreeFemaleGenderSeed;
        public RankBoardConfig RankBoardConfig;
        // 此为Google Play 的商品ID与DataBase中种子ID的映射表
        // 并不参与和Google的对接, 在客户端通过此参数来找到购入的商品对应的种子ID
        public Dictionary<string, string> IAPProductSeedMap;

        /// <summary>
        /// 从CDN拉取游戏注入配置信息
        /// </summary>
        public static IObservable<OperationConfig> Pull() {
            // The current Ticks value in the time query parameter makes each request URL unique,
            // so a cached copy is not reused. The JSON response is parsed into OperationConfig.
            return ObservableHttp.GetJson(
                    $"https://activity.example/headline/OperationConfig.json?time={DateTime.Now.Ticks}", true, null)
                .Select(JsonSmartParser.Parse<OperationConfig>);
        }
    }

    public class RankBoardConfig
    {
        public RankBoardEntryImageType EntryImageType;
        public string EntryTitle;
    }

    public class TrashTalkSeedConfig {
        public string SeedId;
        public string Game;
        public string Server;
    }

    public class UserScene {
        public SceneType SceneType { get; set; }
        public GameType GameType { get; set; }
        public string ServerGameName { get; set; }

        /// <summary>
        /// Computed from GameType on every read, so it always follows the current GameType.
        /// </summary>
        public ServerGameType ServerGameType =>
            GameType.ToServerGameType();

        /// <summary>
        /// Only RoomScene counts as being in a game.
        /// </summary>
        public bool IsInGame => SceneType == SceneType.RoomScene;
    }
}
