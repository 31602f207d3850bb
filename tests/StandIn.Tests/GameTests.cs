using System;
using AppIntegrated;
using Components;
using Components.HomeScene;
using Components.Login;
using Nornerio.ClojureTool;
using Xunit;

namespace StandIn.Tests
{
    /// <summary>
    /// A Clojure game as a user reaches it: logged in on the form, the field's queue link queues, the match loads the
    /// room scene, and the game flow shows the game from its setup, the hand dealt on the table.
    /// </summary>
    [Collection("App over the stand-in")]
    public class GameTests
    {
        readonly AppOverStandIn app;

        public GameTests(AppOverStandIn app)
        {
            this.app = app;
        }

        static object Db(params object[] path) =>
            ((clojure.lang.IFn)clojure.lang.RT.get(App.CljSystem.Context, Clj.Keyword("db-kv"))).applyTo(clojure.lang.RT.seq(path));

        [Fact]
        public void AQueuedBigTwoGameIsShownFromItsSetupInTheRoomScene()
        {
            HomeSceneController Home() => App.controllerHub.GetSceneController(SceneType.Home) as HomeSceneController;
            Assert.True(app.Until(() => Home()?.loginCtrler != null, 3000));
            var name = "bt" + Guid.NewGuid().ToString("N").Substring(0, 8);
            app.Server.Store.Register(name, global::Server.Accounts.Md5("abc123"));
            LoginView.Model form = null;
            var done = false;
            using (App.viewModelPubsub.Subscribe<LoginView.Model>(m => form = m))
            using (App.Topics.Subscribe<Components.Topic.LoginSuccessTopic>(t => done |= t.NewUsername == name))
            {
                Home().loginCtrler.ShowLogin(name);
                Assert.True(app.Until(() => form?.onLogin != null));
                form.onLogin(name, "abc123", "");
                // The login ends once the user's data and the lobby's are in; the game events are registered for him.
                Assert.True(app.Until(() => done && Db(Clj.Keyword("sync-conn"), Clj.Keyword("op-id", "register-game-events")) != null, 1800));
            }

            HyperlinkContext.OpenHyperlinks(Clj.Read("{:hyperlink/type :hyperlink.type/game-queue :field/ids [{:field/id \"2\" :field/priority 0}]}"));
            var showed = Clj.Keyword("nornerio.integrated-client.design.game.game-flow", "showed-game");
            var rendered = Clj.Keyword("nornerio.integrated-client.design.game.card", "last-render-event");
            Assert.True(app.Until(() => App.controllerHub.GetSceneController(SceneType.RoomScene) != null
                && Db(rendered, Clj.Keyword("move"), Clj.Keyword("act")) != null, 1800));
            Assert.Equal(Clj.Keyword("setup"), Db(rendered, Clj.Keyword("move"), Clj.Keyword("act")));
            Assert.IsAssignableFrom<clojure.lang.IRecord>(Db(showed, Clj.Keyword("state")));
        }
    }
}
