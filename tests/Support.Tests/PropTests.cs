using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using clojure.lang;
using Components;
using Components.DataCenter;
using Components.LocalEventSystem;
using Components.PropSystem;
using GameBase;
using Nornerio.CoreData.Prop;
using Nornerio.CoreData.User;
using Nornerio.Bamboo.PubSub;
using Nornerio.ClojureTool;
using Nornerio.CoreData.Pattern.Extends;
using Nornerio.CoreData.Pattern.Extends.Prop;
using Nornerio.Protocol.API.Prop;
using Nornerio.Protocol.HTTP;
using Nornerio.Protocol.PullAPI;
using Xunit;
using Zalnotia;
using Keyword = clojure.lang.Keyword;

namespace Support.Tests
{
    /// <summary>
    /// The local prop service as the app runs it: one ExtendProp system over a database file, with the
    /// app's LocalPropLogHandler, answering the app's prop requests (their EDN bodies, or the whole
    /// local HTTP route of LocalPropHttpProxy).
    /// </summary>
    [Collection("Unity engine")]
    public class PropTests
    {
        static readonly string Dir = Path.Combine(Path.GetTempPath(), "prop-" + Guid.NewGuid().ToString("N"));
        static readonly string DbFile = Path.Combine(Dir, ExtendProp.DefaultDBFilename);
        static readonly Uri Local = new Uri("local://prop.service.example/newprop/");
        static readonly List<object> Published = new();

        static PropTests()
        {
            Clj.Boot(Clj.Mode._JIT);
            foreach (var ns in new[] { "nornerio.prop", "nornerio.prop.core", "nornerio.prop.operations", "nornerio.prop.db",
                         "nornerio.prop.effect", "nornerio.prop.effect.impl", "nornerio.prop.utils" })
                Clj.Require(ns);
            Directory.CreateDirectory(Dir);
            ExtendProp.System(DbFile, logHandler: new LocalPropLogHandler());
            App.Topics.Subscribe(new Recorder());
            // The frame loop that LocalPropHttpProxy answers on, started off the test threads.
            UnityTestHost.StartEngine();
        }

        class Recorder : ISubscriber
        {
            public Task HandleTopic(object topic) { lock (Published) Published.Add(topic); return Task.CompletedTask; }
            public IEnumerable<Type> GetSupportTopics() => new[] { typeof(LocalEventPublishTopicEvent), typeof(NewPropEvent) };
        }

        static object Req(string edn) => ExtendProp.Request(Clj.Read(edn));

        /// <summary>The request as the proxy gets it: the app's EDN body, with the current user's name.</summary>
        static object Send(IPullRequest request, string user) =>
            ExtendProp.Request(RT.assoc(Clj.Read(Encoding.UTF8.GetString(PullRequestConverter.ToHttpRequest(request).Data)), Kw("user", "name"), user));

        static IHttpResponse Http(IPullRequest request)
        {
            var answer = LocalPropHttpProxy.RequestDelegate(PullRequestConverter.ToHttpRequest(request));
            for (var i = 0; i < 30 && !answer.IsCompleted; i++) UnityEngine.Engine.Step();
            return answer.Result;
        }

        static IEnumerable<object> Seq(object coll) => ((System.Collections.IEnumerable)coll).Cast<object>();
        static Keyword Kw(string ns, string name) => RT.keyword(ns, name);
        static object Get(object m, string ns, string name) => RT.get(m, Kw(ns, name));
        static long Now => DateTimeOffset.Now.ToUnixTimeMilliseconds();
        static Edn.EVector Pull => PropPullPattern.PropertyAllKeysToPull(true);
        static Uri At(string suffix) => Local.WithSuffix(suffix);

