using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AppIntegrated;
using clojure.lang;
using Components;
using Components.DataCenter;
using Nornerio.Bamboo.UniReport;
using Nornerio.ClojureTool;
using UnityEngine;
using Xunit;

namespace Support.Tests
{
    /// <summary>
    /// The contexts C# hands the Clojure system in CljSystem.InitSystem: their effect fns, called as the system calls
    /// them (system, effect value), reach the app's own functions; the events C# builds carry what the handlers the
    /// Clojure namespaces register read. The whole boot is Start.Tests'; here each context is taken by itself.
    /// </summary>
    [Collection("Unity engine")]
    public class BridgeTests
    {
        static readonly List<string[]> Reports = new();

        static BridgeTests()
        {
            Clj.Boot(Clj.Mode._JIT);
            Clj.Require("clojure.edn");
            App.uniReport.Register(new Recorder());
        }

        class Recorder : IReporter
        {
            public void Report(string[] idPath, float value) { lock (Reports) Reports.Add(idPath); }
            public void Log(string message, Severity severity) { }
        }

        static object K(string name) => Clj.Keyword(name);
        static object K(string ns, string name) => Clj.Keyword(ns, name);
        static object Edn(string s) => Clj.Var("clojure.edn", "read-string").invoke(s);

        /// <summary>The effect fn a context registers under :effect-fns, called as the run loop calls it.</summary>
        static object Effect(object context, object id, object value) =>
            ((IFn)RT.get(RT.get(context, K("effect-fns")), id)).invoke(null, value);

        /// <summary>
        /// Runs the action with the app's system as App.Init makes it (before InitSystem: its Dispatch only queues,
        /// no work loop runs) and returns the events dispatched to it.
        /// </summary>
        static object[] Dispatched(Action action)
        {
            var prop = typeof(App).GetProperty(nameof(App.CljSystem))!;
            var before = prop.GetValue(null);
            var system = new CljSystem();
            prop.SetValue(null, system);
            try { action(); }
            finally { prop.SetValue(null, before); }
            var queue = (Queue<object>)typeof(CljSystem).GetField("_eventQueue", BindingFlags.NonPublic | BindingFlags.Instance)!.GetValue(system);
            return queue.ToArray();
        }

        [Fact]
        public void OpeningLinksQueuesOneOpenHyperlinkEventPerLink()
        {
            var one = Edn("{:hyperlink/type :hyperlink.type/url :url \"a\"}");
            var two = Edn("[{:hyperlink/type :hyperlink.type/url :url \"b\"} {:hyperlink/type :hyperlink.type/url :url \"c\"}]");
            var events = Dispatched(() => { one.OpenHyperlinks(); two.OpenHyperlinks(); });

            Assert.Equal(3, events.Length);
            Assert.All(events, e => Assert.Equal(K("event-id", "open-hyperlink"), RT.get(e, K("event-id"))));
            Assert.Equal(new object[] { "a", "b", "c" }, events.Select(e => RT.get(RT.get(e, K("hyperlink")), K("url"))));
        }

        [Fact]
        public void TheLegacyContextsEffectsReportAndAnswerASync()
        {
            var context = LegacySSEAndHyperlinkContext.BuildContext();

            // :effect/report-ga sends its items as one id path, keywords and texts without their colons, an
            // exception by its type's name; a value that is no sequence reports nothing.
            lock (Reports) Reports.Clear();
            Effect(context, K("effect", "report-ga"), RT.vector(K("ga", "game"), "open:ed", new InvalidOperationException("x")));
            Effect(context, K("effect", "report-ga"), "not a sequence");
            lock (Reports) Assert.Equal(new[] { "ga/game", "opened", "InvalidOperationException" }, Assert.Single(Reports));

            // :sync-hyperlink answers with hyperlink-synced, carrying the raw event the system waits on.
            var raw = Edn("{:event-id :event-id/open-hyperlink :id 7}");
            var events = Dispatched(() => Effect(context, K("sync-hyperlink"),
                RT.map(K("sync"), RT.vector(), K("ensure"), RT.vector(), K("raw-event"), raw)));
            var synced = Assert.Single(events);
            Assert.Equal(K("hyperlink-synced"), RT.get(synced, K("event-id")));
            Assert.Same(raw, RT.get(synced, K("raw-event")));
        }

        [Fact]
        public void ALegacyDbLinkSetsTheGameStatusItNames()
        {
            var context = LegacySSEAndHyperlinkContext.BuildContext();
            var before = App.database.CurrentGameStatus;
            App.database.SetLoginInfo(default);
            try
            {
                foreach (var (name, status) in new[] { ("playing", GameStatus.PlayingGame), ("balance", GameStatus.ShowBalance), ("idle", GameStatus.Idle) })
                {
                    Effect(context, K("open-legacy-hyperlink"), Edn("{:hyperlink/type :hyperlink.type/legacy-db :db-key :current-game-status :db-value :" + name + "}"));
                    Assert.Equal(status, App.database.CurrentGameStatus);
                }
                // Another db key leaves the status as it is.
                Effect(context, K("open-legacy-hyperlink"), Edn("{:hyperlink/type :hyperlink.type/legacy-db :db-key :other :db-value :playing}"));
                Assert.Equal(GameStatus.Idle, App.database.CurrentGameStatus);
            }
            finally { App.database.CurrentGameStatus = before; }
        }

        [Fact]
        public void TheEventsCSharpBuildsReachTheHandlersRegisteredForThem()
        {
            // Each event id is one a namespace's system map registers a handler for.
            object Handler(string ns, object eventId)
            {
                Clj.Require(ns);
                return RT.get(RT.get(Clj.Var(ns, "system-map").deref(), K("event-fns")), eventId);
            }
            var uiTime = UIContext.BuildUITimeEvent();
            Assert.NotNull(Handler("nornerio.dynamic-ui", RT.get(uiTime, K("event-id"))));
            Assert.NotNull(Handler("nornerio.client.entity-render", RT.get(RenderContext.BuildRenderEvent(), K("event-id"))));
            Assert.NotNull(Handler("nornerio.perform.timer", RT.get(TimerContext.TimerTriggerEvent, K("event-id"))));

            // The ui-time handler reads :time, the prop server's clock in ms, the same clock f-ui-time answers.
            var time = (long)RT.get(uiTime, K("time"));
            var fUiTime = (IFn)RT.get(UIContext.BuildContext(), K("f-ui-time"));
            Assert.InRange((long)fUiTime.invoke() - time, 0, 5000);
            Assert.InRange(time - App.database.NowMsInPropSvr, -5000, 0);
        }

        [Fact]
        public void TheTimeScaleEffectSetsTheEngineClockScale()
        {
            var context = TimerContext.BuildContext();
            try
            {
                Assert.Equal(0.5f, Effect(context, K("effect", "time-scale"), 0.5));
                Assert.Equal(0.5f, Time.timeScale);
                // A value that is no number gives the normal scale back.
                Assert.Equal(1f, Effect(context, K("effect", "time-scale"), "fast"));
                Assert.Equal(1f, Time.timeScale);
            }
            finally { Time.timeScale = 1f; }
        }
    }
}
