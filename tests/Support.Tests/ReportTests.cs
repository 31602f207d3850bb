using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using Cinemachine;
using Components;
using Components.Audio;
using Components.Cam;
using Components.GlobalScene;
using Components.ResourceDatabase;
using Components.Topic;
using Components.Topic.ActionTopic;
using Components.UniReport;
using Components.UniReport.Reporter;
using GameBase;
using Nornerio.Bamboo.PubSub;
using Nornerio.Bamboo.UniReport;
using Nornerio.ClojureTool;
using Nornerio.CoreData.Prop;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityTelemetry;
using Xunit;
using static Support.Tests.UnityTestHost;

namespace Support.Tests
{
    /// <summary>
    /// The app's reports (UniReport's reporters, the telemetry senders and their config), its audio (the settings
    /// panel's volumes and mutes in the mixer and the archive, the tagged clips AudioManager plays on their sources), its
    /// camera (CameraManager over the Cinemachine brain, as the camera hyperlink and the global scene ask) and the
    /// global scene's prop order.
    /// </summary>
    [Collection("Unity engine")]
    public class ReportTests
    {
        // As scene Main starts: the GA and Unity reporters, and Backtrace outside the editor.
        static ReportTests() => App.uniReport.Init();

        static void Call(object target, string method, params object[] args) =>
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)!.Invoke(target, args);

        /// <summary>A component as a scene holds it: its serialized field set before it wakes.</summary>
        static GameObject Awoken<T>(string name, string field, object value) where T : Component
        {
            var go = new GameObject(name);
            go.SetActive(false);
            Set(go.AddComponent<T>(), field, value);
            go.SetActive(true);
            return go;
        }

        static List<string> Logged(Action act)
        {
            var lines = new List<string>();
            void Handler(string condition, string stackTrace, LogType type) { lock (lines) lines.Add(condition); }
            Application.logMessageReceived += Handler;
            try { act(); } finally { Application.logMessageReceived -= Handler; }
            lock (lines) return lines.ToList();
        }

        [Fact]
        public void AReportReachesGaAndTheLogAndAnExceptionCarriesTheUserToTheCrashReporter()
        {
            Assert.Single(App.uniReport.GetReporters().OfType<ReporterBacktrace>());
            // GAImportUpdate's patch time: a GA design event and a log line, both with the path and the value.
            var lines = Logged(() => App.uniReport.Report(new[] { "Version", "PatchTime" }, 12.5f));
            Assert.Contains(lines, l => l.StartsWith("[GA] design Version:PatchTime = 12.5"));
            Assert.Contains("[UniReport] Version,PatchTime = 12.5", lines);
            // TimeZoneCheck's critical log: GA files it under Log and its severity; Backtrace takes errors only.
            lines = Logged(() => App.uniReport.Log("zone", Severity.Critical));
            Assert.Contains(lines, l => l.StartsWith("[GA] design Log:Critical:zone"));
            Assert.Contains(lines, l => l.StartsWith("[Backtrace] Critical zone"));
            Assert.DoesNotContain(Logged(() => App.uniReport.Log("fine", Severity.Info)), l => l.StartsWith("[Backtrace]"));
            // The store's buy: a design event, and a resource sink for an in-game price only.
            lines = Logged(() => Components.Prop.GAImportProp.BuyPropSeedSucc("s1", 30, SeedPriceType.Gem));
            Assert.Contains(lines, l => l.StartsWith("[GA] design prop:store:Buy:True:s1"));
            Assert.Contains(lines, l => l.StartsWith("[GA] resource Sink 30 gem buy-prop:s1"));
            Assert.DoesNotContain(Logged(() => Components.Prop.GAImportProp.BuyPropSeedSucc("s1", 6, SeedPriceType.Money)), l => l.StartsWith("[GA] resource"));

            // After an auth the crash reports carry the username (BacktraceApp); the caller's attributes are added.
            var topics = new PubSub();
            using (new BacktraceApp().Init(topics, App.viewModelPubsub, App.database, App.dataUpdater))
                topics.Publish(new AuthSuccessTopic(null, "ann"));
            lines = Logged(() => App.uniReport.Report(new InvalidOperationException("boom"), ("nornerio.step", "login")));
            var crash = Assert.Single(lines, l => l.StartsWith("[Backtrace]"));
            Assert.All(new[] { "boom", "nornerio.username=ann", "nornerio.step=login" }, part => Assert.Contains(part, crash));
            Assert.Contains("nornerio.step=login", lines);

            // A statistics event goes out as one server event, its path joined with commas.
            var seen = new List<ActionStatisticsEventTopic>();
            using (App.Topics.Subscribe<ActionStatisticsEventTopic>(seen.Add))
                App.uniReport.ReportStatisticsEvent("pay", "buy", "Timeout");
            Assert.Contains("pay,buy,Timeout", Assert.Single(seen).ToEdnKeyValues().First().Item2.ToString());
        }

