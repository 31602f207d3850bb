using System;
using System.Linq;
using System.Threading.Tasks;
using AppIntegrated;
using clojure.lang;
using Components;
using Components.PropSystem;
using Components.RankBoard;
using Components.Store;
using Components.TA;
using Components.HomeScene;
using GameBase;
using Home;
using Nornerio.ClojureTool;
using Nornerio.CoreData.Events.Extends;
using Nornerio.CoreData.Prop;
using Nornerio.CoreData.SystemContext;
using Nornerio.Protocol.ResponseProtocol;
using UniRx;
using Xunit;

namespace StandIn.Tests
{
    /// <summary>The prop store, props, rank boards and game records as the app asks the stand-in for them.</summary>
    [Collection("App over the stand-in")]
    public class StoreTests
    {
        readonly AppOverStandIn app;

        public StoreTests(AppOverStandIn app) { this.app = app; }

        /// <summary>
        /// Polls through app.Until so the app's loop keeps running while the task is pending.
        /// GetResult only runs once the task has completed, so it never blocks that loop. A faulted
        /// task rethrows here, and one that never finishes fails with "no answer".
        /// </summary>
        T Await<T>(Task<T> task)
        {
            Assert.True(app.Until(() => task.IsCompleted), "no answer");
            return task.GetAwaiter().GetResult();
        }

        /// <summary>
        /// The continuation calls GetResult on the finished task, so a fault rethrows inside it and
        /// faults the wrapper, which the generic Await then rethrows.
        /// </summary>
        void Await(Task task) => Await(task.ContinueWith(t => { t.GetAwaiter().GetResult(); return true; }));

        /// <summary>
        /// Turns the observable into a task with ToTask, so its answer goes through the same
        /// polling wait.
        /// </summary>
        T Await<T>(IObservable<T> answer) => Await(answer.ToTask());

        /// <summary>
        /// Waits like Await but expects a failure. The base exception unwraps the task's
        /// AggregateException, and the assertion fails when the task succeeded (the exception is
        /// null) or failed with some other type.
        /// </summary>
        TException Refused<TException>(Task task) where TException : Exception
        {
            Assert.True(app.Until(() => task.IsCompleted), "no answer");
            return Assert.IsAssignableFrom<TException>(task.Exception?.GetBaseException());
        }

        /// <summary>Makes the user on the stand-in and logs in through the app, as the login screen does.</summary>
        string LogIn(string name)
        {
            // The same fixed MD5 string is registered on the server and sent with the login, so
            // both sides agree without hashing here.
            const string md5 = "0cc175b9c0f1b6a831c399e269772661";
            // The hyperlink opener being set is taken as the sign that startup has finished.
            Assert.True(app.Until(() => App.GameHyperlinkOpener != null, 3000), "the app did not start");
            app.Server.Store.Register(name, md5);
            // A login the app starts itself while it boots cancels one made at the same time: log in until it holds.
            for (var i = 0; i < 3 && App.database.CurrentUsername != name; i++)
                Await(App.dataUpdater.AuthUserAsync(TLoginInfo.BuildWithPwdMD5(name, md5)));
            // Holds the user to the name even if all three tries were cancelled.
            Assert.Equal(name, App.database.CurrentUsername);
            return name;
        }

        /// <summary>Opens a data-sync link as the app's hyperlinks do and gives the op's answer.</summary>
        object Synced(string opId, params object[] args)
        {
            // Stays null until the op's event arrives; the listener sets it from the app's side.
            object answer = null;
            // The listener starts before the hyperlink opens so a fast answer can't be missed, and
            // the using removes it once the answer is in.
            using (App.CljSystem.ListenEvent(Clj.Keyword("op-id", opId), (Action<object, object>)((_, evt) => answer = evt)))
            {
                // Builds a data-sync hyperlink holding a vector of one op map: the op-id keyword,
                // then the caller's args as extra key/value pairs. Synced("recent-games") sends
                // the op-id alone; Synced("prop-useable", userKey, user) adds one pair.
                HyperlinkContext.OpenHyperlinks(Clj.Map(Clj.Keyword("hyperlink", "type"), Clj.Keyword("hyperlink.type", "data-sync"),
                    Clj.Keyword("data-sync"), Clj.Vector(Clj.Map(new object[] { Clj.Keyword("op-id"), Clj.Keyword("op-id", opId) }.Concat(args).ToArray()))));
                Assert.True(app.Until(() => answer != null), "no answer");
            }
            // sync-result must be truthy, and the printed answer becomes the failure message.
            Assert.True(RT.booleanCast(RT.get(answer, Clj.Keyword("sync-result"))), Clj.PrnStr(answer));
            return RT.get(answer, Clj.Keyword("sync-data"));
        }

