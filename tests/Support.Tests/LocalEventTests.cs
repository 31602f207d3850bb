using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using clojure.lang;
using Components.LocalEventSystem;
using Nornerio.ClojureTool;
using Nornerio.CoreData.Events.Extends;
using Nornerio.CoreData.Events.Extends.Legacy;
using Xunit;

namespace Support.Tests
{
    /// <summary>
    /// The local event system as LocalEventContext drives it: one ExtendEvent system, apps loaded from
    /// EDN configs, records published on topics, states read back through the query routes.
    /// </summary>
    public class LocalEventTests
    {
        static readonly List<(object Ex, object Record)> Errors = new();
        static readonly List<(object Service, object Body)> Notified = new();
        static readonly string Dir = Path.Combine(Path.GetTempPath(), "event-" + Guid.NewGuid().ToString("N"));

        static LocalEventTests()
        {
            Clj.Boot(Clj.Mode._JIT);
            ExtendEvent.System(RT.map(
                RT.keyword(null, "ex-handler"), new Fn((a, b) => Errors.Add((a, b))),
                RT.keyword(null, "notify-handler"), new Fn((a, b) => Notified.Add((a, b)))));
        }

        class Fn : AFn
        {
            readonly Action<object, object> f;
            public Fn(Action<object, object> f) { this.f = f; }
            public override object invoke(object a, object b) { f(a, b); return null; }
        }

        static IPersistentMap Edn(string s) => (IPersistentMap)LocalEventContext.ReadString.invoke(s);

        static void Publish(string topic, string record) => _ = ExtendEvent.PublishRecord(RT.keyword(null, topic), Edn(record));

        static object Query(string uri) => ExtendEvent.Query(uri, 0).Result;