        /// <summary>A local telemetry backend: answers the status code its path names and keeps what was posted.</summary>
        sealed class Backend : IDisposable
        {
            readonly HttpListener _listener = new();
            public readonly List<(string path, string type, string body)> Posts = new();
            public readonly string Root;
            public Backend()
            {
                var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                Root = $"http://127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}/";
                probe.Stop();
                _listener.Prefixes.Add(Root);
                _listener.Start();
                new Thread(() => { try { while (true) Answer(_listener.GetContext()); } catch (Exception) { } }) { IsBackground = true }.Start();
            }
            void Answer(HttpListenerContext c)
            {
                var body = new StreamReader(c.Request.InputStream).ReadToEnd();
                lock (Posts) Posts.Add((c.Request.Url!.AbsolutePath, c.Request.ContentType, body));
                c.Response.StatusCode = int.Parse(c.Request.Url.AbsolutePath.Trim('/'));
                c.Response.Close();
            }
            public string[] Paths() { lock (Posts) return Posts.Select(p => p.path).ToArray(); }
            public void Dispose() => _listener.Close();
        }

        [Fact]
        public void TelemetryTriesItsBackendsInTurnUntilOneTakesIt()
        {
            using var backend = new Backend();
            ISender Http(int status) => new BestHttpTelemetrySender(new Uri(backend.Root + status), "text/plain");
            var data = Encoding.UTF8.GetBytes("xxa:1|c");
            SendResult Send(FailoverSender sender, int offset = 0) => sender.SendAsync(data, offset, data.Length - offset, CancellationToken.None).Result;

            // A server error moves on to the next backend (and GA hears of it); a success ends the round.
            var lines = Logged(() => Assert.Equal(SendResult.Success, Send(new FailoverSender(Http(500), Http(204), Http(200)), 2)));
            Assert.Equal(new[] { "/500", "/204" }, backend.Paths());
            Assert.All(backend.Posts, p => Assert.Equal(("text/plain", "a:1|c"), (p.type, p.body)));
            Assert.Contains(lines, l => l.StartsWith("[GA] design Reporter:SendFailed:500 = 0"));
            // A client error means the backend got it: no other backend is tried, nor is it retried.
            Assert.Equal(SendResult.Cancelled, Send(new FailoverSender(Http(404), Http(204))));
            Assert.Equal(new[] { "/500", "/204", "/404" }, backend.Paths());
            // All failing gives the last one's answer (retried later); none, or shut down, gives up.
            Assert.Equal((SendResult.RetryableFailure, SendResult.Cancelled), (Send(new FailoverSender(Http(503), Http(502))), Send(new FailoverSender())));
            var shut = new FailoverSender(Http(204));
            shut.Shutdown();
            Assert.Equal((SendResult.Cancelled, 5), (Send(shut), backend.Paths().Length));
        }