        /// <summary>
        /// Read afresh on each use, so it always comes from the current database.
        /// </summary>
        static PropService Backend => App.database.PropServices.Get(PropServiceId.Backend);

        /// <summary>
        /// One pass over every pay path: buying, trading, channel and trade queries, and coin
        /// exchange all fail or stay unpaid, and the user ends holding no useable prop.
        /// </summary>
        [Fact]
        public void TheStoreListsTheSeedsForSaleAndEveryBuyEndsUnpaidWithNothingGranted()
        {
            LogIn("store-ann");
            // The predicate picks out this seed among the others for sale, and Single fails on
            // zero or duplicate matches.
            var clover = Assert.Single(Await(Backend.SyncSeedsForSale()), s => s.seedId == "seed-clover");
            Assert.Equal("Clover", clover.name);
            Assert.Equal(ErrorReason.balanceNotEnough, Refused<ErrorRespException>(App.dataUpdater.BuyProp(clover, null).ToTask()).resp.errorReason);
            Assert.Equal(ErrorReason.notSupportMoney, Refused<ErrorRespException>(App.dataUpdater.CreateTrade(clover, default)).resp.errorReason);
            Assert.Empty(Await(PayCenterComm.RespQueryChannels.Pull()).channels);
            Assert.Equal(PayCenterComm.RespQueryTrade.TradeStatus.unpaid, Await(PayCenterComm.RespQueryTrade.Pull(Guid.NewGuid().ToString())).Status);
            Assert.False(Await(StoreComm.ExchangeCoinToMoney(10)).IsSuccess);
            Assert.Empty(Await(Backend.SyncUseableProps()));
        }

        [Fact]
        public void ASeedTappedInTheStoreFromHomeOpensItsDetailWhoseBuyIsRefusedWithNothingGranted()
        {
            // Logged in on Home's login form, whose login success sets up Home's recharge buttons; the wuxing one opens the store.
            Components.Login.LoginView.Model form = null;
            // Nullable because the model is a value type; waiting for it to become non-null waits
            // for the first published model.
            RechargeWuxingModel? recharge = null;
            // Both subscriptions are made before the login so the models published during it are
            // caught; the usings drop them when the test ends.
            using var views = App.viewModelPubsub.Subscribe<Components.Login.LoginView.Model>(m => form = m);
            using var buttons = App.viewModelPubsub.Subscribe<RechargeWuxingModel>(m => recharge = m);
            // Looked up again on every poll, because the Home controller may not exist yet.
            HomeSceneController Home() => App.controllerHub.GetSceneController(SceneType.Home) as HomeSceneController;
            Assert.True(app.Until(() => Home()?.loginCtrler != null, 3000));
            // Md5 of the same plain password onLogin passes below, so the form's login matches the
            // registered account.
            app.Server.Store.Register("store-kit", Server.Accounts.Md5("abc123"));
            Home().loginCtrler.ShowLogin("store-kit");
            Assert.True(app.Until(() => form?.onLogin != null));
            form.onLogin("store-kit", "abc123", "");
            // A longer wait, since Home's setup after login comes later than the login itself.
            Assert.True(app.Until(() => recharge != null, 1800), "Home's recharge buttons were not set up");
            recharge.Value.onClick();
            // Searches every loaded Text for an exact match and gives null when none is shown.
            UnityEngine.UI.Text Shown(string text) => UnityEngine.Object.FindObjectsOfType<UnityEngine.UI.Text>().FirstOrDefault(t => t.text == text);
            Assert.True(app.Until(() => Shown("Wuxing pack") != null), "the store lists no wuxing pack");
            // Climbs from the label to its showcase item, then down to that item's button, and
            // clicks it as a user would.
            Shown("Wuxing pack").GetComponentInParent<Prop.SeedShowcase.ShowcaseSingleView>().GetComponentInChildren<UnityEngine.UI.Button>().onClick.Invoke();
            // Found once; its name label is polled until the detail shows this seed.
            var panel = UnityEngine.Object.FindObjectOfType<Components.Prop.View.PropPanel>();
            Assert.True(app.Until(() => panel.vName.txtInfo.text == "Wuxing pack"), "the seed's detail did not open");
            panel.vBuy.btn.onClick.Invoke();
            // The refusal must be shown to the user as text on screen.
            Assert.True(app.Until(() => Shown("您的悟性不足，请前往购买") != null), "the refused buy is not shown");
            Assert.Equal(0, App.database.Wuxing);
        }

