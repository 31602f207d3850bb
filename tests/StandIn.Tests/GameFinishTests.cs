using System;
using System.Linq;
using AppIntegrated;
using Components;
using Components.Login;
using Nornerio.ClojureTool;
using Xunit;

namespace StandIn.Tests
{
    /// <summary>
    /// A Clojure game the user lets run: his turn's countdown passes, the server plays for him and he is shown managed (his
    /// cancel gives him his turns back), the robots and his trustee play it to its end, and the room shows its result, the
    /// balance board.
    /// </summary>
    [Collection("App over the stand-in")]
    public class GameFinishTests
    {
        readonly AppOverStandIn app;

        public GameFinishTests(AppOverStandIn app)
        {
            this.app = app;
        }

        static object Db(params object[] path) =>
            ((clojure.lang.IFn)clojure.lang.RT.get(App.CljSystem.Context, Clj.Keyword("db-kv"))).applyTo(clojure.lang.RT.seq(path));

        [Fact]
        public void AUserWhoLetsHisCountdownPassIsManagedAndTheGameEndsWithItsResultShown()
        {
            var login = app.HomeLogin();
            Assert.NotNull(login);
            var name = "fin" + Guid.NewGuid().ToString("N").Substring(0, 8);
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

            var turn = global::Server.Games.TurnMs;
            global::Server.Games.TurnMs = 500;
            Common.DelegatePlayingModel managed = null;
            Components.PerspectiveBalance.BalanceSecondModel result = null;
            try
            {
                using (App.viewModelPubsub.Subscribe<Common.DelegatePlayingModel>(m => managed = m))
                using (App.viewModelPubsub.Subscribe<Components.PerspectiveBalance.BalanceSecondModel>(m => result = m))
                {
                    HyperlinkContext.OpenHyperlinks(Clj.Read("{:hyperlink/type :hyperlink.type/game-queue :field/ids [{:field/id \"2\" :field/priority 0}]}"));
                    // His countdown passes: the server marks him managed, and the room shows it.
                    Assert.True(app.Until(() => managed?.IsSelfDelegated == true, 3000));
                    // He cancels it and has his turns back, until he lets a countdown pass again.
                    managed.onCancel();
                    Assert.True(app.Until(() => managed?.IsSelfDelegated == false));
                    Assert.True(app.Until(() => managed?.IsSelfDelegated == true, 3000));
                    // The server plays it to its end in real time (its trustee's moves are timed), the room follows it frame by
                    // frame: once the server has recorded the game, the room shows its end, the balance board with each seat's
                    // score, his among them.
                    var clock = System.Diagnostics.Stopwatch.StartNew();
                    app.Until(() => global::Server.Records.PlayedSince(name, 0) > 0 || clock.Elapsed > TimeSpan.FromMinutes(5), int.MaxValue);
                    Assert.True(app.Until(() => result?.isShow == true && result.playerBalanceSecondModels.Any(p => p.playerModelBeforeBalance.info?.Username == name), 9000));
                }
            }
            finally
            {
                global::Server.Games.TurnMs = turn;
            }
            Assert.Contains(result.playerBalanceSecondModels, p => p.seat.isSelf);
            Assert.True(app.Until(() => UnityEngine.Object.FindObjectsOfType<Components.PerspectiveBalance.BalanceSecondView>().Any(v => v.gameObject.activeSelf), 600));
            // Its return leaves the room for Home, and nothing the room holds throws as it goes.
            var thrown = "";
            UnityEngine.Application.LogCallback log = (text, stack, type) => thrown += type == UnityEngine.LogType.Exception ? text + "\n" : "";
            UnityEngine.Application.logMessageReceived += log;
            // The app turns Unity's log off; it is kept on here, as the start program keeps it.
            UnityEngine.Debug.unityLogger.logEnabled = true;
            var back = false;
            using (App.Topics.Subscribe<Components.Topic.LoginSuccessTopic>(t => back = true))
            {
                result.onReturn();
                // Home logs him in again (before the next test's user logs in).
                Assert.True(app.Until(() => back && App.controllerHub.GetSceneController(SceneType.Home) != null, 1800));
            }
            UnityEngine.Application.logMessageReceived -= log;
            Assert.Equal("", thrown);
        }
    }
}