        [Fact]
        public void TheTelemetryConfigFromTheServerPicksTheBackendsTheAppsMetricsGoTo()
        {
            var cache = CacheHelper.GetFullPath("telemetry_config.json");
            using var backend = new Backend();
            using var grafana = new ReporterGrafana(new TelemetryConfig());
            File.Delete(cache);
            try
            {
                // As TelemetryApp joins them: the provider's changes are applied to the telemetry reporter.
                var provider = new TelemetryConfigProvider().Init();
                Assert.Same(TelemetryConfig.Default, provider.Current);
                var changes = new List<TelemetryConfig>();
                provider.OnConfigChanged += changes.Add;
                provider.OnConfigChanged += grafana.Apply;
                // The dynamic config's "telemetry" entry: only HTTP backends carry metrics; a channel off keeps none.
                var edn = "{:metrics {:backend [{:uri \"" + backend.Root + "204\" :protocol \"http\"} {:uri \"127.0.0.1:9\" :protocol \"udp\"} {:protocol \"http\"}]"
                    + " :flush-interval-s 1 :batch-size 1} :log {:enable false :backend [{:uri \"" + backend.Root + "200\" :protocol \"http\"}]} :count-io? false}";
                provider.Refresh(Clj.Read(edn));
                var config = Assert.Single(changes);
                Assert.Same(config, provider.Current);
                Assert.Equal((1, 1, true, false), (config.Metrics.FlushIntervalSeconds, config.Metrics.BatchSize, config.Metrics.Enable, config.CountIo));
                Assert.Equal(new[] { "http", "udp" }, config.Metrics.Backends.Select(b => b.Protocol));
                Assert.False(config.Log.Enable);
                // The same config again, or none, changes nothing; the next start reads it from the cache.
                provider.Refresh(Clj.Read(edn));
                provider.Refresh(null);
                Assert.Single(changes);
                Assert.Equal(JsonUtility.ToJson(config), JsonUtility.ToJson(new TelemetryConfigProvider().Init().Current));
                // ConnTelemetryTracker's count reaches the metrics backend with its name and labels; logs go nowhere.
                grafana.Increment("conn_message_recv_count", new[] { ("conn", "ws") }.With(("host", "h1")));
                grafana.Log(UnityTelemetry.Log.LogLevel.Warning, "slow", new[] { ("module", "network-diagnose") });
                (string path, string type, string body) Sent() { lock (backend.Posts) return backend.Posts.FirstOrDefault(p => p.body.Contains("conn_message_recv_count")); }
                for (var i = 0; i < 60 && Sent().body == null; i++) Thread.Sleep(100);
                Assert.Equal("/204", Sent().path);
                Assert.All(new[] { "conn_message_recv_count:1|c", "conn:ws", "host:h1" }, part => Assert.Contains(part, Sent().body));
                Assert.DoesNotContain("/200", backend.Paths());
            }
            finally { File.Delete(cache); }
        }

        static readonly UnityEngine.Audio.AudioMixer Mixer = new() { name = "RootAudioMixer" };
        static bool _audioWired;

        /// <summary>The root mixer and the archive's handlers on the player hub as App.CreateSubmodules joins them, and
        /// the settings of a first start: every group on at full volume.</summary>
        static void AudioSettings()
        {
            if (!_audioWired)
            {
                _audioWired = true;
                typeof(App).GetField("_globalAudioMixer", BindingFlags.Static | BindingFlags.NonPublic)!.SetValue(null, new AudioMixerController(Mixer));
                T Handler<T>(string name) where T : Delegate =>
                    (T)Delegate.CreateDelegate(typeof(T), typeof(App).GetMethod(name, BindingFlags.Static | BindingFlags.NonPublic)!);
                App.audioPlayer.onSetAudioSourceOn += Handler<Action<AudioGroupType, bool>>("OnAudioMuteConfigChanged");
                App.audioPlayer.onSetAudioSourceVolume += Handler<Action<AudioGroupType, float>>("OnAudioVolumeConfigChanged");
            }
            App.audioPlayer.IsMuteAll = false;
            foreach (var group in new[] { AudioGroupType.Sound, AudioGroupType.BGM, AudioGroupType.Rtc })
            {
                App.audioPlayer.SetAudioGroupOn(group, true);
                App.audioPlayer.SetAudioGroupVolume(group, 1f);
            }
        }

        static float Decibels(string name) => Mixer.GetFloat(name, out var value) ? value : float.NaN;
        static float Decibels(float volume) => Mathf.Log10(Mathf.Lerp(0.0001f, 1f, volume)) * 20;