        [Fact]
        public void APropTheUserHoldsIsListedAtLoginAndUsingItSpendsIt()
        {
            var user = LogIn("prop-bea");
            // Give's id is turned into a string because the prop database and GetProp are keyed by
            // string.
            var id = Server.Props.Give(user, "seed-lantern").ToString();
            // Pulls the user's props into the backend service's database, so the prop can be
            // looked up by id.
            Await(App.dataUpdater.SyncPropSystems());
            var lantern = Backend.Database.Props[id];
            Assert.True(lantern.IsUseable(App.database));
            Await(App.dataUpdater.UseProp(lantern));
            Assert.Equal(PropertyStatus.used, App.database.GetProp(id).status);
            // The same object is used a second time, and the server refuses it because the prop is
            // no longer in an ok status.
            Assert.Equal(ErrorReason.statusNotOk, Refused<ErrorRespException>(App.dataUpdater.UseProp(lantern)).resp.errorReason);
        }

        [Fact]
        public void AGivenPropPassesToTheUserWhoAcceptsIt()
        {
            var giver = LogIn("prop-cal");
            var id = Server.Props.Give(giver, "seed-scroll").ToString();
            // The giver's props are synced before the transfer, so the app holds the prop it hands
            // on.
            Await(Backend.SyncUseableProps());
            Await(App.dataUpdater.TransferProp(id));
            // A second login replaces the current user, so the accept runs as the taker.
            var taker = LogIn("prop-dee");
            Assert.Equal(taker, Await(App.dataUpdater.AcceptProp(id)).owner.userName);
            // The taker's useable list holds exactly the transferred prop.
            Assert.Equal(id, Assert.Single(Await(Backend.SyncUseableProps())).propId);
        }

        [Fact]
        public void AnAddressTheUserSavesIsKeptAndEditedInPlace()
        {
            var user = LogIn("addr-ivy");
            // A save with no id adds an address, and the server assigns its id.
            var id = Assert.Single(Await(App.dataUpdater.UpdateAddress(user, "Ivy", "5550100", "1 Main St")).addresses).id;
            // Passing the id back edits that address: the list still holds exactly one, with the
            // same id.
            Assert.Equal(id, Assert.Single(Await(App.dataUpdater.UpdateAddress(user, "Ivy", "5550100", "2 Main St", id)).addresses).id);
        }

        [Fact]
        public void AGamePlayedIsListedSavedWithItsLabelAndReplayed()
        {
            var user = LogIn("rec-eve");
            var gameId = Guid.NewGuid().ToString();
            // Seeds a played game on the server with position 2 and a one-event log.
            Server.Records.Played(user, gameId, 2, "gd", "[{:event :deal}]");
            // Upload?. skips any recent record without an upload, so only this game's record can
            // match.
            var played = Assert.Single(Await(App.dataUpdater.SyncRecentRecords(user)), r => r.Upload?.gameId == gameId);
            // Saving the record gives the upload id, which the collected list must then contain.
            var id = Await(App.dataUpdater.UploadRecord(played)).UploadId;
            Assert.Contains(Await(App.dataUpdater.SyncCollectedRecord(user)), r => r.UploadId == id);
            Assert.Equal("[{:event :deal}]", Await(App.dataUpdater.LoadRecordContent(played)).gameLogs);
        }