        static string TaskStateConfig(string path) => $@"{{:app-type :task-progress-state :app-name ""task-progress-state""
            :state-type :file :path ""{path.Replace("\\", "/")}"" :input-topics {{:task-progress {{}}}}
            :query-state {{:apis [{{:route ""/prop-task/:username"" :key "":username""}}]}}}}";

        [Fact]
        public void TaskProgressRecordsUpdateTheStateTheQueryRouteReturns()
        {
            ExtendEvent.Load(Edn(TaskStateConfig(Path.Combine(Dir, "tps.edn"))));
            Publish("task-progress", @"{:event/type :task-progress :event/username ""ann"" :event/app-name ""t"" :task/prop-id ""p1"" :task/finished 0 :task/target 2}");
            Publish("task-progress", @"{:event/type :task-progress :event/username ""ann"" :event/app-name ""t"" :task/prop-id ""p1"" :task/finished 1 :task/target 2}");

            var tasks = Query("prop-task/ann");
            Assert.Equal(1, RT.count(tasks));
            Assert.Equal(1L, RT.get(RT.nth(tasks, 0), RT.keyword("task", "finished")));
            Assert.Null(Query("prop-task/bob"));
            // DataBaseUpdater's read: the EDN text, each record through pre-edn-data.
            var read = LocalEventContext.Mapv.invoke(LocalEventContext.PreEdnData, LocalEventContext.ReadString.invoke(tasks.ToString()));
            Assert.Equal("task-progress", RT.get(RT.nth(read, 0), RT.keyword("event", "name")));
        }

        [Fact]
        public void DuijuTaskStartsOnItsPropCountsRoundsAndRewardsTheFinishOrTheExpiry()
        {
            ExtendEvent.Load(Edn(TaskStateConfig(Path.Combine(Dir, "tps.edn"))));
            ExtendEvent.Load(Edn(@"{:app-type :task-expire :app-name ""task-expire"" :state-type :mem :input-topics {:clock {} :task-progress {}}}"));
            ExtendEvent.Load(Edn(@"{:app-type :task-reward :app-name ""task-reward"" :state-type :mem :input-topics {:task-progress {} :task-expired {}}}"));
            ExtendEvent.Load(Edn(@"{:app-type :generate-prop :app-name ""generate-prop"" :state-type :mem :input-topics {:generate-prop {}}}"));
            ExtendEvent.Load(Edn($@"{{:app-type :duiju-task :app-name ""cdd-duiju-task-1"" :games #{{""BT""}} :valid-time 180000 :duiju-count 1
                :seed-id ""cdd-duiju-task-1"" :reward-seed-ids #{{""r1""}} :expired-reward-seed-ids #{{""r2""}} :state-type :file :path ""{Path.Combine(Dir, "duiju.edn").Replace("\\", "/")}""
                :input-topics {{:prop-use {{}} :finish-score {{}}}}}}"));
            Notified.Clear();

            Publish("finish-score", @"{:game ""BT"" :username ""cat""}");
            Assert.Null(Query("prop-task/cat"));
            Publish("prop-use", @"{:op-name :prop/use :prop-id ""p9"" :seed-id ""cdd-duiju-task-1"" :username ""cat""}");
            Publish("finish-score", @"{:game ""GD"" :username ""cat""}");
            Assert.Equal(0L, RT.get(RT.nth(Query("prop-task/cat"), 0), RT.keyword("task", "finished")));
            Publish("finish-score", @"{:game ""BT"" :username ""cat""}");
            Publish("finish-score", @"{:game ""BT"" :username ""cat""}");

            Assert.Equal(1L, RT.get(RT.nth(Query("prop-task/cat"), 0), RT.keyword("task", "finished")));
            var prop = Assert.Single(Notified);
            Assert.Equal(RT.keyword(null, "prop"), prop.Service);
            Assert.Equal("r1", RT.get(prop.Body, RT.keyword("seed", "id")));

            Publish("prop-use", @"{:op-name :prop/use :prop-id ""p8"" :seed-id ""cdd-duiju-task-1"" :username ""gus""}");
            var late = DateTimeOffset.Now.ToUnixTimeMilliseconds() + 180000;
            Publish("clock", $"{{:posix {late}}}");
            Publish("finish-score", $@"{{:game ""BT"" :username ""gus"" :score-at {late}}}");
            Assert.Equal(2, Notified.Count);
            Assert.Equal("gus", RT.get(Notified[1].Body, RT.keyword("user", "name")));
            Assert.Equal("r2", RT.get(Notified[1].Body, RT.keyword("seed", "id")));
        }

        [Fact]
        public void ATaskProgressNotifiedAsAnSseEventCarriesItsAppNameAndTitleAsAServerTaskEventDoes()
        {
            ExtendEvent.Load(Edn(@"{:app-type :task-progress-for-sse :app-name ""for-sse"" :state-type :mem :input-topics {:task-progress {}}}"));
            Notified.Clear();
            // A task app's record, as NewTask makes it: the config's :addition under :task/addition.
            Publish("task-progress", @"{:event/type :task-progress :event/username ""hal"" :event/app-name ""t"" :task/prop-id ""p3"" :task/target 1 :task/addition {:addition/title ""T""}}");
            var body = Notified.Single(n => RT.keyword(null, "sse").Equals(n.Service)).Body;
            // LocalEventContext's read of an :sse task body, then the task list's conversion of a server task event.
            var task = new Nornerio.Bamboo.Parsers.EdnParser.Parser().Parse<ServerTaskEventData>(Clj.Var("nornerio.event.utils", "pre-sse-data").invoke(body).ToString()).Convert();
            Assert.Equal(("t", "p3", "T"), (task.eventAppName, task.taskPropId, task.taskAddition.title));
        }

        [Fact]
        public void DailySignInCountsOncePerDay()
        {
            ExtendEvent.Load(Edn(@"{:app-type :daily-sign :app-name ""daily-sign"" :state-type :mem :input-topics {:daily-sign {}}
                :query-state {:apis [{:route ""/daily-sign/:username"" :key "":username""}]}}"));
            var day = DateTimeOffset.Now.ToUnixTimeMilliseconds();
            Publish("daily-sign", $@"{{:username ""dan"" :sign-at {day}}}");
            Publish("daily-sign", $@"{{:username ""dan"" :sign-at {day}}}");
            Assert.Equal(1L, RT.get(Query("daily-sign/dan"), RT.keyword("sign", "days")));
            Publish("daily-sign", $@"{{:username ""dan"" :sign-at {day + 86400000}}}");
            Assert.Equal(2L, RT.get(Query("daily-sign/dan"), RT.keyword("sign", "days")));
        }

        [Fact]
        public void FileStateWrittenByOneRunIsReadBackByTheNext()
        {
            var config = Edn(TaskStateConfig(Path.Combine(Dir, "EventState", "kept.edn")));
            ExtendEvent.Load(config);
            Publish("task-progress", @"{:event/username ""eve"" :event/app-name ""t"" :task/prop-id ""p2"" :task/finished 3}");
            ExtendEvent.Unload(config);
            Assert.Null(Query("prop-task/eve"));

            ExtendEvent.Load(config);
            Assert.Equal(3L, RT.get(RT.nth(Query("prop-task/eve"), 0), RT.keyword("task", "finished")));
        }

        [Fact]
        public void RecordsAndConfigsTheSpecsRefuseTakeTheirErrorPaths()
        {
            ExtendEvent.Load(Edn(TaskStateConfig(Path.Combine(Dir, "tps.edn"))));
            Errors.Clear();
            Publish("task-progress", @"{:event/username ""fay"" :task/finished 1}");
            var error = Assert.Single(Errors);
            Assert.Contains("bad record", ((Exception)error.Ex).Message);
            Assert.Equal("fay", RT.get(error.Record, RT.keyword("event", "username")));
            Assert.Null(Query("prop-task/fay"));

            var bad = Assert.ThrowsAny<Exception>(() => ExtendEvent.Load(Edn(@"{:app-type :task-progress-state :app-name ""x"" :state-type :mem}")));
            Assert.Contains("bad config", bad.Message);
        }
    }
}
