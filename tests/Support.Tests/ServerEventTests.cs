/*
 * Drives the server-event pipeline against the app's real statics and checks what comes out. A
 * static constructor runs once per run: it prepares the Clojure runtime, routes every report into
 * one shared list, and gives the data updater the app database. Most tests push EDN through the
 * comm stream, hand the mapped data to a fresh controller or player, and assert on published
 * topics, queued tasks and recorded report paths. The rest cover neighbouring parts: model-pipe
 * clearing, the on-disk stream config, upload retry and error reporting, the hyperlink and guide
 * apps, SSE reconnection against a local listener, and drag-listener registration. App state such
 * as the database, opener hub and report list persists between tests, so assertions compare counts
 * or filter by ids one test alone uses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Components;
using Components.Cam;
using Components.ServerEvent;
using Components.ServerEvent.View;
using Components.Topic;
using Components.WorldInput;
using GameBase;
using Nornerio.Bamboo.PubSub;
using Nornerio.Bamboo.UniReport;
using Nornerio.ClojureTool;
using Nornerio.CoreData.Events;
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using Nornerio.CoreData.Pattern.Clojure;
using Nornerio.Protocol.HTTP;
using Nornerio.Protocol.ResponseProtocol;
using UniRx;
using Xunit;

namespace Support.Tests
{
    /// <summary>
    /// The server's pushed events as the app takes them: EDN text through ServerEventCommNew's stream, read into
    /// ServerEventData the way the legacy SSE context maps it, handed to ServerEventController, played by
    /// ServerEventPlayer; and the client's own event reports that ride on them.
    /// </summary>
    [Collection("Unity engine")]
    public class ServerEventTests
    {
        /// <summary>
        /// Every reported id path, joined with commas, for the whole run; it is never cleared, so
        /// readers compare counts before and after or filter by a statistic id only one test uses.
        /// Each access takes the lock.
        /// </summary>
        static readonly List<string> Reports = new();

        static ServerEventTests()
        {
            // The runtime is booted and clojure.edn loaded here, before any test pushes EDN text.
            Clj.Boot(Clj.Mode._JIT);
            Clj.Require("clojure.edn");
            // Registered once, so every report from every test in the class lands in Reports
            // through Recorder.
            App.uniReport.Register(new Recorder());
            // The database App.CreateSubmodules hands the updater (its Init also starts network syncs, left out here).
            typeof(Components.DataCenter.DataBaseUpdater).GetField("DB", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(App.dataUpdater, App.database);
        }

        class Recorder : IReporter
        {
            /// <summary>
            /// The value is dropped and only the path is kept; for example, path ServerEvent,
            /// st-ops, action_receive-direct-event, Default is stored as
            /// "ServerEvent,st-ops,action_receive-direct-event,Default".
            /// </summary>
            public void Report(string[] idPath, float value) { lock (Reports) Reports.Add(string.Join(",", idPath)); }
            public void Log(string message, Severity severity) { }
        }

        /// <summary>
        /// Matches the id only as a middle segment between two commas, so "st-ops" finds
        /// "ServerEvent,st-ops,action_show-direct-event,Default" but not a path that starts or ends
        /// with it.
        /// </summary>
        static string[] ReportsOf(string statisticId) { lock (Reports) return Reports.Where(r => r.Contains("," + statisticId + ",")).ToArray(); }

        /// <summary>No user is logged in, so an upload stops at the token and never reaches a host.</summary>
        static void NoLogin() => App.database.SetLoginInfo(default);

        /// <summary>
        /// The pushed EDN text as the stream hands it on, mapped as LegacySSEAndHyperlinkContext maps it (to
        /// IServerEvent, read as the type its id names, then cast to ServerEventData). Pushed while no controller
        /// lives, since a controller forwards the stream to App.CljSystem, which only App.Init makes.
        /// </summary>
        static ServerEventData Pushed(string edn)
        {
            var got = new List<object>();
            // The subscription only lives for the dispatch call, so what lands in got is what the
            // stream emitted during that call; Assert.Single fails on none or several.
            using (ServerEventCommNew.EventStream.Subscribe(got.Add)) ServerEventCommNew.DispatchRawEvent(edn);
            return (ServerEventData)Assert.Single(got).MapTo<IServerEvent>();
        }

        static ReceivedServerEventTopic Receive(ServerEventController controller, ServerEventData data)
        {
            ReceivedServerEventTopic topic = null;
            // topic stays null if the controller publishes nothing, which makes IsType fail; if it
            // published several, the last one would be kept.
            using (App.Topics.Subscribe<ReceivedServerEventTopic>(t => topic = t)) controller.HandleServerEventData(data);
            return Assert.IsType<ReceivedServerEventTopic>(topic);
        }

        /// <summary>
        /// Each test builds its own controller on a fresh PubSub and disposes it through its using
        /// declaration.
        /// </summary>
        static ServerEventController Controller() => new ServerEventController(new PubSub());

        [Fact]
        public void APushedEventIsRecordedAndPublishedWithItsHandlersQueuedView()
        {
            NoLogin();
            var data = Pushed(@"{:event/type :direct :event/effect-type :event.effect-type/basic :event/message ""hello""
                :event/show {:show/duration 3000 :show/event-replayable true}}");
            // One tuple assert checks the type, the effect type and the replayable flag from
            // :show/event-replayable together.
            Assert.Equal((ServerEventType.Direct, ServerEventEffectType.Basic, true), (data.Type, data.EffectType, data.Show.IsReplayable));
            // An event type with a class of its own is read as it; so is an effect whose handler reads its class.
            Assert.IsType<Nornerio.CoreData.Events.Extends.ServerBigWinEventData>(Pushed("{:event/type :big-win :event/message \"w\"}"));
            Assert.IsType<Nornerio.CoreData.Events.Extends.ServerFriendHomeEventData>(Pushed("{:event/type :direct :event/effect-type :event.effect-type/friend-home :event/message \"f\"}"));
            using var controller = Controller();
            var topic = Receive(controller, data);

            // No pipe was sent, so the direct event with the basic effect gets "left-middle", as
            // the table in the next test also shows.
            Assert.Equal((data, "left-middle"), (topic.RawServerEventData, data.Show.PipeId));
            // Receipt stores the event with the updater as replayable, since its show data said
            // so.
            Assert.Contains(App.dataUpdater.GetReplayServerEvents(), e => e.data == data);

            // .Result blocks until the queue tasks are built; exactly one task is expected for the
            // one message.
            var task = Assert.Single(topic.GetQueueTasks(data).Result);
            var model = Assert.IsType<Components.ServerEvent.View.EventSimpleView.Model>(task.Model);
            // DurationMs carries :show/duration unchanged (3000), and the task goes to the head of
            // the event's pipe.
            Assert.Equal(("hello", 3000, "left-middle", EnqueueType.Head), (model.Message, model.DurationMs, task.PipeId, task.EnqueueType));
        }

        [Fact]
        public void TheEffectPicksThePipeAndTheEventsShowSettingsOverrideIt()
        {
            NoLogin();
            // Without an effect type the event type decides; an explicit effect wins over it.
            var expected = new[] { ("{:event/type :task-progress}", "task-and-task-reward"), ("{:event/type :broadcast}", "Broadcast"),
                ("{:event/type :enter-server}", "DeskCharacter"), ("{:event/type :rank/sign-up}", "full-screen"),
                ("{:event/type :broadcast :event/effect-type :event.effect-type/drops}", "non-blocking"),
                ("{:event/type :direct :event/effect-type :event.effect-type/gifts}", "center"), ("{:event/type :direct}", "left-middle"),
                ("{:event/type :direct :event/effect-type :event.effect-type/reward}", "Reward") };
            // All events are mapped first, while no controller exists yet.
            var plain = expected.Select(e => Pushed(e.Item1)).ToArray();
            // A pipe and an enqueue type sent by the server are kept and reach the queued view; a task of a private
            // pipe queues behind the others; an empty message queues nothing.
            var both = Pushed(@"{:event/type :direct :event/effect-type :event.effect-type/basic :event/message ""m""
                :event/show {:show/pipe-id ""mine"" :show/enqueue-type :enqueue-type/head}}");
            var own = Pushed(@"{:event/type :direct :event/effect-type :event.effect-type/basic :event/message ""m"" :event/show {:show/pipe-id ""mine""}}");
            var empty = Pushed("{:event/type :direct :event/effect-type :event.effect-type/basic}");
            // The default handler's own pipe (by effect level) is scoped under the event's, except the shared ones;
            // a non-blocking event keeps all its tasks in its own pipe.
            var levels = new[] { "{:show/effect-level 5}", "{:show/effect-level 100}", "{:show/effect-level 5 :show/pipe-id \"non-blocking\"}" }
                .Select(show => Pushed("{:event/type :direct :event/message \"m\" :event/show " + show + "}")).ToArray();
            using var controller = Controller();

            // The pipes are compared in push order, so each EDN line is checked against its own
            // expected pipe.
            Assert.Equal(expected.Select(e => e.Item2), plain.Select(d => Receive(controller, d).RawServerEventData.Show.PipeId));
            var task = Assert.Single(Receive(controller, both).GetQueueTasks(both).Result);
            Assert.Equal(("mine", "mine", EnqueueType.Head), (both.Show.PipeId, task.PipeId, task.EnqueueType));
            // A private pipe with no enqueue type sent queues at the tail.
            Assert.Equal(EnqueueType.Tail, Assert.Single(Receive(controller, own).GetQueueTasks(own).Result).EnqueueType);
            // No message yields null, not an empty list.
            Assert.Null(Receive(controller, empty).GetQueueTasks(empty).Result);
            // Effect level 5 scopes the handler's "center" pipe under the event's "left-middle" as
            // "left-middle-center"; level 100 and an explicit "non-blocking" pipe both put the
            // task in "non-blocking".
            Assert.Equal(new[] { "left-middle-center", "non-blocking", "non-blocking" },
                levels.Select(d => Assert.Single(Receive(controller, d).GetQueueTasks(d).Result).PipeId));
        }

        /// <summary>Holds every publish until the test lets it go.</summary>
        class HeldView : ISubscriber
        {
            public readonly TaskCompletionSource<bool> Gate = new();
            /// <summary>
            /// Every publish returns the same gate task, so the first model pushed stays pending
            /// until Gate completes.
            /// </summary>
            public Task HandleTopic(object topic) => Gate.Task;
            /// <summary>
            /// Declaring object makes every topic type reach this view.
            /// </summary>
            public IEnumerable<Type> GetSupportTopics() => new[] { typeof(object) };
        }

        [Fact]
        public void ClearingAPipeCompletesTheModelsItDropsUnsent()
        {
            var (pubsub, view) = (new PubSub(), new HeldView());
            pubsub.Subscribe(view);
            var pipe = new Components.GlobalScene.ModelPipe(pubsub);
            // The first push reaches the view and waits on the gate; the second can only wait in
            // the pipe behind it.
            pipe.SeqPushAsTask(new object());
            var queued = pipe.SeqPushAsTask(new object());
            // ClearAll drops the waiting model, and its task completes even though the view never
            // got it.
            pipe.ClearAll();
            Assert.True(queued.IsCompleted);
            // Releases the first publish so nothing stays pending after the test.
            view.Gate.SetResult(true);
        }

        [Fact]
        public void EventOperationsAreReportedUnderTheEventsStatisticId()
        {
            NoLogin();
            var data = Pushed(@"{:event/type :direct :event/effect-type :event.effect-type/basic :event/message ""m""
                :event/statistic-id ""st-ops"" :event/show {:show/effect-level 0}}");
            var plain = Pushed("{:event/type :direct :event/message \"m\"}");
            using var controller = Controller();
            var topic = Receive(controller, data);
            // Receipt alone adds exactly one line under the event's statistic id.
            Assert.Equal(new[] { "ServerEvent,st-ops,action_receive-direct-event,Default" }, ReportsOf("st-ops"));
            // Building the queue tasks is what reports the show, which is why it comes second and
            // is checked with Last.
            topic.GetQueueTasks(data).Wait();
            Assert.Equal("ServerEvent,st-ops,action_show-direct-event,Default", ReportsOf("st-ops").Last());

            // Events without a statistic id report under NoStatisticId; other tests add the same
            // line, so only the growth by one is checked.
            int Plain() { lock (Reports) return Reports.Count(r => r == "ServerEvent,NoStatisticId,action_receive-direct-event,Default"); }
            var before = Plain();
            Receive(controller, plain);
            Assert.Equal(before + 1, Plain());
        }

        [Fact]
        public void ThePlayerParksEventsUntilTheCameraShowsTheirConditionAndDropsExpiredOnes()
        {
            NoLogin();
            var topics = new PubSub();
            // The second PubSub is the model bus, which these assertions do not read.
            using var app = new ServerEventPlayer().Init(topics, new PubSub(), App.database, App.dataUpdater);
            var played = new List<string>();
            // The play callback records the message and queues nothing, so played lists exactly
            // what the player let through, in order.
            void Push(string edn) => topics.Publish(new ReceivedServerEventTopic(Pushed(edn), d =>
                { lock (played) played.Add(d.Message); return Task.FromResult<List<QueueTask>>(null); }));
            void Camera(CameraPresetType type) => topics.Publish(new CameraStatus { Preset = new CameraPreset(type) });

            // An event with no conditions plays at once; the next three are parked.
            Push("{:event/type :direct :event/message \"now\" :event/show {}}");
            Push("{:event/type :direct :event/message \"home\" :event/show {:show/conditions [:show.condition/home]}}");
            // Same condition as "home" but with :show/expired-at set, and it is never played, even
            // when the home camera shows.
            Push("{:event/type :direct :event/message \"gone\" :event/show {:show/conditions [:show.condition/home] :show/expired-at 1}}");
            Push("{:event/type :direct :event/message \"game\" :event/show {:show/conditions [:show.condition/playing-game]}}");
            Assert.Equal(new[] { "now" }, played);

            // This preset meets neither home nor playing-game, so nothing parked is released.
            Camera(CameraPresetType.RoomAvatarHonor);
            Assert.Equal(new[] { "now" }, played);
            // Home3D releases "home" but not "gone".
            Camera(CameraPresetType.Home3D);
            Assert.Equal(new[] { "now", "home" }, played);
            Camera(CameraPresetType.RoomMainCamera);
            // RoomMainCamera releases "game"; going back to Home3D plays neither "home" again nor
            // "gone".
            Camera(CameraPresetType.Home3D);
            Assert.Equal(new[] { "now", "home", "game" }, played);
        }

        [Fact]
        public void AConfigPushedInAnEventSwitchesTheStreamProtocolAndIsKeptOnDisk()
        {
            // DynamicConfig.HandleEvent is what the open stream runs on every event (the stream itself needs a login).
            var config = typeof(ServerEventCommNew).GetNestedType("DynamicConfig", BindingFlags.NonPublic);
            // HandleEvent and _config are static, so they are invoked and set with a null target.
            var handle = config.GetMethod("HandleEvent");
            var cached = config.GetField("_config", BindingFlags.NonPublic | BindingFlags.Static);
            var file = CacheHelper.GetFullPath("_dynamic_config_comm_");
            // Returns the raw object the stream emitted, before any mapping; it is null if nothing
            // was emitted.
            object Event(string edn) { object got = null; using (ServerEventCommNew.EventStream.Subscribe(o => got = o)) ServerEventCommNew.DispatchRawEvent(edn); return got; }
            // The finally deletes the config file and clears the cache, so later tests start from
            // the default with websocket enabled.
            try
            {
                // With no config cached or stored, websocket is the protocol.
                Assert.True(ServerEventCommNew.IsEnableWebsocket());
                // The :db/update in :event/when-received sets :event-protocol to "sse", which
                // turns websocket off.
                handle.Invoke(null, new[] { Event(@"{:event/type :direct :event/when-received [{:db/update {:dynamic-config {:comm {:event-protocol ""sse""}}}}]}") });
                Assert.False(ServerEventCommNew.IsEnableWebsocket());
                // An event whose when-received holds only a hyperlink leaves the protocol as it
                // was.
                handle.Invoke(null, new[] { Event("{:event/type :direct :event/when-received [{:hyperlink/type :x}]}") });
                Assert.False(ServerEventCommNew.IsEnableWebsocket());
                // The next run reads it back from the file.
                cached.SetValue(null, null);
                // The setting was written to the cache file, and with _config cleared the next
                // check reads it back from there.
                Assert.Contains("sse", System.IO.File.ReadAllText(file));
                Assert.False(ServerEventCommNew.IsEnableWebsocket());
            }
            finally { System.IO.File.Delete(file); cached.SetValue(null, null); }
        }

        [Fact]
        public void AFailedUploadIsRetriedOnNetworkErrorsOnlyAndReportedByItsCause()
        {
            // RetryWhen re-subscribes the source while the strategy allows it.
            var calls = 0;
            // Defer reruns the lambda on each subscription, so calls rises by one per attempt:
            // attempts 1 and 2 throw a network error, attempt 3 yields 3.
            var source = Observable.Defer(() => ++calls < 3
                ? Observable.Throw<int>(new NetworkException(NetworkError.ConnectTimeout, "t"))
                : Observable.Return(calls));
            (int, Exception) Run(Func<Exception, bool> retry)
            {
                (int, Exception) r = default;
                // Value and error are captured into r, which is read right after Subscribe.
                source.RetryWhen(retry).Subscribe(v => r.Item1 = v, e => r.Item2 = e);
                return r;
            }
            // Every failure is a NetworkException, so attempts 1 and 2 are retried and the value 3
            // arrives with no error.
            Assert.Equal((3, null), Run(e => e is NetworkException));
            calls = -10;
            // Starting from -10: attempt -9 throws and -9 < -8 allows a retry; attempt -8 throws,
            // -8 < -8 is false, so the error comes out and calls stays at -8.
            Assert.IsType<NetworkException>(Run(_ => calls < -8).Item2);
            Assert.Equal(-8, calls);

            int Count(string report) { lock (Reports) return Reports.Count(r => r == report); }
            // Each call must add exactly one line of the expected form.
            void Reported(Exception e, string report) { var n = Count(report); ClientSendEventComm.OnReportError(e); Assert.Equal(n + 1, Count(report)); }
            // A validation failure is reported with its HTTP status and body text.
            Reported(new ResponseValidationFailedException(new HttpResponse(502, System.Text.Encoding.UTF8.GetBytes("bad gateway"))), "ReportFail,502,bad gateway");
            // The AggregateException is unwrapped; the network error reports as -1 plus the
            // error's name.
            Reported(new AggregateException(new NetworkException(NetworkError.RequestTimeout, "t")), "ReportFail,-1,RequestTimeout");
            // Other exceptions report as -1 plus their type name.
            Reported(new InvalidOperationException(), "ReportFail,-1,InvalidOperationException");
            var noLogin = Count("ReportFail,-1,NotSupportedException");
            // The no-login exception adds no report line.
            ClientSendEventComm.OnReportError(new NotSupportedException("No login"));
            Assert.Equal(noLogin, Count("ReportFail,-1,NotSupportedException"));
        }

        class Opener : IHyperlinkOpener
        {
            public readonly List<IHyperlink> Opened = new();
            /// <summary>
            /// Registered under TextHyperlink, so the hub hands text links here.
            /// </summary>
            public Type Key => typeof(TextHyperlink);
            /// <summary>
            /// Records the link and returns it unchanged.
            /// </summary>
            public Task<IHyperlink> OpenAsync(IHyperlink link) { Opened.Add(link); return Task.FromResult(link); }
        }

        [Fact]
        public void TheTriggerAppOpensTheLinksThatAReceivedEventTriggersOnReceipt()
        {
            var opener = new Opener();
            // The hub is shared by the app; the finally unregisters the opener so later tests
            // don't reach it.
            App.openerHub.RegisterOpener(opener);
            try
            {
                var topics = new PubSub();
                using var app = new Components.TopicApp.HyperlinkApp.HyperlinkTriggerApp().Init(topics, new PubSub(), App.database, App.dataUpdater);
                HyperlinkTrigger Trigger(HyperlinkTriggerType on, HyperlinkActionType act, string text) =>
                    new() { HyperlinkTriggerType = on, HyperlinkActionType = act, Hyperlinks = new IHyperlink[] { new TextHyperlink { text = text }, null } };
                var data = new ServerEventData { Show = new ServerEventShowData(), HyperlinkTriggers = new[] {
                    Trigger(HyperlinkTriggerType.EventReceived, HyperlinkActionType.Open, "open"),
                    Trigger(HyperlinkTriggerType.EventReceived, HyperlinkActionType.OpenOrRequest, "request"),
                    Trigger(HyperlinkTriggerType.EventReceived, HyperlinkActionType.Unknown, "unknown"),
                    Trigger(HyperlinkTriggerType.TaskLifetime, HyperlinkActionType.Open, "lifetime") } };
                topics.Publish(new ReceivedServerEventTopic(data, _ => Task.FromResult<List<QueueTask>>(null)));
                // Only EventReceived triggers with Open or OpenOrRequest open their links, in
                // trigger order; the Unknown action and the TaskLifetime trigger open nothing.
                Assert.Equal(new[] { "open", "request" }, opener.Opened.Select(l => ((TextHyperlink)l).text));
            }
            finally { App.openerHub.UnregisterOpener(opener); }
        }

        [Fact]
        public void TheGuideAppHandsOutItsHintsOnlyWhenTheUserChanged()
        {
            PubSub topics = new(), models = new();
            var got = new List<Components.Guide.Scripts.GuidePointViewCtrl.Model>();
            using var sub = models.Subscribe<Components.Guide.Scripts.GuidePointViewCtrl.Model>(got.Add);
            using var app = new Components.TopicApp.GuideUIApp().Init(topics, models, App.database, App.dataUpdater);
            topics.Publish(new LoginSuccessTopic(null, "ann"));
            // A first login from no user and a repeat of the same user both leave got empty.
            topics.Publish(new LoginSuccessTopic("ann", "ann"));
            Assert.Empty(got);
            topics.Publish(new LoginSuccessTopic("ann", "bob"));
            // Only the switch from one user to another publishes a model, exactly one, with
            // HideGuide set.
            Assert.NotNull(Assert.Single(got).HideGuide);
        }

        /// <summary>A listener on a free port of 127.0.0.1 that opens an event stream on each request and sends only a blank line on it.</summary>
        static HttpListener SilentStreams(out string url, List<HttpListenerResponse> opened)
        {
            // Binding port 0 makes the OS pick a free port; the probe is stopped so HttpListener
            // can take the same port.
            var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        // GetContext blocks for the next request; once the listener is disposed it
                        // throws, and the catch ends the thread.
                        var response = listener.GetContext().Response;
                        response.ContentType = "text/event-stream";
                        response.SendChunked = true;
                        // A single newline and then silence: the stream is open but never carries
                        // a heartbeat.
                        response.OutputStream.Write(new[] { (byte)'\n' });
                        response.OutputStream.Flush();
                        // The response is kept open, not closed, and counted as one opened stream.
                        lock (opened) opened.Add(response);
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
            return listener;
        }

        [Fact]
        public void AStreamWithoutHeartbeatsIsReopenedFromTheMainThread()
        {
            // The engine must run for Engine.Step to advance frames below.
            UnityTestHost.StartEngine();
            var opened = new List<HttpListenerResponse>();
            using var listener = SilentStreams(out var url, opened);
            var reconnectingOn = new List<int>();
            using var client = new SseClient(new SseRequest
            {
                Url = url, HeartbeatTimeout = TimeSpan.FromMilliseconds(200), ReconnectDelayInit = 0,
                RequestHeadersBuilder = () => Task.FromResult(new KeyValuePair<string, string>[0])
            }).SetConnectionStateChangeWatcher((_, state) =>
            {
                // Records the thread of every change to Reconnecting.
                if (state == SseConnectionState.Reconnecting) lock (reconnectingOn) reconnectingOn.Add(Environment.CurrentManagedThreadId);
            });
            int Opened() { lock (opened) return opened.Count; }
            // Steps up to 300 frames with 10 ms sleeps, about 3 s at most, stopping as soon as the
            // second stream opens.
            for (var i = 0; i < 300 && Opened() < 2; i++) { UnityEngine.Engine.Step(); Thread.Sleep(10); }

            // The silent stream times out on the frame loop's thread, which closes it and opens a new one.
            Assert.Equal(2, Opened());
            // Exactly one reconnect happened, on the thread that steps the engine.
            lock (reconnectingOn) Assert.Equal(Environment.CurrentManagedThreadId, Assert.Single(reconnectingOn));
        }

        [Fact]
        public void ADisabledDraggerNoLongerTakesWorldDrags()
        {
            UnityTestHost.StartEngine();
            // The manager's private map; each value is a list of IDragListener, and one listener
            // may appear in several lists.
            var drags = (System.Collections.IDictionary)typeof(WorldInputManager)
                .GetField("_dragListeners", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(App.WorldInputManager);
            // Counts a listener's entries across all the lists.
            int Held(object listener) => drags.Values.Cast<List<IDragListener>>().Sum(l => l.Count(d => d == listener));
            var dragger = new UnityEngine.GameObject("dragger").AddComponent<ColliderDragger>();
            var raw = new UnityEngine.GameObject("raw").AddComponent<ColliderRawDragger>();
            // Adding either component registers it once.
            Assert.Equal((1, 1), (Held(dragger), Held(raw)));

            dragger.Refresh(false);
            raw.Refresh(null);
            // Refresh(false) and Refresh(null) each take their dragger out of every list.
            Assert.Equal((0, 0), (Held(dragger), Held(raw)));
            raw.Refresh(_ => { });
            // Giving the raw dragger a callback again registers it once more.
            Assert.Equal(1, Held(raw));
            UnityEngine.Object.DestroyImmediate(dragger.gameObject);
            UnityEngine.Object.DestroyImmediate(raw.gameObject);
            // Destroying the objects leaves neither in any list.
            Assert.Equal((0, 0), (Held(dragger), Held(raw)));
        }
    }
}