        [Fact]
        public void AGamePlayedIsListedOnTheRecordsScreenFromHome()
        {
            // Logged in on Home's login form, as a user reaches the entrance bar's records button.
            Components.Login.LoginView.Model form = null;
            using var views = App.viewModelPubsub.Subscribe<Components.Login.LoginView.Model>(m => form = m);
            HomeSceneController Home() => App.controllerHub.GetSceneController(SceneType.Home) as HomeSceneController;
            Assert.True(app.Until(() => Home()?.loginCtrler != null, 3000));
            app.Server.Store.Register("rec-ray", Server.Accounts.Md5("abc123"));
            // Seeded before the login so the record is already there when the screen opens.
            Server.Records.Played("rec-ray", Guid.NewGuid().ToString(), 0, "gd", "[]");
            var done = false;
            // With |= the flag stays true once a login-success topic for this user arrives; later
            // topics for other names can't clear it.
            using var logins = App.Topics.Subscribe<Components.Topic.LoginSuccessTopic>(t => done |= t.NewUsername == "rec-ray");
            Home().loginCtrler.ShowLogin("rec-ray");
            Assert.True(app.Until(() => form?.onLogin != null));
            form.onLogin("rec-ray", "abc123", "");
            // The login ends once the user's data and the lobby's are in.
            Assert.True(app.Until(() => done && App.database.CurrentUsername == "rec-ray", 1800));
            // Opens the records screen through the global scene controller, as the entrance bar's
            // button does.
            App.GlobalSceneCtrler.GameRecordCtrler.ShowGameRecordManageView();
            Assert.True(app.Until(() => UnityEngine.Object.FindObjectsOfType<GameRecordItemView>().Any()), "no record is listed");
            // Hidden again, so the shared app doesn't carry the open screen into later tests.
            App.GlobalSceneCtrler.GameRecordCtrler.HideGameRecordManageView();
        }

        [Fact]
        public void TheClojurePropAndRecordSourcesReachTheServersTheAppNames()
        {
            var user = LogIn("clj-gus");
            // Kept as Give's raw value: the comparison below is against the prop/id value in the
            // Clojure answer.
            var id = Server.Props.Give(user, "seed-clover");
            Server.Records.Played(user, "clj-game", 1, "gd", "[]");
            // The prop-useable op takes the user by the user/name key and answers with a
            // collection that must hold exactly one prop.
            Assert.Equal(id, RT.get(Assert.Single((System.Collections.IEnumerable)Synced("prop-useable", Clj.Keyword("user", "name"), user)), Clj.Keyword("prop", "id")));
            // The answer nests recent-games, then game-infos; the first game-info must be the game
            // seeded above.
            Assert.Equal("clj-game", RT.get(RT.first(RT.get(RT.get(Synced("recent-games"), Clj.Keyword("recent-games")), Clj.Keyword("game-infos"))), Clj.Keyword("game-id")));
        }

        [Fact]
        public void TheRecordsBoardRanksTheUsersByTheRecordsTheyKeepAndTellsTheUserTheirOwnRank()
        {
            var user = LogIn("rank-fay");
            Server.Records.Played(user, "rank-game", 0, "gd", "[]");
            // Saves the seeded game as a record, so the user has a record that counts on the
            // board.
            Await(Home.GameRecordComm.SaveRecord(new RecordData { gameId = "rank-game", gamePos = 0 }, null));
            var top = Await(RankBoardComm.GetRankBoard(Server.Ranks.BoardId)).topBoard;
            // The board's top entries must hold exactly one entry keyed by this user.
            var mine = Assert.Single(top, r => r.rankKey == user);
            // Feeds the user's own rank back in as a server rank-board event; the controller's
            // answer lists what it shows.
            var shown = Await(new RankBoardCtrler().HandleRankBoardEvent(new ServerRankBoardEventData { rankId = Server.Ranks.BoardId, rankKey = user, rank = mine.rank }));
            var model = Assert.IsType<RankEventViewModel>(Assert.Single(shown).Model);
            Assert.Equal(user, model.userName);
            // The single shown model names the user and uses the Strong effect.
            Assert.Equal(RankEventEffectType.Strong, model.EffectType);
        }
    }
}