        [Fact]
        public void TheSettingsPanelsVolumesAndMutesReachTheMixerAndAreSaved()
        {
            AudioSettings();
            var panel = new SettingPanelCtrler();
            var clicks = new List<ActionClickTopic>();
            try
            {
                using var _ = App.Topics.Subscribe<ActionClickTopic>(clicks.Add);
                // The panel's volume slider: the group's volume, in the mixer in dB, saved for the next start.
                Call(panel, "AudioVolumeChange", AudioGroupType.Sound, 0.5f);
                Assert.Equal(0.5f, App.audioPlayer.GetAudioVolume(AudioGroupType.Sound));
                Assert.Equal(Decibels(0.5f), Decibels("SoundVolume"), 3);
                Assert.Equal(0.5f, new Common.GameArchive().soundVolume);
                // Its mute switch: the group goes off, the mixer to -80 dB, and the click is reported.
                Call(panel, "OnSwitchMute", AudioGroupType.BGM, false);
                Assert.False(App.audioPlayer.IsAudioGroupOn(AudioGroupType.BGM));
                Assert.Equal(-80f, Decibels("BGMVolume"), 3);
                Assert.False(new Common.GameArchive().isMusicOpened);
                Assert.Equal(ClickId.ClickSettingToggle, Assert.Single(clicks).ClickId);
                // A volume set while muted is kept but stays silent until the group is on again.
                Call(panel, "AudioVolumeChange", AudioGroupType.BGM, 0.8f);
                Assert.Equal(-80f, Decibels("BGMVolume"), 3);
                Call(panel, "OnSwitchMute", AudioGroupType.BGM, true);
                Assert.Equal(Decibels(0.8f), Decibels("BGMVolume"), 3);
                Assert.Equal((0.8f, true), (new Common.GameArchive().musicVolume, new Common.GameArchive().isMusicOpened));
                // Voice chat is not in the mixer: its volume and mute go to the RTC service.
                Call(panel, "AudioVolumeChange", AudioGroupType.Rtc, 0.3f);
                Call(panel, "OnSwitchMute", AudioGroupType.Rtc, false);
                Assert.Equal((0.3f, true), (Components.RTCService.RtcCommon.AudioVol, Components.RTCService.RtcCommon.AudioIsMute));
                Assert.Equal((0.3f, false), (new Common.GameArchive().rtcVolume, new Common.GameArchive().isRtcOpened));
            }
            finally { AudioSettings(); }
        }

        [Fact]
        public void ATaggedClipPlaysOnTheSourceOfItsTypeWhileItsGroupIsOn()
        {
            AudioSettings();
            // The audio database's clips config and the clips at its addresses.
            var bgm = AudioClip.Create("bgm", 60 * 44100, 1, 44100, false);
            Resources.Register("audio/win", AudioClip.Create("win", 2 * 44100, 1, 44100, false));
            Resources.Register("audio/bgm", bgm);
            var config = ScriptableObject.CreateInstance<AudioDatabaseClipsConfig>();
            config.audioItems.Add(new AudioItem { tags = new[] { "default", "sound-effect-win" }, audioClip = new AssetReference("audio/win"), length = 2 });
            config.audioItems.Add(new AudioItem { tags = new[] { "default", "bgm" }, audioClip = new AssetReference("audio/bgm"), length = 60 });
            config.audioItems.Add(new AudioItem { tags = new[] { "default", "vo-listen" }, audioClip = new AssetReference("audio/win"), length = 2 });
            var database = Awoken<AudioDatabase>("AudioDatabase", "config", config);
            // A scene's sources, one per type, each on its group.
            var holder = Awoken<AudioSourceCreator>("Audio", "audioSourceTypes", new[] {
                new AudioSourceCreator.AudioSourceTypePair { sourceType = AudioSourceType.Sound, groupType = AudioGroupType.Sound },
                new AudioSourceCreator.AudioSourceTypePair { sourceType = AudioSourceType.BGM, groupType = AudioGroupType.BGM } });
            var (sound, music) = (App.audioPlayer.GetAudioSource(AudioSourceType.Sound), App.audioPlayer.GetAudioSource(AudioSourceType.BGM));
            try
            {
                Assert.Same(holder.transform, sound.transform.parent);
                Assert.Equal(2f, App.AudioManager.PlayOneShot(AudioTag.SoundEffectWin));
                Assert.Equal((true, false), (sound.isPlaying, music.isPlaying));
                // A ready hand's voice line plays once, not as a loop.
                sound.Stop();
                var listen = Awoken<ZZMJ.View.ListenStateView>("listen", "selfHand", new GameObject("hand").AddComponent<Mahjong.TileHand>());
                Call(listen.GetComponent<ZZMJ.View.ListenStateView>(), "UpdateModel", new Mahjong.ListenStateModel { seat = TSeatType.stBottom, isListen = true, playSound = true }, 0f);
                Assert.Equal((true, false), (sound.isPlaying, sound.loop));
                // With its group off a sound is not played; a loop is set up but waits for the group, and mute-all.
                sound.Stop();
                App.audioPlayer.SetAudioGroupOn(AudioGroupType.Sound, false);
                App.AudioManager.PlayOneShot(AudioTag.SoundEffectWin);
                Assert.False(sound.isPlaying);
                App.audioPlayer.SetAudioGroupOn(AudioGroupType.BGM, false);
                App.AudioManager.PlayLoop(AudioTag.Bgm);
                Assert.Equal((bgm, true, false), (music.clip, music.loop, music.isPlaying));
                bool Playing(Action act) { act(); return music.isPlaying; }
                Assert.Equal((true, false, true), (Playing(() => App.audioPlayer.SetAudioGroupOn(AudioGroupType.BGM, true)),
                    Playing(() => App.audioPlayer.IsMuteAll = true), Playing(() => App.audioPlayer.IsMuteAll = false)));
            }
            finally
            {
                AudioSettings();
                UnityEngine.Object.DestroyImmediate(holder);
                UnityEngine.Object.DestroyImmediate(database);
            }
            // The scene's sources leave the hub with it.
            Assert.Null(App.audioPlayer.GetAudioSource(AudioSourceType.Sound));
        }

