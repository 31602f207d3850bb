using System;
using System.Linq;
using AppIntegrated;
using Components;
using Components.HomeScene;
using Components.Login;
using Nornerio.ClojureTool;
using Xunit;

namespace StandIn.Tests
{
    /// <summary>
    /// An EQW game as a user reaches it: logged in on the form, the field's queue link queues, the match loads the room
    /// scene, and on his bid turn the room's bid choice shows the rules' bids; his tap on one sends it and the stand-in applies it.
    /// </summary>
    [Collection("App over the stand-in")]
    public class EqwRoomTests
    {
        readonly AppOverStandIn app;

        public EqwRoomTests(AppOverStandIn app)
        {
            this.app = app;
        }

        static object Db(params object[] path) =>
            ((clojure.lang.IFn)clojure.lang.RT.get(App.CljSystem.Context, Clj.Keyword("db-kv"))).applyTo(clojure.lang.RT.seq(path));

        [Fact]
        public void OnTheUsersBidTurnTheRoomShowsTheBidsAndTheTappedBidIsApplied()
        {
            var login = app.HomeLogin();
            Assert.NotNull(login);
            var name = "eqw" + Guid.NewGuid().ToString("N").Substring(0, 8);
            app.Server.Store.Register(name, global::Server.Accounts.Md5("abc123"));
            LoginView.Model form = null;
            var done = false;
            using (App.viewModelPubsub.Subscribe<LoginView.Model>(m => form = m))
            using (App.Topics.Subscribe<Components.Topic.LoginSuccessTopic>(t => done |= t.NewUsername == name))
            {
                login.ShowLogin(name);
                Assert.True(app.Until(() => form?.onLogin != null));
                form.onLogin(name, "abc123", "");
                Assert.True(app.Until(() => done && Db(Clj.Keyword("sync-conn"), Clj.Keyword("op-id", "register-game-events")) != null, 1800));
            }

            HyperlinkContext.OpenHyperlinks(Clj.Read("{:hyperlink/type :hyperlink.type/game-queue :field/ids [{:field/id \"3\" :field/priority 0}]}"));
            var showed = Clj.Keyword("nornerio.integrated-client.design.game.game-flow", "showed-game");
            // The user bids first: the bid choice (the card UI's bid-act-view) shows a button for each bid.
            AppIntegrated.GameObjectBridge.BidActItem Bid(string point) => UnityEngine.Object.FindObjectsOfType<AppIntegrated.GameObjectBridge.BidActItem>()
                .FirstOrDefault(i => i.txtName.text == point && i.txtName.gameObject.activeInHierarchy);
            Assert.True(app.Until(() => App.controllerHub.GetSceneController(SceneType.RoomScene) != null && Bid("80") != null, 3000));
            object sn = Db(showed, Clj.Keyword("sn"));
            Bid("80").clickArea.OnPointerClick(null);
            // The stand-in applies it as the next operation, the user's bid of 80.
            object next = clojure.lang.Numbers.inc(sn);
            Assert.True(app.Until(() => clojure.lang.Util.ConvertToLong(Db(showed, Clj.Keyword("sn"))) >= clojure.lang.Util.ConvertToLong(next), 1800));
            object op = Db(Clj.Keyword("game"), Db(showed, Clj.Keyword("game-id")), Clj.Keyword("game-operation"), next);
            Assert.Equal(0L, clojure.lang.Util.ConvertToLong(clojure.lang.RT.get(op, Clj.Keyword("pos"))));
            Assert.Equal(Clj.Read("{:act :bid :point 80}"), clojure.lang.RT.map(Clj.Keyword("act"), clojure.lang.RT.get(clojure.lang.RT.get(op, Clj.Keyword("op")), Clj.Keyword("act")),
                Clj.Keyword("point"), clojure.lang.RT.get(clojure.lang.RT.get(op, Clj.Keyword("op")), Clj.Keyword("point"))));
        }
    }
}
