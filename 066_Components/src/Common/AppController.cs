/*
 * Boots the app and holds its global state. Awake sets up logging, the frame rate, screen sleep,
 * DOTween, the quality level and analytics dimensions. Start hooks the SceneLoader's load, unload
 * and load-finished events and calls LoadGlobals. Update then pumps the main event queue, the
 * TaskPool and the EventDispatcher, in that order, before raising OnUpdate each frame. The
 * instance comes from the AppController prefab in Resources, through Instance or the
 * CreateInstanceAsync coroutine, and it survives scene changes. On resume, launch URLs and
 * clipboard text become TaskPool tasks.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using Nornerio.CoreData.Games;
using System.Linq;
using System.Runtime.CompilerServices;
using Common;
using Common.SpeedMode;
using Components;
using Components.EnvironmentCheck;
using Components.PerformanceAnalytics;
using Components.Tools;
using Components.Topic;
using Components.Topic.ActionTopic;
using DG.Tweening;
using GameBase;
using GameBase.EngineImport;
using UniRx;
using UnityEngine.Networking;
using ViewComponents.Async;
using Components.SceneSwitch;

namespace Common
{
    //游戏的入口，整个游戏的启动以及全局公共参数的管理
    public class AppController : MonoBehaviour
    {
        private static AppController m_Instance = null;
        private const string csControllerPrefabName = "AppController";

        /// <summary>
        /// Frame-rate level is the index into this table: level 0 gives 30 fps and level 1 gives 60
        /// fps.
        /// </summary>
        int[] m_frameRateMobile = { 30, 60 };
        /// <summary>
        /// Written to QualitySettings.vSyncCount each time a mobile frame rate is applied.
        /// </summary>
        int m_vSyncCount;

        public TGameServerBase JoinServerInfo { get; private set; }

        /// <summary>
        /// Backing field for GameSign; it is static, so it is shared by every caller whether or not
        /// an instance exists.
        /// </summary>
        static string _gs;
        public static string GameSign
        {
            get { return _gs; }
            private set
            {
                // Before a non-empty sign is replaced, analytics records the time spent under it.
                // Assigning the same sign again still runs both analytics calls.
                if (!string.IsNullOrEmpty(_gs))
                {
                    GA.TimeElapsedInGame(_gs);
                }
                _gs = value;
                GA.OnGameSignChanged();
            }
        }
        /// <summary>
        /// Re-parsed on every read. A null or unrecognised sign yields GameType.Unknown.
        /// </summary>
        public static GameType GameType => GameSigns.Parse(GameSign);

        private static EventQueue m_MainEventQueue;
        /// <summary>
        /// Registered lazily on first access, which may be the first Update. After that the same
        /// queue is reused.
        /// </summary>
        public static EventQueue MainEventQueue
        {
            get
            {
                if (m_MainEventQueue == null)
                {
                    m_MainEventQueue = EventDispatcher.Instance.RegisterQueue("Main");
                    m_MainEventQueue.Name = "EQ_Main";
                }

                return m_MainEventQueue;
            }
        }

        public RoomType EnterRoomType { get; private set; }
        public bool IsReplay { get; private set; }
        public bool IsLegacyReplay { get; private set; }

        public Nornerio.ResourceManager.AssetPackage.AssetDepsConfig assetDeps;

        void Awake()
        {
            Configs.readCustomOnlineConfigs();
            TextLog.g_LogType = 49;
            // Debug builds, or the g_IsLogMessage config flag, OR two extra bits onto the base
            // TextLog mask. Unity's own logger is disabled in every build.
            if (Debug.isDebugBuild || Configs.g_IsLogMessage)
            {
                TextLog.g_LogType |= 2;
                TextLog.g_LogType |= 8;
            }
            Debug.unityLogger.logEnabled = false;

            // Passing -1 restores the level that matches the frame rate stored in the game
            // archive.
            SetTargetFrameRate(-1);

            // The FPS tester is added at most once, and only when FPSTester.isShow is set.
            if (FPSTester.isShow && GetComponent<FPSTester>() == null)
            {
                this.gameObject.AddComponent<FPSTester>();
            }

            DOTween.Init();

            Screen.sleepTimeout = SleepTimeout.NeverSleep;

            Components.MemoryTool.QualityHelper.SetConfigedQualityLevel();

            GA.SetLoginTypeDimension(GA.LoginStatus.NotLogin);

            DeviceInfoReporter.ReportChannel2GA();
        }

        private void Start()
        {
            SceneLoader.Instance.OnSceneLoad.Subscribe(OnSceneLoad);
            SceneLoader.Instance.OnSceneUnload.Subscribe(OnSceneUnload);
            SceneLoader.Instance.OnSceneLoadFinish.Subscribe(OnSceneLoaded);
            SceneLoader.Instance.LoadGlobals();

            // 测试场景在此启动
            if (Application.isEditor || Configs.g_IsLoadTestScene)
            {
                SceneLoader.Instance.LoadGlobalTest();
            }
        }


        /// <summary>
        /// 设置刷新频率
        /// </summary>
        /// <param name="level">
        /// 0 低档画质：30帧
        /// 1 中档画质：60帧
        /// -1 读取合适等级 
        /// </param>
        public void SetTargetFrameRate(int level = -1)
        {
            if (FeatureConfig.IsMobile)
            {
                if (level < 0)
                {
                    level = GetFrameRateLevel();
                }
                else
                {
                    level = Mathf.Min(m_frameRateMobile.Length - 1, level);
                }

                QualitySettings.vSyncCount = m_vSyncCount;
                Application.targetFrameRate = m_frameRateMobile[level];
                Components.App.gameArchive.FrameRate = m_frameRateMobile[level];
            }
        }

        /// <summary>
        /// Maps the archived frame rate back to a level. An archived 60 gives 1. A value that is
        /// not in the table, such as 45, gives a match index of -1, which Max raises to level 0 (30
        /// fps). Off mobile the result is 0.
        /// </summary>
        public int GetFrameRateLevel() 
        {
            if (FeatureConfig.IsMobile)
            {
                return Mathf.Max(0, GetFrameRateMatchIdx());
            }
            return 0;
        }

        private int GetFrameRateMatchIdx()
        {
            for (var i = 0; i < m_frameRateMobile.Length; i++)
            {
                if (m_frameRateMobile[i] == Components.App.gameArchive.FrameRate)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// The game archive is saved on every scene unload, not only when the app quits.
        /// </summary>
        void OnSceneUnload(SceneType scene)
        {
            PopupConfig.UnloadScene(scene);
            Components.App.gameArchive.saveData();
        }

        /// <summary>
        /// Both notifications are published before PopupConfig.LoadScene runs, with LastSceneName
        /// as the scene being left.
        /// </summary>
        private void OnSceneLoad(SceneType scene)
        {
            Components.App.viewModelPubsub.Publish(new SwitchSceneViewModel(SceneLoader.Instance.LastSceneName, scene));
            App.Topics.Publish(new SceneChangeTopic()
            {
                From = SceneLoader.Instance.LastSceneName,
                To = scene
            });
            PopupConfig.LoadScene(scene);
        }

        /// <summary>
        /// Runs once loading has finished, which is after OnSceneLoad has published
        /// SceneChangeTopic for the same switch.
        /// </summary>
        private void OnSceneLoaded(SceneType scene)
        {
            App.Topics.Publish(new SceneChangedTopic()
            {
                From = SceneLoader.Instance.LastSceneName,
                To = scene
            });
        }

        public event Action onAppQuit;

        /// <summary>
        /// Time is recorded under the current GameSign. The exit time is stored in milliseconds,
        /// because DateTime ticks are 100 ns and 10000 ticks make 1 ms. TextLog is closed before
        /// the onAppQuit handlers run.
        /// </summary>
        void OnApplicationQuit()
        {
            TextLog.writeLine(TLogType.ltLog, "OnDestroy");
            GA.RecordAllGameTimeInApp(AppController.GameSign);
            Components.App.gameArchive.LastExitAppTime = DateTime.Now.Ticks / 10000;
            TextLog.Close();
            onAppQuit?.Invoke();
        }

        /// <summary>
        /// Waits for the end of the current frame, logs, and then forces the process to quit.
        /// </summary>
        public async void genericQuit()
        {
            await new WaitForEndOfFrame();
            TextLog.writeLine(TLogType.ltLog, "genericQuit");
            UnityImport.ForceQuit();
        }
        


        /// <summary>
        /// Frame time is truncated to whole milliseconds: a deltaTime of 0.0166 s becomes 16.6 and
        /// then 16. OnUpdate subscribers receive that value after the queues have been pumped.
        /// </summary>
        void Update()
        {
            float msElapsedf = Time.deltaTime * 1000;
            long msElapsed = (long)msElapsedf;

            MainEventQueue.Update();
            TaskPool.Instance.Update();
            EventDispatcher.Instance.Update();
            OnUpdate?.Invoke(msElapsed);
        }

        public event Action<long> OnUpdate;
        
        /// <summary>
        /// First access loads the prefab synchronously, initialises the online game infos, and
        /// keeps the new object across scenes. It throws if the prefab has no AppController
        /// component.
        /// </summary>
        public static AppController Instance
        {
            get
            {
                if (!HasInstance)
                {
                    Configs.initOnlineGameInfos();
                    GameObject go = Instantiate((GameObject)Resources.Load(csControllerPrefabName), Vector3.zero, Quaternion.identity);
                    DontDestroyOnLoad(go);

                    m_Instance = go.GetComponent<AppController>();
                    if (m_Instance == null)
                    {
                        throw new UnityException("加载AppController失败！");
                    }
                }
                return m_Instance;
            }
        }

        public static bool HasInstance
        {
            get { return m_Instance != null; }
        }

        /// <summary>
        /// Coroutine form of Instance: it yields the load progress each frame until the asset is
        /// ready, then instantiates the prefab. It does nothing if an instance already exists.
        /// </summary>
        public static IEnumerator CreateInstanceAsync()
        {
            if (m_Instance == null)
            {
                Configs.initOnlineGameInfos();
                ResourceRequest req = Resources.LoadAsync(csControllerPrefabName);
                while (!req.isDone)
                {
                    yield return req.progress;
                }

                GameObject go = (GameObject)Instantiate(req.asset, Vector3.zero, Quaternion.identity);
                DontDestroyOnLoad(go);

                m_Instance = go.GetComponent<AppController>();
            }
        }



        /// <summary>
        /// The sign is stored and logged even when empty, but online game infos are synced only for
        /// a non-empty sign.
        /// </summary>
        static void SetGameSign(string gameSign)
        {
            GameSign = gameSign;
            TextLog.writeLine(TLogType.ltLog, "game sign: " + GameSign);

            if (string.IsNullOrEmpty(gameSign))
            {
                return;
            }
            Configs.syncOnlineGameInfos(GameSign);
        }

        /// <summary>
        /// From home, the disconnect sends the player back to home. Elsewhere, the room scene is
        /// reloaded, the reconnect view starts, and ReconnectServerEvent is published.
        /// </summary>
        public void ReconnectGameRoom()
        {
            if (Components.App.database.isInHome)
            {
                ReconnectView.Instance.ReturnToHomeWhenDisconnect();
            }
            else
            {
                SceneLoader.Instance.Load(SceneType.RoomScene, false);
                ReconnectView.Instance.ReconnectStart(10, 3);
                Components.App.Topics.Publish(new ReconnectServerEvent());
            }
        }

        /// <summary>
        /// The sign switches to Home only when FeatureConfig.IsProjectIntegrated is set.
        /// </summary>
        public void LoadServerScene()
        {
            SceneLoader.Instance.Load(SceneType.Home, false);
            if (FeatureConfig.IsProjectIntegrated)
            {
                SetGameSign(GameSigns.Home);
            }
        }

        /// <summary>
        /// Skips the setter when the sign already matches, so analytics is not asked to close and
        /// reopen a timing for the same game.
        /// </summary>
        public void InitGameSign()
        {
            var gameSign = FeatureConfig.ProjectGameSign;
            if (GameSign != gameSign)
            {
                SetGameSign(gameSign);
            }
        }

        public void EntranceSceneAwake()
        {
            CutScene.Hide();

            InitGameSign();
        }

        /// <summary>
        /// The old room-scene controller is destroyed before the new join data and flags are set,
        /// and only then is the room scene loaded. The returned AsyncOperation tracks that load.
        /// </summary>
        public AsyncOperation JoinGameServer(string gameSign, TGameServerBase joinedServer, RoomType roomType,
            bool isReplay = false, bool isLegacyReplay = false)
        {
            TextLog.writeLine(TLogType.ltLog, "JoinGameServer->" + gameSign + "," + roomType.ToString());

            Components.App.controllerHub.DestroySceneController(SceneType.RoomScene);
            IsReplay = isReplay;
            IsLegacyReplay = isLegacyReplay;
            SetJoinGameData(gameSign, joinedServer, roomType);
            return SceneLoader.Instance.Load(SceneType.RoomScene, true);
        }

        /// <summary>
        /// Unlike InitGameSign, this always goes through SetGameSign, even when the sign is
        /// unchanged.
        /// </summary>
        public void SetJoinGameData(string gameSign, TGameServerBase joinedServer, RoomType roomType)
        {
            EnterRoomType = roomType;
            SetGameSign(gameSign);
            JoinServerInfo = joinedServer.deepCopy();
        }

        public void SetRoomTypeAndField(RoomType roomType, SpeedModeFieldInfo field, bool showCutScene)
        {
            EnterRoomType = roomType;

            if (showCutScene)
            {
                ShowCutScene(null, roomType, null, field);
            }
        }

        /// <summary>
        /// When serverInfo is null, JoinServerInfo is used, so it must already have been set, for
        /// example by SetJoinGameData. In speed mode, a field's display name and multiple replace
        /// the server's values.
        /// </summary>
        void ShowCutScene(Action onShown, RoomType roomType, TGameServerBase serverInfo, SpeedModeFieldInfo fieldInfo)
        {
            CutScene cs = CutScene.Show(onShown);
            if (serverInfo == null)
            {
                serverInfo = JoinServerInfo;
            }
            string name = serverInfo.m_ServerName;
            string multiple = serverInfo.m_Multiple.ToString();
            uint multipleNum = (uint)serverInfo.m_Multiple;
            if (roomType == RoomType.SPEED_MODE && fieldInfo != null)
            {
                name = fieldInfo.DisplayName;
                multiple = fieldInfo.multiple.ToString();
                multipleNum = (uint) fieldInfo.multiple;
            }
            cs.SetEnterRoom(roomType, name, multiple, (int)multipleNum);
        }

        public TLoginInfo getUserLoginInfo()
        {
            return Components.App.database.LoginUser;
        }

        public void ExitHallToHome()
        {
            IsReplay = false;
            LoadServerScene();
        }

        public static void SetGameSignForTest(string gameSign)
        {
            GameSign = gameSign;
        }
        
        /// <summary>
        /// pause == false means the app has come back to the foreground. Only then are launch
        /// parameters re-read. The topic carries true on resume.
        /// </summary>
        private void OnApplicationPause(bool pause)
        {
            if (!pause)
            {
                HandleLaunchParms();
            }
            
            App.Topics.Publish(new AppResumeTopic(!pause));
        }
        
        /// <summary>
        /// Last launch URL and clipboard text seen, so the same input is not turned into a task
        /// again on a later resume.
        /// </summary>
        private string launch_url;
        private string clipboard;

        public void HandleLaunchParms()
        {
            var url = SystemAPI.getLaunchUrl();
            // The last handled link is remembered so the same link is not queued twice. A null
            // link from the platform is skipped.
            if (!string.Equals(url, launch_url) && !string.IsNullOrEmpty(url))
            {
                if (Uri.TryCreate(url, UriKind.Absolute, out Uri uri))
                {
                    // The URL is remembered only when it parses as an absolute URI, whatever its
                    // scheme.
                    launch_url = url;
                    if (uri.Scheme.Equals("hjdpokergames", StringComparison.OrdinalIgnoreCase))
                    {
                        var id = uri.Host;
                        var segments = uri.Segments;
                        var model = getValidSegment(segments, 1, segments.Length);
                        var cmd = getValidSegment(segments, 2, segments.Length);
                        var parms = uri.Query;
                        if (parms.Length > 0)
                        {
                            parms = UnityWebRequest.UnEscapeURL(parms.Substring(1));
                        }

                        TaskPool.Instance.Add(id, model, cmd, parms);
                        App.Topics.Publish(new ActionLaunchAppTaskTopic(ActionLaunchAppTaskTopic.Type.UrlScheme, id, model, cmd));
                    }
                }
            }

            var cb = SystemAPI.getClipBoard();
            if (!cb.Equals(clipboard) && !string.IsNullOrEmpty(cb))
            {
                clipboard = cb;
                // The expected format is "#NORNERIO#id.model.cmd#params". Only the first two '#' fields
                // are used.
                if (clipboard.StartsWith("#NORNERIO#", StringComparison.CurrentCultureIgnoreCase))
                {
                    // Both the system clipboard and the local copy are cleared, so the same text
                    // is not picked up again.
                    SystemAPI.setClipBoard(string.Empty);
                    var tasks = clipboard.Substring(5).Split(new[] {'#'}, StringSplitOptions.RemoveEmptyEntries);
                    clipboard = string.Empty;
                    if (tasks.Length > 0)
                    {
                        // The first '#' field is split on dots: "a.b" gives id "a", model "b" and
                        // cmd null. Unlike the URL path, a task is skipped here when the pool
                        // already holds a matching one.
                        var keys = tasks[0].Split('.');
                        var id = keys.Length > 0 ? keys[0] : null;
                        var model = keys.Length > 1 ? keys[1] : null;
                        var cmd = keys.Length > 2 ? keys[2] : null;
                        if (id != null && !TaskPool.Instance.Contains(id, model, cmd))
                        {
                            TaskPool.Instance.Add(id, model, cmd, tasks.Length > 1 ? tasks[1] : string.Empty);
                            App.Topics.Publish(new ActionLaunchAppTaskTopic(ActionLaunchAppTaskTopic.Type.Clipboard, id, model, cmd));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uri segments keep a trailing '/' on every segment except the last, so that slash is
        /// removed from inner ones. For example, with segments "/", "m/" and "c", index 1 gives
        /// "m", index 2 gives "c" unchanged, and index 3 gives an empty string.
        /// </summary>
        string getValidSegment(string[] raw, int index, int totalLength)
        {
            if (index > totalLength - 1)
            {
                return string.Empty;
            }

            if (index == totalLength - 1)
            {
                return raw[index];
            }

            return raw[index].Remove(raw[index].Length - 1);
        }
    }
}
