using System;
using System.Linq;
using AppIntegrated;
using AppIntegrated.EntityBridge;
using Components;
using Components.HomeScene;
using Components.Login;
using Nornerio.ClojureTool;
using Xunit;

namespace StandIn.Tests
{
    /// <summary>
    /// A Clojure game as a user reaches it: logged in on the form, the field's queue link queues, the match loads the
    /// room scene, and the game flow shows the game from its setup, the hand dealt on the table; on his turn the cards he
    /// taps on the table and the room's play and pass buttons take his move.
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

        static object Gp(string name, params object[] args) => ((clojure.lang.IFn)clojure.lang.RT.var("norsavel.game-protocols.game", name).getRawRoot()).applyTo(clojure.lang.RT.seq(args));

        [Fact]
        public void AQueuedBigTwoGameIsShownFromItsSetupInTheRoomSceneAndTakesTheUsersMoveFromItsButtons()
        {
            var login = app.HomeLogin();
            Assert.NotNull(login);
            var name = "bt" + Guid.NewGuid().ToString("N").Substring(0, 8);
            app.Server.Store.Register(name, global::Server.Accounts.Md5("abc123"));
            LoginView.Model form = null;
            var done = false;
            using (App.viewModelPubsub.Subscribe<LoginView.Model>(m => form = m))
            using (App.Topics.Subscribe<Components.Topic.LoginSuccessTopic>(t => done |= t.NewUsername == name))
            {
                login.ShowLogin(name);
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

            // On the user's turn the card UI's simple-id views, the play ("出牌按钮") and pass ("不要按钮") buttons, are shown, and his
            // hand's cards on the table take taps (their :on-click) once the card UI lets him pick.
            PokerGames.GuanDan.Scripts.SimpleIdView Button(string id) => UnityEngine.Object.FindObjectsOfType<PokerGames.GuanDan.Scripts.SimpleIdView>(true).FirstOrDefault(v => v.viewId == id);
            ContextDataComp[] Hand() => UnityEngine.Object.FindObjectsOfType<ContextDataComp>()
                .Where(c => clojure.lang.Util.equiv(clojure.lang.RT.get(c.ContextData, Clj.Keyword("raw-area-id")), Clj.Read("[:card-area-type/hand 0]"))).ToArray();
            long Sn() => clojure.lang.Util.ConvertToLong(Db(showed, Clj.Keyword("sn")));
            // A game he leads from its setup shows his hand once the setup's deal ends.
            Assert.True(app.Until(() => clojure.lang.RT.get(Gp("-next-acts", Db(showed, Clj.Keyword("state"))), 0L) != null
                && Button("出牌按钮").gameObject.activeSelf && Hand().Length > 0 && Hand().All(c => clojure.lang.RT.get(c.ContextData, Clj.Keyword("on-click")) != null)
                && (Sn() == 0 || clojure.lang.Util.equiv(Db(rendered, Clj.Keyword("move")), clojure.lang.RT.get(Db(Clj.Keyword("game"), Db(showed, Clj.Keyword("game-id")), Clj.Keyword("game-operation"), Sn()), Clj.Keyword("op")))), 3000));
            object state = Db(showed, Clj.Keyword("state")), sn = Db(showed, Clj.Keyword("sn"));
            // A move the rules offer him: he taps its cards on the table (the world input casts a ray from the room's camera),
            // and their selection arms the play button; a play of none is a pass.
            object move = Gp("-robot-move", state, 0L, null);
            var picked = ((System.Collections.IEnumerable)clojure.lang.RT.get(move, Clj.Keyword("cards")) ?? new object[0]).Cast<object>().ToArray();
            var hand = Hand();
            object Card(ContextDataComp c, string key) => clojure.lang.RT.get(clojure.lang.RT.get(c.ContextData, Clj.Keyword("card")), Clj.Keyword(key));
            bool Selected(ContextDataComp c) => clojure.lang.RT.booleanCast(clojure.lang.RT.get(c.ContextData, Clj.Keyword("selected?")));
            void Tap(ContextDataComp card)
            {
                // Once the hand lies still (a selection moves its cards), near the card's far edge, which no card of its column
                // covers (the next lies behind it; the one before, raised as selected or not, ends short of it). A tap the table's
                // redraw swallows (the move before his still ending) he repeats.
                var was = Selected(card);
                for (int i = 0; i < 3 && Selected(card) == was; i++)
                {
                    string last = null;
                    Assert.True(app.Until(() => last == (last = string.Join(";", hand.Select(c => c.transform.position))), 600));
                    UnityEngine.Input.mousePosition = Components.Cam.CameraManager.ActiveCamera.WorldToScreenPoint(card.transform.TransformPoint(0f, 0f, 0.6f));
                    UnityEngine.Input.SetMouseButton(0, true);
                    app.Frames(2);
                    UnityEngine.Input.SetMouseButton(0, false);
                    app.Until(() => Selected(card) != was, 120);
                }
                Assert.NotEqual(was, Selected(card));
            }
            // At his turn's start the card UI selects the cards every move of his needs; he taps each card whose selection
            // differs from the move's.
            Assert.True(app.Until(() => clojure.lang.Util.equiv(Db(Clj.Keyword("nornerio.integrated-client.design.game.card.card-ui", "turn-advise-sn")), Sn())));
            app.Frames(2);
            foreach (var card in hand.Where(c => Selected(c) != picked.Any(p => Equals(Card(c, "id"), clojure.lang.RT.get(p, Clj.Keyword("id")))))) Tap(card);
            var button = Button(picked.Length == 0 ? "不要按钮" : "出牌按钮");
            Assert.True(app.Until(() => button.flagView.btn.interactable));
            if (picked.Length > 0)
            {
                // A card more, of a rank none of the move's has, makes a play the rules refuse: the play button is disarmed
                // until he taps it back out.
                var extra = hand.First(c => !picked.Any(card => Equals(Card(c, "num"), clojure.lang.RT.get(card, Clj.Keyword("num")))));
                Tap(extra);
                Assert.True(app.Until(() => !button.flagView.btn.interactable));
                Tap(extra);
                Assert.True(app.Until(() => button.flagView.btn.interactable));
            }
            button.flagView.btn.onClick.Invoke();
            // The stand-in applies it as the next operation, the user's, and the table shows it.
            object next = clojure.lang.Numbers.inc(sn);
            Assert.True(app.Until(() => clojure.lang.Util.ConvertToLong(Db(showed, Clj.Keyword("sn"))) >= clojure.lang.Util.ConvertToLong(next), 1800));
            object op = Db(Clj.Keyword("game"), Db(showed, Clj.Keyword("game-id")), Clj.Keyword("game-operation"), next);
            Assert.Equal(0L, clojure.lang.Util.ConvertToLong(clojure.lang.RT.get(op, Clj.Keyword("pos"))));
            Assert.Equal(picked.Length, clojure.lang.RT.count(clojure.lang.RT.get(clojure.lang.RT.get(op, Clj.Keyword("op")), Clj.Keyword("cards"))));
        }
    }
}