        static object Reason(Action request) =>
            RT.get(Assert.IsType<ExceptionInfo>(Assert.ThrowsAny<Exception>(request)).getData(), Kw(null, "reason"));
        static Guid Generate(string user, string seedId) =>
            (Guid)Get(Send(new PropGenerateRequest(At("prop-generate"), user, seedId, Pull, null, AcceptType.Edn), user), "prop", "id");
        static IEnumerable<object> Useable(string user) => Seq(
            Send(new PropUseableRequest(At("prop-useable"), null, PropPullPattern.PropertyAllKeysToPull(), null, AcceptType.Edn), user));
        static object Use(string user, Guid propId) =>
            Send(new PropUseRequest(At("prop-use"), propId, new PropActionContext(null, null, null), Pull, null, AcceptType.Edn), user);

        [Fact]
        public void SeedsTransactedAtStartAreSoldByTheAppsSelectorAndReadBackById()
        {
            Req(@"{:op/name :db/transact :tx-data [
                {:seed/id ""sel-a"" :seed/sale? true :client/platform :platform/android :seed/min-sale-version ""1.2""}
                {:seed/id ""sel-any"" :seed/sale? true :seed/price 3}
                {:seed/id ""sel-ios"" :seed/sale? true :client/platform :platform/ios}
                {:seed/id ""sel-new"" :seed/sale? true :seed/min-sale-version ""2.0""}
                {:seed/id ""sel-off"" :seed/sale? false}]}");
            // SyncSeedsForSale's condition: this platform, a min sale version between "0" and the app's.
            var where = Edn.MapOf(
                Tuple.Create(Edn.Kw("client", "platform"), EdnHelper.KwMap("enum", Edn.SetOf(Edn.Kw("platform", "android")))),
                Tuple.Create(Edn.Kw("seed", "min-sale-version"), EdnHelper.KwMap("version-range", Edn.VecOf(Edn.NewEString("0"), Edn.NewEString("1.10")))));
            var sold = Send(new SeedForSaleRequest(At("seeds-for-sale"), where, (Edn.EVector)EdnHelper.KwVector("seed/id"), null, AcceptType.Edn), "ann");
            var ids = Seq(sold).Select(s => (string)Get(s, "seed", "id")).Where(s => s.StartsWith("sel-")).OrderBy(s => s);
            Assert.Equal(new[] { "sel-a", "sel-any" }, ids);
            var seed = Send(new DataEntityByIdRequest(At("data-entity-by-id"), (Edn.EVector)Edn.VecOf(Edn.Kw("seed", "id"), Edn.NewEString("sel-any")),
                (Edn.EVector)EdnHelper.KwVector("seed/id", "seed/price"), null, AcceptType.Edn), "ann");
            Assert.Equal(3L, Get(seed, "seed", "price"));
        }

