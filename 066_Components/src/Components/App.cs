/*
 * Acts as the process-wide service hub: static fields build shared services such as the data
 * center, the pub-sub buses, the audio hub and the input manager when the class is first touched.
 * Init wires them together at startup. It builds the DI container, registers topic apps on the
 * Topics bus and the view-model bus, starts the Clj system, and hooks Dispose to app quit.
 * Subscriptions collected in _disposables are released together by Dispose. The audio setting
 * handlers write values into gameArchive and push them to the mixer or the RTC layer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AppIntegrated;
using Common;
using Components.Audio;
using Components.DataCenter;
using Components.EventHubSystem;
using Components.ResourceDatabase;
using Components.RTCService;
using Components.TopicModel;
using Components.UniShare;
using Components.Update;
using Components.WorldInput;
using Nornerio.Bamboo.Debug;
using Nornerio.Bamboo.PubSub;
using Nornerio.CoreData.Hyperlink;
using Nornerio.ResourceManager;
using Nornerio.ResourceManager.AssetPackage;
using PokerGames.Common.Generic;
using UniRx;
using Unity;


namespace Components
{
    public static partial class App
    {
        public static readonly Logger logger = DebugLogger.Create();
        public static readonly GlobalDataCenter database = new GlobalDataCenter();
        public static readonly DataBaseUpdater dataUpdater = new DataBaseUpdater();
        public static readonly GameArchive gameArchive = new GameArchive();
        public static readonly UniReport.UniReport uniReport = UniReport.UniReport.Instance;
        public static readonly ControllerHub controllerHub = new ControllerHub();
        /// <summary>
        /// Within one file, static initializers run in textual order, so controllerHub must stay
        /// declared above this line, and commonPubQueue and audioPlayer must stay below it.
        /// </summary>
        public static readonly PubSub viewModelPubsub =  controllerHub.vmPubsub;
        public static readonly IPubQueue commonPubQueue = viewModelPubsub.AddPubQueue();
        public static readonly PubSub Topics = new PubSub();
        public static readonly GameLoader GameLoader = new GameLoader();
        public static readonly HyperlinkOpenerHub openerHub = new HyperlinkOpenerHub();
        /// <summary>
        /// The audio hub publishes through an event hub on the view-model bus and logs through
        /// logger.Info, so both must already be initialized above this line.
        /// </summary>
        public static readonly AudioPlayerHub audioPlayer = new AudioPlayerHub(new EventHub(viewModelPubsub), logger.Info);
        public static readonly UpdateController VersionUpdate = new UpdateController();
        public static readonly PhysicsFeature.AccelerationController AccelerationController = new PhysicsFeature.AccelerationController();
        public static readonly TopicApp.GraphicRaycasterHub graphicRaycasterHub = TopicApp.GraphicRaycasterHub.Instant();
        public static readonly AssetPackageLoader assetPackageLoader = new AssetPackageLoader();
        public static readonly WorldInputManager WorldInputManager = new WorldInputManager(RenderContext.OnClick);
        public static readonly MemoryTool.MemoryManager memoryManager = new MemoryTool.MemoryManager();

        private static RealNameVerify.RealNameVerifyApp _realNameVerifyApp;
        private static AudioMixerController _globalAudioMixer;
        public static bool localEvent;

        public static IUnityContainer DIContainer { get; private set; }
        public static AppIntegrated.CljSystem CljSystem { get; private set; }

        public static Components.GlobalScene.GlobalSceneController GlobalSceneCtrler =>
            controllerHub.GetSceneController(SceneType.GlobalDefault) as Components.GlobalScene.GlobalSceneController;

        public static Components.GameEntrance.GameEntranceCtrler GameEntrance { get; private set; }
        public static SceneLoader SceneLoader => SceneLoader.Instance;
        /// <summary>
        /// Holds the subscription handles registered during Init; Dispose walks this list when the
        /// app quits.
        /// </summary>
        private static List<IDisposable> _disposables = new List<IDisposable>();

        /// <summary>
        /// Declared after audioPlayer, so the hub is already built when this initializer runs.
        /// </summary>
        public static readonly AudioManager AudioManager = new AudioManager(audioPlayer);

        public static HyperlinkOpeners.GameHyperlinkOpener GameHyperlinkOpener { get; private set; }
        public static Common.AppController appController => Common.AppController.Instance;
        public static AudioDatabase audioDatabase => AudioDatabase.Instance;
        public static UniShareClient uniShare { get; private set; }
        public static IResourceProvider ResourceProvider { get; private set; }
        public static ServerEvent.WebSocket.ConnWatcher WsWatcher { get; } =  new ServerEvent.WebSocket.ConnWatcher();
        /// <summary>
        /// Order matters: the DI container exists before submodules are created, and input is
        /// initialized before its per-frame UpdateLoop is attached to appController.OnUpdate. Topic
        /// apps are subscribed to Topics before CljSystem is created and initialized.
        /// </summary>
        public static void Init()
        {
            InitDIService();
            CreateSubmodules();
            WorldInputManager.Init();
            appController.OnUpdate += _ => WorldInputManager.UpdateLoop();
            SubscribeTopics();
            
            CljSystem = new CljSystem();
            CljSystem.InitSystem();

            //有些需要在后续subscribe reduxer结束后初始化render，故放在外界执行
            CljSceneBridge.CheckAndStartRender();
            
            // These handles join _disposables, so the quit handler registered below releases them.
            LegacyGameContext.Subscribe(Topics).AddTo(_disposables);
            new CljDataBaseUpdater(CljSystem, Topics).AddTo(_disposables);
            appController.onAppQuit += Dispose;
            InitDesignDomain();
        }

        /// <summary>
        /// Lazily builds the integrated resource provider: the first call awaits its Init and
        /// stores the result in ResourceProvider, and later calls return the stored provider.
        /// </summary>
        public static async Task<IResourceProvider> PreloadResource()
        {
            return ResourceProvider ?? (ResourceProvider = await new Components.ResourceProvider.IntegratedResourceProvider().Init());
        }

        public static void Dispose()
        {
            foreach (var disposable in _disposables)
            {
                disposable.Dispose();
            }
        }

        private static void InitDIService()
        {
            DIContainer = new UnityContainer().AutoRegisterTypes();
        }
				
        private static void SubscribeTopics()
        {
            // Each entry receives the same Topics bus, view-model bus, database and updater in its
            // Init, and entries are initialized in list order.
            var allTopicApps = new List<Components.TopicModel.ITopicApp>
            {
                new TopicApp.SyncDataAfterAuthApp(),
                new TopicApp.SyncDataBackgroundApp(),
                new TopicApp.ReportApp(),
                new Avatar.AvatarChooseApp(),
                new TopicApp.BetLevelApp.BetLevelMonitor(),
                new TopicApp.ScannerApp(),
                new TopicApp.GuideUIApp(),
                _realNameVerifyApp,
                new TopicApp.HyperlinkApp.HyperlinkTriggerApp(),
                new UniReport.Reporter.BacktraceApp(),
                new UniReport.Reporter.TelemetryApp(),
                new ServerEvent.ServerEventPlayer(),
                new YingYongBao.YingYongBaoDebugApp(),
                new GraphicsFeatureManager(SingletonSceneMonoBehaviour<Components.Cam.CameraManager>.CurrentInstance),
                new ManualUpdateCtrler(),
                new PerformanceAnalytics.PerformanceReportApp(),
                new NetworkDiagnosis.NetworkDiagnoseTool(),
                new Mahjong.TileLayoutApp(),
                new HyperlinkOpeners.GameHyperlinkAccelerator(),
            };
            
            Components.ServerEvent.ServerEventCommNew.Subscribe(Topics).AddTo(_disposables);
            Common.DeviceInfoReporter.Subscribe(Topics).AddTo(_disposables);

            GameLoader.Subscribe(Topics).AddTo(_disposables);
            gameArchive.Subscribe(Topics).AddTo(_disposables);
            
            // Routes QueueActionModel messages published on the view-model bus to its static
            // Subscriber.
            viewModelPubsub.Subscribe<Common.GameModel.QueueActionModel>(Common.GameModel.QueueActionModel.Subscriber);

            foreach (var topicApp in allTopicApps)
            {
                // Entries can be null, as _realNameVerifyApp is when it is unset; such entries are
                // skipped rather than initialized.
                if (topicApp == null)
                {
	                continue;
                }
                // A throwing Init is logged and skipped, so one failing app does not stop the rest
                // of the list; none of its subscriptions reach _disposables.
                try
                {
                    topicApp.Init(Topics, viewModelPubsub, database, dataUpdater).AddTo(_disposables);
                }
                catch (Exception exception)
                {
                    DebugWrapper.LogExceptionWithExtraMessage(exception, "topicApp init error");
                }
            }
        }

        private static void InitDesignDomain()
        {
            GameEntrance = new Components.GameEntrance.GameEntranceCtrler();
            GameEntrance.Subscribe(Topics);
        }

        private static void SaveVibrationConfig(bool isOn)
        {
            gameArchive.isVibrationOpened = isOn;
        }

        /// <summary>
        /// Stores the on/off flag in gameArchive and applies it. Sound and BGM reapply the stored
        /// volume with mute set to the inverse of isOn, while Rtc only toggles
        /// RtcCommon.AudioIsMute. Any other group type throws.
        /// </summary>
        private static void OnAudioMuteConfigChanged(Audio.AudioGroupType type, bool isOn)
        {
            switch (type)
            {
                case Audio.AudioGroupType.Sound:
                    gameArchive.isSoundOpened = isOn;
                    _globalAudioMixer.SetVolume(type, gameArchive.soundVolume, !isOn);
                    break;
                case Audio.AudioGroupType.BGM:
                    gameArchive.isMusicOpened = isOn;
                    _globalAudioMixer.SetVolume(type, gameArchive.musicVolume, !isOn);
                    break;
                case Audio.AudioGroupType.Rtc:
                    gameArchive.isRtcOpened = isOn;
                    RtcCommon.AudioIsMute = !isOn;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, "never stored");
            }
        }

        /// <summary>
        /// Stores the new volume and applies it while keeping the current mute state from
        /// gameArchive. For example, BGM at 0.5 while music is off calls SetVolume(BGM, 0.5, true),
        /// so the level is saved but stays muted. Rtc volume goes straight to RtcCommon.AudioVol.
        /// </summary>
        private static void OnAudioVolumeConfigChanged(Audio.AudioGroupType type, float volume)
        {
            switch (type)
            {
                case Audio.AudioGroupType.Sound:
                    gameArchive.soundVolume = volume;
                    _globalAudioMixer.SetVolume(type, volume, !gameArchive.isSoundOpened);
                    break;
                case Audio.AudioGroupType.BGM:
                    gameArchive.musicVolume = volume;
                    _globalAudioMixer.SetVolume(type, volume, !gameArchive.isMusicOpened);
                    break;
                case Audio.AudioGroupType.Rtc:
                    gameArchive.rtcVolume = volume;
                    RtcCommon.AudioVol = volume;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, "never stored");
            }
        }

        /// <summary>
        /// With zero or one item, returns that item or null without querying the database.
        /// Otherwise returns the first item tagged for the current avatar's gender, falling back to
        /// the first item. For example, [A(Gender_Male), B(Gender_Female)] with a female avatar
        /// returns B, and a list with no gender tags returns A.
        /// </summary>
        private static AudioItem SelectAudioItem(IEnumerable<AudioItem> items)
        {
            if (items.Count() <= 1)
            {
                return items.FirstOrDefault();
            }

            // Any gender other than sxMale maps to the female tag.
            var genderTag = database.GetCurrentAvatarGender() == GameBase.TSex.sxMale ? "Gender_Male" : "Gender_Female";

            return items.FirstOrDefault(i => i.tags.Contains(genderTag))
                ?? items.FirstOrDefault();
        }
    }
}