        static CameraManager _cameras;

        /// <summary>The global scene's camera rig: the main camera with its brain, and the presets' cameras idle at priority 0.</summary>
        static CameraManager Cameras()
        {
            if (_cameras != null) return _cameras;
            UnityTestHost.StartEngine();
            var rig = new GameObject("CameraManager");
            rig.SetActive(false);
            var mainCam = new GameObject("MainCamera", typeof(Camera), typeof(CinemachineBrain));
            mainCam.transform.SetParent(rig.transform, false);
            var presets = new GameObject("CameraPresets").AddComponent<CameraPresets>();
            presets.transform.SetParent(rig.transform, false);
            Set(presets, "cams", new[] { CameraPresetHelper.Home3D, CameraPresetHelper.Transfer, CameraPresetHelper.RoomAvatarSlope(1),
                CameraPresetHelper.Home3DAvatarCloseup, CameraPresetHelper.MatchBoardCloseup }.Select(preset =>
            {
                var vcam = new GameObject("CM " + preset).AddComponent<CinemachineVirtualCamera>();
                vcam.transform.SetParent(presets.transform, false);
                vcam.m_Priority = 0;
                return new CameraPresets.Item { preset = preset, camera = vcam };
            }).ToArray());
            _cameras = rig.AddComponent<CameraManager>();
            Set(_cameras, "uiCam", new GameObject("UICamera").AddComponent<Camera>());
            Set(_cameras, "mainCam", mainCam.GetComponent<Camera>());
            Set(_cameras, "presets", presets);
            rig.SetActive(true);
            Assert.Same(_cameras, CameraManager.CurrentInstance);
            return _cameras;
        }

        static string Shown()
        {
            Engine.Step();
            return Cameras().CurrentMainCamera.GetComponent<CinemachineBrain>().ActiveVirtualCamera?.Name;
        }

