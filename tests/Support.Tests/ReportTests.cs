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
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityTelemetry;
using Xunit;

namespace Support.Tests
{
    /// <summary>
    /// The app's reports (UniReport's reporters, the telemetry senders and their config), its audio (the player hub, the
    /// settings panel's volumes and mutes saved in the archive, the tagged clips AudioManager plays) and its camera
    /// (CameraManager over the Cinemachine brain, as the camera hyperlink and the global scene's controllers ask).
    /// </summary>
    [Collection("Unity engine")]
    public class ReportTests
    {
        static ReportTests()
        {
            // As scene Main starts: the GA and Unity reporters, and Backtrace outside the editor.
            App.uniReport.Init();
        }

        static void Set(object target, string field, object value) =>
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)!.SetValue(target, value);

        static void Call(object target, string method, params object[] args) =>
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)!.Invoke(target, args);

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
            var reporters = App.uniReport.GetReporters().ToArray();
            Assert.Contains(reporters, r => r is ReporterGA);
            Assert.Contains(reporters, r => r is ReporterUnity);
            var backtrace = Assert.Single(reporters.OfType<ReporterBacktrace>());

            // GAImportUpdate's patch time: a GA design event and a log line, both with the path and the value.
            var lines = Logged(() => App.uniReport.Report(new[] { "Version", "PatchTime" }, 12.5f));
            Assert.Contains(lines, l => l.StartsWith("[GA] design Version:PatchTime = 12.5"));
            Assert.Contains("[UniReport] Version,PatchTime = 12.5", lines);
            // TimeZoneCheck's critical log: GA files it under Log and its severity; Backtrace takes errors only.
            lines = Logged(() => App.uniReport.Log("zone", Severity.Critical));
            Assert.Contains(lines, l => l.StartsWith("[GA] design Log:Critical:zone"));
            Assert.Contains(lines, l => l.StartsWith("[Backtrace] Critical zone"));
            Assert.DoesNotContain(Logged(() => App.uniReport.Log("fine", Severity.Info)), l => l.StartsWith("[Backtrace]"));

            // After an auth the crash reports carry the username (BacktraceApp); the login's own attributes are added.
            using (new BacktraceApp().Init(App.Topics, App.viewModelPubsub, App.database, App.dataUpdater))
                App.Topics.Publish(new AuthSuccessTopic(null, "ann"));
            lines = Logged(() => App.uniReport.Report(new InvalidOperationException("boom"), ("nornerio.step", "login")));
            var crash = Assert.Single(lines, l => l.StartsWith("[Backtrace]"));
            Assert.Contains("boom", crash);
            Assert.Contains("nornerio.username=ann", crash);
            Assert.Contains("nornerio.step=login", crash);
            Assert.Contains("nornerio.step=login", lines);
            Assert.NotNull(backtrace);

            // A statistics event goes out as one server event, its path joined with commas.
            var seen = new List<ActionStatisticsEventTopic>();
            using (App.Topics.Subscribe<ActionStatisticsEventTopic>(seen.Add))
                App.uniReport.ReportStatisticsEvent("pay", "buy", "Timeout");
            var id = Assert.Single(seen).ToEdnKeyValues().First().Item2.ToString();
            Assert.Contains("pay,buy,Timeout", id);
        }

        /// <summary>A local telemetry backend: answers a path's status code and keeps what was posted to it.</summary>
        sealed class Backend : IDisposable
        {
            readonly HttpListener _listener = new();
            public readonly List<(string path, string type, string body)> Posts = new();
            public readonly string Root;

            public Backend()
            {
                var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                var port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                Root = $"http://127.0.0.1:{port}/";
                _listener.Prefixes.Add(Root);
                _listener.Start();
                new Thread(Serve) { IsBackground = true }.Start();
            }

            void Serve()
            {
                try
                {
                    while (true)
                    {
                        var c = _listener.GetContext();
                        var body = new StreamReader(c.Request.InputStream).ReadToEnd();
                        lock (Posts) Posts.Add((c.Request.Url!.AbsolutePath, c.Request.ContentType, body));
                        c.Response.StatusCode = int.Parse(c.Request.Url.AbsolutePath.Trim('/'));
                        c.Response.Close();
                    }
                }
                catch (Exception) { }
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
            List<string> lines = null;
            lines = Logged(() => Assert.Equal(SendResult.Success, Send(new FailoverSender(Http(500), Http(204), Http(200)), 2)));
            Assert.Equal(new[] { "/500", "/204" }, backend.Paths());
            Assert.All(backend.Posts, p => Assert.Equal(("text/plain", "a:1|c"), (p.type, p.body)));
            Assert.Contains(lines, l => l.StartsWith("[GA] design Reporter:SendFailed:500 = 0"));
            // A client error means the backend got it: no other backend is tried, nor is it retried.
            backend.Posts.Clear();
            Assert.Equal(SendResult.Cancelled, Send(new FailoverSender(Http(404), Http(204))));
            Assert.Equal(new[] { "/404" }, backend.Paths());
            // All failing gives the last one's answer (retried later); none, or shut down, gives up.
            Assert.Equal(SendResult.RetryableFailure, Send(new FailoverSender(Http(503), Http(502))));
            Assert.Equal(SendResult.Cancelled, Send(new FailoverSender()));
            var shut = new FailoverSender(Http(204));
            shut.Shutdown();
            backend.Posts.Clear();
            Assert.Equal(SendResult.Cancelled, Send(shut));
            Assert.Empty(backend.Paths());
        }

        [Fact]
        public void TheTelemetryConfigFromTheServerPicksTheBackendsTheAppsMetricsGoTo()
        {
            var cache = CacheHelper.GetFullPath("telemetry_config.json");
            using var backend = new Backend();
            using var grafana = new ReporterGrafana(new TelemetryConfig());
            try
            {
                File.Delete(cache);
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
                var post = Sent();
                Assert.Equal("/204", post.path);
                Assert.Contains("conn_message_recv_count:1|c", post.body);
                Assert.Contains("conn:ws", post.body);
                Assert.Contains("host:h1", post.body);
            }
            finally
            {
                File.Delete(cache);
            }
        }

        static readonly UnityEngine.Audio.AudioMixer Mixer = new() { name = "RootAudioMixer" };
        static bool _audioWired;

        /// <summary>The root mixer and the archive's handlers on the player hub, as App.CreateSubmodules joins them.</summary>
        static void WireAudioSettings()
        {
            if (_audioWired) return;
            _audioWired = true;
            typeof(App).GetField("_globalAudioMixer", BindingFlags.Static | BindingFlags.NonPublic)!.SetValue(null, new AudioMixerController(Mixer));
            T Handler<T>(string name) where T : Delegate =>
                (T)Delegate.CreateDelegate(typeof(T), typeof(App).GetMethod(name, BindingFlags.Static | BindingFlags.NonPublic)!);
            App.audioPlayer.onSetAudioSourceOn += Handler<Action<AudioGroupType, bool>>("OnAudioMuteConfigChanged");
            App.audioPlayer.onSetAudioSourceVolume += Handler<Action<AudioGroupType, float>>("OnAudioVolumeConfigChanged");
        }

        /// <summary>The settings as a first start has them: every group on at full volume.</summary>
        static void DefaultAudioSettings()
        {
            foreach (var group in new[] { AudioGroupType.Sound, AudioGroupType.BGM, AudioGroupType.Rtc })
            {
                App.audioPlayer.SetAudioGroupOn(group, true);
                App.audioPlayer.SetAudioGroupVolume(group, 1f);
            }
        }

        static float MixerVolume(string name) => Mixer.GetFloat(name, out var value) ? value : float.NaN;

        [Fact]
        public void TheSettingsPanelsVolumesAndMutesReachTheMixerAndAreSaved()
        {
            WireAudioSettings();
            DefaultAudioSettings();
            var panel = new SettingPanelCtrler();
            var clicks = new List<ActionClickTopic>();
            try
            {
                using (App.Topics.Subscribe<ActionClickTopic>(clicks.Add))
                {
                    // The panel's volume slider: the group's volume, in the mixer in dB, saved for the next start.
                    Call(panel, "AudioVolumeChange", AudioGroupType.Sound, 0.5f);
                    Assert.Equal(0.5f, App.audioPlayer.GetAudioVolume(AudioGroupType.Sound));
                    Assert.Equal(Mathf.Log10(Mathf.Lerp(0.0001f, 1f, 0.5f)) * 20, MixerVolume("SoundVolume"), 3);
                    Assert.Equal(0.5f, new Common.GameArchive().soundVolume);
                    // Its mute switch: the group goes off, the mixer to -80 dB, and the click is reported.
                    Call(panel, "OnSwitchMute", AudioGroupType.BGM, false);
                    Assert.False(App.audioPlayer.IsAudioGroupOn(AudioGroupType.BGM));
                    Assert.Equal(-80f, MixerVolume("BGMVolume"), 3);
                    Assert.False(new Common.GameArchive().isMusicOpened);
                    Assert.Equal(ClickId.ClickSettingToggle, Assert.Single(clicks).ClickId);
                    // A volume set while muted is kept but stays silent until the group is on again.
                    Call(panel, "AudioVolumeChange", AudioGroupType.BGM, 0.8f);
                    Assert.Equal(-80f, MixerVolume("BGMVolume"), 3);
                    Call(panel, "OnSwitchMute", AudioGroupType.BGM, true);
                    Assert.True(App.audioPlayer.IsAudioGroupOn(AudioGroupType.BGM));
                    Assert.Equal(Mathf.Log10(Mathf.Lerp(0.0001f, 1f, 0.8f)) * 20, MixerVolume("BGMVolume"), 3);
                    Assert.Equal((0.8f, true), (new Common.GameArchive().musicVolume, new Common.GameArchive().isMusicOpened));
                    // Voice chat is not in the mixer: its volume and mute go to the RTC service.
                    Call(panel, "AudioVolumeChange", AudioGroupType.Rtc, 0.3f);
                    Call(panel, "OnSwitchMute", AudioGroupType.Rtc, false);
                    Assert.Equal((0.3f, true), (Components.RTCService.RtcCommon.AudioVol, Components.RTCService.RtcCommon.AudioIsMute));
                    Assert.Equal((0.3f, false), (new Common.GameArchive().rtcVolume, new Common.GameArchive().isRtcOpened));
                }
            }
            finally
            {
                DefaultAudioSettings();
            }
        }

        [Fact]
        public void ATaggedClipPlaysOnTheSourceOfItsTypeWhileItsGroupIsOn()
        {
            WireAudioSettings();
            DefaultAudioSettings();
            // The audio database (its clips config) and the clips behind its addresses.
            var win = AudioClip.Create("win", 2 * 44100, 1, 44100, false);
            var bgm = AudioClip.Create("bgm", 60 * 44100, 1, 44100, false);
            Resources.Register("audio/win", win);
            Resources.Register("audio/bgm", bgm);
            var config = ScriptableObject.CreateInstance<AudioDatabaseClipsConfig>();
            config.audioItems.Add(new AudioItem { audioId = "win", tags = new[] { "default", "sound-effect-win" }, audioClip = new AssetReference("audio/win"), length = 2 });
            config.audioItems.Add(new AudioItem { audioId = "bgm", tags = new[] { "default", "bgm" }, audioClip = new AssetReference("audio/bgm"), length = 60 });
            var database = new GameObject("AudioDatabase");
            database.SetActive(false);
            Set(database.AddComponent<AudioDatabase>(), "config", config);
            database.SetActive(true);
            // A scene's sources, one per type, each on its group.
            var holder = new GameObject("Audio");
            holder.SetActive(false);
            Set(holder.AddComponent<AudioSourceCreator>(), "audioSourceTypes", new[] {
                new AudioSourceCreator.AudioSourceTypePair { sourceType = AudioSourceType.Sound, groupType = AudioGroupType.Sound },
                new AudioSourceCreator.AudioSourceTypePair { sourceType = AudioSourceType.BGM, groupType = AudioGroupType.BGM } });
            holder.SetActive(true);
            var sound = App.audioPlayer.GetAudioSource(AudioSourceType.Sound);
            var music = App.audioPlayer.GetAudioSource(AudioSourceType.BGM);
            try
            {
                Assert.Same(holder.transform, sound.transform.parent);
                Assert.Equal(2f, App.AudioManager.PlayOneShot(AudioTag.SoundEffectWin));
                Assert.True(sound.isPlaying);
                Assert.False(music.isPlaying);
                // With its group off a sound is not played; a loop is set up but waits for the group.
                sound.Stop();
                App.audioPlayer.SetAudioGroupOn(AudioGroupType.Sound, false);
                App.AudioManager.PlayOneShot(AudioTag.SoundEffectWin);
                Assert.False(sound.isPlaying);
                App.audioPlayer.SetAudioGroupOn(AudioGroupType.BGM, false);
                App.AudioManager.PlayLoop(AudioTag.Bgm);
                Assert.Equal((bgm, true, false), (music.clip, music.loop, music.isPlaying));
                App.audioPlayer.SetAudioGroupOn(AudioGroupType.BGM, true);
                Assert.True(music.isPlaying);
                App.audioPlayer.IsMuteAll = true;
                Assert.False(music.isPlaying);
                App.audioPlayer.IsMuteAll = false;
                Assert.True(music.isPlaying);
            }
            finally
            {
                App.audioPlayer.IsMuteAll = false;
                DefaultAudioSettings();
                UnityEngine.Object.DestroyImmediate(holder);
                UnityEngine.Object.DestroyImmediate(database);
            }
            // The scene's sources leave the hub with it.
            Assert.Null(App.audioPlayer.GetAudioSource(AudioSourceType.Sound));
        }

        static CameraManager _cameras;

        /// <summary>The global scene's camera rig: the main camera with its brain, and the presets' virtual cameras, idle at priority 0.</summary>
        static CameraManager Cameras()
        {
            if (_cameras != null) return _cameras;
            var start = new Thread(Engine.Start);
            start.Start(); start.Join();
            var rig = new GameObject("CameraManager");
            rig.SetActive(false);
            var mainCam = new GameObject("MainCamera");
            mainCam.transform.SetParent(rig.transform, false);
            mainCam.AddComponent<Camera>();
            mainCam.AddComponent<CinemachineBrain>();
            var presets = new GameObject("CameraPresets").AddComponent<CameraPresets>();
            presets.transform.SetParent(rig.transform, false);
            Set(presets, "cams", new[] { CameraPresetHelper.Home3D, CameraPresetHelper.Transfer, CameraPresetHelper.RoomAvatarSlope(1) }.Select(preset =>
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
            var statuses = new List<CameraPreset>();
            object Link(string edn) => Clj.Read(edn);
            using (App.Topics.Subscribe<CameraStatus>(s => statuses.Add(s.Preset)))
            {
                // The camera hyperlink (LegacySSEAndHyperlinkContext): the preset and, for a seat's shot, its view index.
                CameraManager.UpdateCamera(Link("{:camera-preset :Home3D}"));
                Assert.Equal("CM Home3D-0", Shown());
                CameraManager.UpdateCamera(Link("{:camera-preset :RoomAvatarSlope :view-idx 1 :camera-action :open}"));
                Assert.Equal("CM " + CameraPresetHelper.RoomAvatarSlope(1), Shown());
                Assert.Equal(CameraPresetHelper.RoomAvatarSlope(1), cm.CurrentCameraPreset);
                // Asking again for the camera shown changes nothing.
                Assert.False(cm.Require(cm.CameraIdHub.GetCamera(CameraPresetHelper.RoomAvatarSlope(1))));
                // The global scene's inserted look goes on top and its reset gives the screen back.
                var insert = new InsertCamLookCtrler().Init();
                insert.PushCam(CameraPresetHelper.Transfer);
                Assert.Equal("CM Transfer-0", Shown());
                insert.ResetCam();
                insert.ResetCam();
                Assert.Equal("CM " + CameraPresetHelper.RoomAvatarSlope(1), Shown());
                // Closing the seat's shot returns to the one asked for before it.
                CameraManager.UpdateCamera(Link("{:camera-preset :RoomAvatarSlope :view-idx 1 :camera-action :close}"));
                Assert.Equal("CM Home3D-0", Shown());
                // A shot with a duration closes itself.
                CameraManager.UpdateCamera(Link("{:camera-preset :Transfer :duration 30}"));
                Assert.Equal("CM Transfer-0", Shown());
                for (var i = 0; i < 100 && statuses.Last() != CameraPresetHelper.Home3D; i++) { Thread.Sleep(5); Engine.Step(); }
                Assert.Equal("CM Home3D-0", Shown());
            }
            Assert.Equal(new[] { CameraPresetHelper.Home3D, CameraPresetHelper.RoomAvatarSlope(1), CameraPresetHelper.Transfer,
                CameraPresetHelper.RoomAvatarSlope(1), CameraPresetHelper.Home3D, CameraPresetHelper.Transfer, CameraPresetHelper.Home3D }, statuses);
            // A preset the scene has no camera for is refused.
            Assert.ThrowsAny<Exception>(() => cm.CameraIdHub.GetCamera(CameraPresetHelper.MatchBoardCloseup));
        }
    }
}