        [Fact]
        public void BuyingPaysThePriceAndGivesTheBuyerAUsablePropOfTheSeed()
        {
            Req(@"{:op/name :db/transact :tx-data [{:user/name ""bea"" :user/balance 100}
                {:seed/id ""buy-1"" :seed/sale? true :seed/price 30 :seed/valid-stop 60000 :prop/name ""Cup""}]}");
            var bought = Send(new PropBuyRequest(At("prop-buy"), "buy-1", null, Pull, null, AcceptType.Edn), "bea");
            var id = Assert.IsType<Guid>(Get(bought, "prop", "id"));
            Assert.Equal("Cup", Get(bought, "prop", "name"));
            Assert.Equal(Kw("prop.status", "ok"), Get(bought, "prop", "status"));
            Assert.Equal("buy-1", Get(Get(bought, "prop", "seed"), "seed", "id"));
            Assert.Equal(70L, Get(Get(bought, "prop", "owner"), "user", "balance"));
            Assert.InRange((long)Get(bought, "prop", "valid-to") - Now, 50000, 60000);
            Assert.Equal(new object[] { id }, Useable("bea").Select(p => Get(p, "prop", "id")));
            Assert.Empty(Useable("cal"));
            // The log handler tells the local event system of the buy.
            var record = Published.OfType<LocalEventPublishTopicEvent>().Last(e => Equals(RT.get(e.Record, Kw(null, "prop-id")), id.ToString())).Record;
            Assert.Equal(Kw("prop", "buy"), RT.get(record, Kw(null, "op-name")));
            Assert.Equal("bea", RT.get(record, Kw(null, "username")));
            Assert.Equal("buy-1", RT.get(record, Kw(null, "seed-id")));
            // Times are epoch milliseconds, as the app's clock and validity checks read them.
            Assert.InRange((long)Get(Req("{:op/name :system/info}"), "system", "now"), Now - 5000, Now);
        }

        [Fact]
        public void UsingAPropMarksItUsedAndItsRewardsPayTheOwner()
        {
            Req(@"{:op/name :db/transact :tx-data [{:user/name ""cat"" :user/balance 5}
                {:seed/id ""use-box"" :seed/sale? false :seed/valid-stop 60000 :prop/name ""Box""
                 :prop/rewards [{:reward/type :reward.type/wuxing :wuxing/amount 10} {:reward/type :reward.type/seed :reward/seed ""use-gift""}]}
                {:seed/id ""use-gift"" :seed/valid-stop 60000 :prop/name ""Gift"" :prop/rewards [{:reward/type :reward.type/gem :gem/amount 2}]}]}");
            var box = Generate("cat", "use-box");
            var used = Use("cat", box);
            Assert.Equal(Kw("prop.status", "used"), Get(used, "prop", "status"));
            Assert.InRange((long)Get(Req($@"{{:op/name :data/entity-by-id :entity/id [:prop/id #uuid ""{box}""]}}"), "prop", "used-at"), Now - 5000, Now);
            Assert.Equal(15L, Get(Req(@"{:op/name :user/info :target/user ""cat""}"), "user", "balance"));
            // The seed reward gave the owner a new prop; the used one is no longer usable.
            var gift = Assert.Single(Useable("cat"));
            Assert.Equal("Gift", Get(gift, "prop", "name"));
            Assert.Equal("use-gift", Get(Get(gift, "prop", "seed"), "seed", "id"));
            Use("cat", (Guid)Get(gift, "prop", "id"));
            Assert.Equal(2L, Get(Req(@"{:op/name :user/info :target/user ""cat""}"), "user", "gem"));
            // The prop-use records that start the local tasks.
            var record = Published.OfType<LocalEventPublishTopicEvent>().Last(e => Equals(RT.get(e.Record, Kw(null, "prop-id")), box.ToString()));
            Assert.Equal(Kw(null, "prop-use"), record.Topic);
            Assert.Equal("use-box", RT.get(record.Record, Kw(null, "seed-id")));
            Assert.Equal(Kw(null, "status-not-ok"), Reason(() => Use("cat", box)));
            Assert.Equal(Kw(null, "not-owner"), Reason(() => Use("dan", Generate("cat", "use-box"))));
        }

        [Fact]
        public void RefusedRequestsCarryTheirReasonAndChangeNothing()
        {
            Req(@"{:op/name :db/transact :tx-data [{:user/name ""eve"" :user/balance 10 :user/gem 1}
                {:seed/id ""no-1"" :seed/sale? true :seed/price 11}
                {:seed/id ""no-gem"" :seed/sale? true :seed/price 2 :seed/price-type :price.type/gem}
                {:seed/id ""no-free"" :seed/sale? true :seed/price 99 :seed/price-type :price.type/none :seed/count 1 :seed/valid-stop 60000}
                {:seed/id ""no-cap"" :seed/sale? true :seed/valid-stop 60000 :prop/category {:category/id ""cup"" :category/own-limit 1}}
                {:seed/id ""no-old"" :seed/valid-stop 1 :seed/stop-type :time.type/absolute :prop/rewards [{:reward/type :reward.type/gem :gem/amount 1}]}]}");
            IPullRequest Buy(string seed) => new PropBuyRequest(At("prop-buy"), seed, null, Pull, null, AcceptType.Edn);
            Assert.Equal(Kw(null, "not-found"), Reason(() => Send(Buy("no-such"), "eve")));
            Assert.Equal(Kw(null, "balance-not-enough"), Reason(() => Send(Buy("no-1"), "eve")));
            Assert.Equal(Kw(null, "gem-not-enough"), Reason(() => Send(Buy("no-gem"), "eve")));
            // A free seed of one unit sells once, then is off sale.
            Send(Buy("no-free"), "eve");
            Assert.Equal(Kw(null, "not-sale?"), Reason(() => Send(Buy("no-free"), "eve")));
            // The category's own limit counts the props the buyer holds.
            Send(Buy("no-cap"), "eve");
            Assert.Equal(Kw(null, "own-upper-limit"), Reason(() => Send(Buy("no-cap"), "eve")));
            Assert.Equal(10L, Get(Req(@"{:op/name :user/info :target/user ""eve""}"), "user", "balance"));
            Assert.Equal(Kw(null, "not-generate-rewards"), Reason(() => Generate("eve", "no-1")));
            // A prop past its absolute valid-to is expired: not usable, not listed.
            var old = Generate("eve", "no-old");
            Assert.Equal(Kw(null, "status-not-ok"), Reason(() => Use("eve", old)));
            Assert.DoesNotContain(old, Useable("eve").Select(p => Get(p, "prop", "id")));
            Assert.Equal(Kw(null, "error-option"), Reason(() => Req("{:op/name :prop/none}")));
            Assert.Equal(Kw(null, "missing-params"), Reason(() => Req(@"{:user/name ""eve""}")));
        }

        [Fact]
        public void ARetractRemovesTheEntityItNamesAndOneWithAnUnqualifiedIdentChangesNothing()
        {
            Req(@"{:op/name :db/transact :tx-data [{:user/name ""kim"" :user/balance 4} {:user/name ""lou"" :user/balance 6}]}");
            Req(@"{:op/name :db/transact :tx-data [[:db/retractEntity [:user/name ""kim""]]]}");
            Assert.Null(Get(Req(@"{:op/name :user/info :target/user ""kim""}"), "user", "balance"));
            Req(@"{:op/name :db/transact :tx-data [[:db/retractEntity [:name ""lou""]]]}");
            Assert.Equal(6L, Get(Req(@"{:op/name :user/info :target/user ""lou""}"), "user", "balance"));
        }

        [Fact]
        public void ABatchAnswersItsOpsInOrderAndEachSeesTheOnesBefore()
        {
            Req(@"{:op/name :db/transact :tx-data [{:user/name ""fay"" :user/balance 9} {:seed/id ""bat-1"" :seed/sale? true :seed/price 4 :seed/valid-stop 60000}]}");
            var batch = new BatchRequest(At("batch"), new IPullRequest[] {
                new PropBuyRequest(At("prop-buy"), "bat-1", null, (Edn.EVector)EdnHelper.KwVector("prop/id"), null, AcceptType.Edn),
                new PropBuyRequest(At("prop-buy"), "bat-1", null, (Edn.EVector)EdnHelper.KwVector("prop/id"), null, AcceptType.Edn),
                new PropUseableRequest(At("prop-useable"), null, (Edn.EVector)EdnHelper.KwVector("prop/id"), null, AcceptType.Edn) }, null, AcceptType.Edn);
            var answers = Send(batch, "fay");
            Assert.Equal(3, RT.count(answers));
            Assert.Equal(new[] { Get(RT.nth(answers, 0), "prop", "id"), Get(RT.nth(answers, 1), "prop", "id") }.OrderBy(x => x.ToString()),
                Seq(RT.nth(answers, 2)).Select(p => Get(p, "prop", "id")).OrderBy(x => x.ToString()));
            Assert.Equal(1L, Get(Req(@"{:op/name :user/info :target/user ""fay""}"), "user", "balance"));
        }

        [Fact]
        public void TheLocalRouteAnswersEdnTheAppReadsForTheCurrentUserAndRefusalsWith400()
        {
            Req(@"{:op/name :db/transact :tx-data [{:seed/id ""http-1"" :seed/valid-stop 60000 :prop/name ""Pin"" :prop/rewards [{:reward/type :reward.type/gem :gem/amount 1}]}]}");
            App.database.SetLoginInfo(TLoginInfo.BuildWithPwdMD5("gus", null));
            var made = Http(new PropGenerateRequest(At("prop-generate"), "someone", "http-1", Pull, null, AcceptType.Edn));
            Assert.Equal(200, made.GetStatusCode());
            Assert.Equal("Pin", new Nornerio.Bamboo.Parsers.EdnParser.Parser().Parse<Property>(Encoding.UTF8.GetString(made.GetContent())).name);
            var listed = new Nornerio.Bamboo.Parsers.EdnParser.Parser().Parse<Property[]>(Encoding.UTF8.GetString(Http(new PropUseableRequest(At("prop-useable"), null, Pull, null, AcceptType.Edn)).GetContent()));
            Assert.Equal("gus", Assert.Single(listed, p => p.name == "Pin").owner.userName);
            Assert.Equal(400, Http(new PropBuyRequest(At("prop-buy"), "http-none", null, Pull, null, AcceptType.Edn)).GetStatusCode());
            // Logged out again: with a user logged in, the app's own uploads would ask its servers for a token.
            App.database.SetLoginInfo(default);
        }

        [Fact]
        public void TheDbFileIsSeededWhenMissingAndAResetReadsBackWhatWasWritten()
        {
            Assert.Contains(":seed", File.ReadAllText(DbFile));
            Req(@"{:op/name :db/transact :tx-data [{:seed/id ""file-1"" :seed/valid-stop 60000 :prop/rewards [{:reward/type :reward.type/gem :gem/amount 1}]}]}");
            var id = Generate("hal", "file-1");
            Assert.Contains("file-1", File.ReadAllText(DbFile));
            ExtendProp.ResetSystem();
            Assert.Equal(new object[] { id }, Useable("hal").Select(p => Get(p, "prop", "id")));
            Use("hal", id);
            Assert.Equal(1L, Get(Req(@"{:op/name :user/info :target/user ""hal""}"), "user", "gem"));
        }

        [Fact]
        public void TheLocalStoreAnnouncesAPropOnlyWhenItIsNewOrChangedHands()
        {
            var services = new PropServices(App.database);
            var local = services.Get(PropServiceId.Local);
            int Announced() { lock (Published) return Published.OfType<NewPropEvent>().Count(e => e.Prop.propId == "st-1"); }
            Property Owned(string user) => new Property { propId = "st-1", owner = new UserPropInfo { userName = user } };
            local.WriteToDB(Owned("ivy"), PropSource.Sync);
            local.WriteToDB(Owned("ivy"), PropSource.Sync);
            Assert.Equal(1, Announced());
            local.WriteToDB(Owned("jon"), PropSource.Sync);
            local.WriteToDB(Owned("jon"), null);
            Assert.Equal(2, Announced());
            Assert.Same(local, services.GetByPropId("st-1"));
            Assert.Same(services.Default, services.GetByPropId("st-none"));
            local.WriteSeedsForSaleForCurrentUserToDB(new[] { new PropertySeed { seedId = "st-a" }, null });
            local.WriteSeedsForSaleForCurrentUserToDB(new[] { new PropertySeed { seedId = "st-b" } });
            local.WriteSeedsForSaleForCurrentUserToDB(new PropertySeed[0]);
            Assert.Null(local.Database.Seeds["st-a"]);
            Assert.Equal("st-b", Assert.Single(local.Database.SeedsForSale).seedId);
        }

        [Fact]
        public void APropIsGotByItsIdFromTheServiceThatHoldsIt()
        {
            // As the task list reads a task's prop (TaskListCtrler, FastPropPackageCtrler.GetPropPanelModel): by id alone.
            var services = new PropServices(App.database);
            typeof(GlobalDataCenter).GetProperty("PropServices")!.SetValue(App.database, services);
            UnityTestHost.Set(App.dataUpdater, "DB", App.database);
            var held = services.Get(PropServiceId.Local).WriteToDB(new Property { propId = "held-1" }, PropSource.Sync);
            var got = UniRx.TaskObservableExtensions.ToTask(App.dataUpdater.GetOrSyncProp("held-1"));
            for (var i = 0; i < 30 && !got.IsCompleted; i++) UnityEngine.Engine.Step();
            Assert.Same(held, got.Result);
        }
    }
}