        [Fact]
        public void TheCameraASceneAsksForIsTheOneTheBrainShowsUntilItIsReleased()
        {
            var cm = Cameras();
            var (home, transfer, slope) = (CameraPresetHelper.Home3D, CameraPresetHelper.Transfer, CameraPresetHelper.RoomAvatarSlope(1));
            var statuses = new List<CameraPreset>();
            using (App.Topics.Subscribe<CameraStatus>(s => statuses.Add(s.Preset)))
            {
                // The camera hyperlink (LegacySSEAndHyperlinkContext): the preset and, for a seat's shot, its view index.
                CameraManager.UpdateCamera(Clj.Read("{:camera-preset :Home3D}"));
                Assert.Equal("CM Home3D-0", Shown());
                statuses.Clear();
                CameraManager.UpdateCamera(Clj.Read("{:camera-preset :RoomAvatarSlope :view-idx 1 :camera-action :open}"));
                Assert.Equal("CM " + slope, Shown());
                Assert.Equal(slope, cm.CurrentCameraPreset);
                // Asking again for the camera shown changes nothing.
                Assert.False(cm.Require(cm.CameraIdHub.GetCamera(slope)));
                // The global scene's inserted look goes on top and its reset gives the screen back.
                var insert = new InsertCamLookCtrler().Init();
                insert.PushCam(transfer);
                Assert.Equal("CM Transfer-0", Shown());
                insert.ResetCam();
                insert.ResetCam();
                Assert.Equal("CM " + slope, Shown());
                // Closing the seat's shot returns to the one asked for before it; a shot with a duration closes itself.
                CameraManager.UpdateCamera(Clj.Read("{:camera-preset :RoomAvatarSlope :view-idx 1 :camera-action :close}"));
                Assert.Equal("CM Home3D-0", Shown());
                CameraManager.UpdateCamera(Clj.Read("{:camera-preset :Transfer :duration 30}"));
                Assert.Equal("CM Transfer-0", Shown());
                for (var i = 0; i < 100 && statuses.Last() != home; i++) { Thread.Sleep(5); Engine.Step(); }
                Assert.Equal("CM Home3D-0", Shown());
            }
            Assert.Equal(new[] { slope, transfer, slope, home, transfer, home }, statuses);
            // After very many requests the priorities are packed down to 1..n, in their order.
            cm.CameraIdHub.GetCamera(home).Priority = int.MaxValue - 1;
            Assert.True(cm.Require(cm.CameraIdHub.GetCamera(transfer)));
            Assert.Equal((1, 2), (cm.CameraIdHub.GetCamera(home).Priority, cm.CameraIdHub.GetCamera(transfer).Priority));
            Assert.Equal("CM Transfer-0", Shown());
            cm.Dispose(cm.CameraIdHub.GetCamera(transfer));
            Assert.Equal("CM Home3D-0", Shown());
            // Releasing the last camera asked for leaves the brain's own pick, and a scene can ask again.
            cm.Dispose(cm.CameraIdHub.GetCamera(home));
            Assert.True(cm.Require(cm.CameraIdHub.GetCamera(home)));
            Assert.Equal("CM Home3D-0", Shown());
            // A preset the scene has no camera for is refused.
            Assert.ThrowsAny<Exception>(() => cm.CameraIdHub.GetCamera(CameraPresetHelper.WingmanCloseUp(true)));
        }

        [Fact]
        public void DoubleClickingTheHomeAvatarTogglesItsCloseupAndACloseupElsewhereHidesTheControl()
        {
            var cm = Cameras();
            cm.Require(cm.CameraIdHub.GetCamera(CameraPresetHelper.Home3D));
            // The global scene's avatar camera control, its views and the topics it follows.
            var (views, topics, models) = (new PubSub(), new PubSub(), new List<Home3D.ThemeAvatarTouchUIView.Model>());
            views.Subscribe<Home3D.ThemeAvatarTouchUIView.Model>(models.Add);
            var control = new ThemeAvatarCamCtrler { parent = new QueuedModelingViewController(views) };
            using var _ = control.SubscribeTopics(topics);
            topics.Publish(new CameraStatus { Preset = cm.CurrentCameraPreset });
            Assert.True(models.Last().isShow);
            models.Last().onDoubleClick();
            Assert.Equal("CM Home3DAvatarCloseup-0", Shown());
            models.Last().onDoubleClick();
            Assert.Equal("CM Home3D-0", Shown());
            // A closeup of something else (the match board) hides the control until the camera leaves it.
            var board = cm.CameraIdHub.GetCamera(CameraPresetHelper.MatchBoardCloseup);
            cm.Require(board);
            topics.Publish(new CameraStatus { Preset = cm.CurrentCameraPreset });
            Assert.False(models.Last().isShow);
            cm.Dispose(board);
            topics.Publish(new CameraStatus { Preset = cm.CurrentCameraPreset });
            Assert.True(models.Last().isShow);
        }

        [Fact]
        public void ThePropsOfTheSceneTheUserIsInComeFirstThenByTheirTypesLevelByLevel()
        {
            PropType T(string name, int level, int sortIdx) => new PropType { typeName = name, typeLevel = level, sortIdx = sortIdx };
            Property P(string id, params PropType[] types) => new Property { propId = id, types = types.Length == 0 ? null : types };
            // As the package and the store sort: a type matched to the user's scene puts its props on top; then each
            // level in turn: a type before none, a higher sort index first, then by name.
            var sorter = new PropTypesSorter(t => t?.typeName == "here");
            var props = new List<Property> { P("none"), P("card", T("card", 0, 1)), P("card+", T("card", 0, 5)), P("bg", T("bg", 0, 1)),
                P("here", T("avatar", 0, 1), T("here", 1, 0)), P("card+x", T("card", 0, 5), T("x", 1, 0)) };
            props.Sort(sorter.SortPropByTypes);
            Assert.Equal(new[] { "here", "card+x", "card+", "bg", "card", "none" }, props.Select(p => p.propId));
        }
    }
}
