using System.Linq;
using AppIntegrated;
using Common;
using clojure.lang;
using Components;
using Components.Topic;
using Components.HomeScene;
using GameBase;
using Nornerio.ClojureTool;
using Xunit;

namespace StandIn.Tests
{
    /// <summary>
    /// The lobby on Home after a login, driven by the links its entrance model hands the entrance list: a game's
    /// entrance opens its fields, and a chosen field queues (a Clojure game) or opens its room (an older room).
    /// </summary>
    [Collection("App over the stand-in")]
    public class LobbyTests
    {
        readonly AppOverStandIn app;

        public LobbyTests(AppOverStandIn app) { this.app = app; }

        static object Ctx(string name) => App.CljSystem.Context.Get(Clj.Keyword("design", name));

        static object Of(object map, string key) => RT.get(map, Clj.Keyword(key));

        static object Open(object link) => ((IFn)Clj.Var("nornerio.hyperlink", "open-hyperlink").getRawRoot()).invoke(App.CljSystem.Context, Clj.Map(Clj.Keyword("hyperlink"), link));

        /// <summary>Logs in on Home's login form and gives the game's entrance once the lobby lists it.</summary>
        object Entrance(string user, string gameType)
        {
            HomeSceneController Home() => App.controllerHub.GetSceneController(SceneType.Home) as HomeSceneController;
            Assert.True(app.Until(() => Home()?.loginCtrler != null, 3000));
            app.Server.Store.Register(user, TLoginInfo.CalPasswordMD5("pw"));
            // The login ends (LoginSuccessTopic) once the user's data and the lobby's fields are in. A login the app
            // starts meanwhile (its saved user) cancels one made at the same time: log in until it holds.
            var done = false;
            using (App.Topics.Subscribe<LoginSuccessTopic>(t => done |= t.NewUsername == user))
                for (var i = 0; i < 3 && !done; i++)
                {
                    Home().loginCtrler.LoginEntrance(TLoginInfo.BuildWithPwd(user, "pw"));
                    app.Until(() => done, 900);
                }
            object Found() => ClojureObjectConverter.CastEnumerable(Of(Ctx("entrance-model"), "entrances")).FirstOrDefault(e => Clj.Keyword(gameType).Equals(Of(e, "game-type")));
            Assert.True(done && app.Until(() => Found() != null), "no " + gameType + " entrance");
            return Found();
        }

        /// <summary>The entrance's tap shows its fields; gives the first.</summary>
        object Fields(object entrance, string gameType)
        {
            HyperlinkContext.OpenHyperlinks(Of(entrance, "on-click"));
            Assert.True(app.Until(() => RT.booleanCast(Of(Ctx("entrance-model"), "show-field")) && Clj.Keyword(gameType).Equals(Of(Ctx("entrance-model"), "top-game-type"))));
            return RT.first(Of(entrance, "content"));
        }

        [Fact]
        public void TheGuandanEntranceShowsItsFieldAndTheChosenFieldQueuesWhenFired()
        {
            var field = Fields(Entrance("lobby-gd", "gd"), "gd");
            HyperlinkContext.OpenHyperlinks(Of(field, "on-click"));
            Assert.True(app.Until(() => Clj.PrnStr(Ctx("queue-ready-to-fire")) == "(\"1\")"), Clj.PrnStr(Ctx("queue-ready-to-fire")));
            // The selection's go: what the queue link makes of it, not run here, so that Home stays for the other tests.
            var effects = Open(Of(Ctx("entrance-model"), "on-fire-selection"));
            Assert.Equal("[{:op-id :op-id/start-multi-queue, :field/ids ({:field/id \"1\", :field/priority 0})}]", Clj.PrnStr(Of(effects, "data-sync")));
        }

        [Fact]
        public void AnOlderRoomsEntranceIsListedAndItsChosenFieldOpensItsRoom()
        {
            var field = Fields(Entrance("lobby-pdk", "pdk"), "pdk");
            var effects = Open(RT.first(Of(field, "on-click")));
            var room = Of(effects, "hyperlink");
            Assert.Equal(Clj.Keyword("hyperlink.type", "game"), RT.get(room, Clj.Keyword("hyperlink", "type")));
            Assert.Equal("100", Of(room, "field-id"));
            Assert.Equal(Clj.Keyword("pdk"), RT.get(room, Clj.Keyword("game", "type")));
        }

        [Fact]
        public void APdkRoomsPromptRaisesItsPlayWhichThePlayButtonSends()
        {
            var field = Fields(Entrance("room-pdk", "pdk"), "pdk");
            HyperlinkContext.OpenHyperlinks(Of(field, "on-click"));
            // The prompt raises in the hand the cards it names; the selector's play button sends them, and the robots answer.
            Assert.True(app.Until(() => Components.Card.CardManager.Instance?.GetCardArea(Components.Card.CardAreaType.Hand).selectingCards.Length > 0, 2400));
            var prompted = app.Log.ToString().Split('\n').Last(l => l.Contains("tcp -> <sg_Da_Pai_Select>r1,0,")).Split(',')[3];
            var play = UnityEngine.Object.FindObjectOfType<Components.Card.CardSelector>().transform.Find("btnConfirm").GetComponent<UnityEngine.UI.Button>();
            Assert.True(play.gameObject.activeInHierarchy && play.interactable);
            play.onClick.Invoke();
            Assert.True(app.Until(() => app.Log.ToString().Contains("tcp <- <cg_Da_Pai>,r1,0," + prompted + "\n") && app.Log.ToString().Contains("tcp -> <sg_Da_Pai>r1,1,"), 600));
            AppController.Instance.ExitHallToHome();
            Assert.True(app.Until(() => App.controllerHub.GetSceneController(SceneType.Home) != null, 1200));
        }

        /// <summary>A tap on the hand's card of that number, through the room's main shot, as a finger's press and release.</summary>
        void Tap(int card)
        {
            var hand = Components.Card.CardManager.Instance.GetCardArea(Components.Card.CardAreaType.Hand);
            var target = hand.Cards.First(c => c.Value == card);
            string last = null;
            Assert.True(app.Until(() => last == (last = string.Join(";", hand.Cards.Select(c => c.transform.position))), 600));
            UnityEngine.Input.mousePosition = Components.Cam.CameraManager.ActiveCamera.WorldToScreenPoint(target.transform.position);
            UnityEngine.Input.SetMouseButton(0, true);
            app.Frames(2);
            UnityEngine.Input.SetMouseButton(0, false);
            app.Frames(2);
        }

        [Fact]
        public void APdkUserPicksHisCardsByTapsAndLeadsWithThePromptedCardAfterHisTwoWonTheTrick()
        {
            global::Server.Rooms.RoomServer.Seed = 1;
            int from = app.Log.ToString().Length;
            bool Logged(string line) => app.Log.ToString().Substring(from).Contains(line + "\n");
            try
            {
                HyperlinkContext.OpenHyperlinks(Of(Fields(Entrance("room-pdk-taps", "pdk"), "pdk"), "on-click"));
                var hand = new System.Func<Components.Card.CardArea>(() => Components.Card.CardManager.Instance?.GetCardArea(Components.Card.CardAreaType.Hand));
                Assert.True(app.Until(() => hand()?.selectingCards.Length > 0, 2400));
                var play = UnityEngine.Object.FindObjectOfType<Components.Card.CardSelector>().transform.Find("btnConfirm").GetComponent<UnityEngine.UI.Button>();
                // The prompt raises the 4 of diamonds (17); the user taps it down and taps up his 2 of hearts (28), which no robot beats.
                Tap(17);
                Tap(28);
                Assert.Equal(new[] { 28 }, hand().selectingCards.Select(c => c.Value));
                play.onClick.Invoke();
                Assert.True(app.Until(() => Logged("tcp -> <sg_Da_Pai_Result>r1"), 600));
                // His lead after the won trick: the prompt's card is raised alone, and the play sends it.
                Assert.True(app.Until(() => hand().selectingCards.Length > 0 && play.gameObject.activeInHierarchy, 600));
                play.onClick.Invoke();
                Assert.True(app.Until(() => Logged("tcp <- <cg_Da_Pai>,r1,0,17"), 600), hand().selectingCards.Length + " raised");
            }
            finally
            {
                global::Server.Rooms.RoomServer.Seed = null;
                AppController.Instance.ExitHallToHome();
                Assert.True(app.Until(() => App.controllerHub.GetSceneController(SceneType.Home) != null, 1200));
            }
        }

        [Fact]
        public void ADdzUserBidsPlaysHisPickedCardAndTheTrusteesRoundEndsOnTheGameOverPanelAndTheSettlementHeWins()
        {
            var turn = global::Server.Rooms.RoomServer.TurnMs;
            global::Server.Rooms.RoomServer.Seed = 1;
            int from = app.Log.ToString().Length;
            try
            {
                HyperlinkContext.OpenHyperlinks(Of(Fields(Entrance("room-ddz", "ddz"), "ddz"), "on-click"));
                UnityEngine.GameObject bid = null;
                Assert.True(app.Until(() => (bid = UnityEngine.Object.FindObjectOfType<DDZ.Model.View.ScoreView>()?.transform.Find("buttons3/uiTapCapture")?.gameObject)?.GetComponentInParent<PokerGames.DDZ.Room.AskScoreButton>().Interactable == true, 2400));
                // 出牌 is not shown before his turn.
                var play = UnityEngine.Object.FindObjectOfType<Components.Card.CardSelector>().transform.Find("btnConfirm").GetComponent<UnityEngine.UI.Button>();
                Assert.False(play.gameObject.activeInHierarchy);
                bid.GetComponent<Components.UI.UITapCapture>().OnPointerClick(new UnityEngine.EventSystems.PointerEventData(null) { button = UnityEngine.EventSystems.PointerEventData.InputButton.Left });
                Assert.True(app.Until(() => app.Log.ToString().Substring(from).Contains("tcp <- <cg_JiaoFen_Select>,r1,0,3\n"), 600));
                // His lead, once 出牌 shows: he taps his 3 of diamonds (17) and plays it.
                Assert.True(app.Until(() => Components.Card.CardManager.Instance.GetCardArea(Components.Card.CardAreaType.Hand).Cards.Count == 20 && play.gameObject.activeInHierarchy, 1200));
                Tap(17);
                play.onClick.Invoke();
                Assert.True(app.Until(() => app.Log.ToString().Substring(from).Contains("tcp <- <cg_Da_Pai>,r1,0,17\n"), 600));
                // The turns after it pass at once to the server's trustee, who plays them to the round's end; the settlement
                // shows his win's fireworks at his row's angle, nothing thrown.
                global::Server.Rooms.RoomServer.TurnMs = 100;
                Assert.True(app.Until(() => UnityEngine.Object.FindObjectOfType<DDZ.Model.View.GameOverView>() != null, 3600));
                Assert.True(app.Until(() => UnityEngine.Object.FindObjectOfType<Components.PerspectiveBalance.BalanceSecondView>() != null, 3600));
                Assert.True(app.Until(() => UnityEngine.Object.FindObjectsOfType<Components.PerspectiveBalance.FireworksView>().Any(f => f.normalWinFX.activeInHierarchy), 90), "no fireworks");
                Assert.Null(app.Boot.Failure);
            }
            finally
            {
                global::Server.Rooms.RoomServer.TurnMs = turn;
                global::Server.Rooms.RoomServer.Seed = null;
                // Back Home as the user goes, by the settlement's return.
                var back = UnityEngine.Object.FindObjectOfType<Components.PerspectiveBalance.BalanceSecondView>()?.transform.Find("returnBtn/button")?.GetComponent<UnityEngine.UI.Button>();
                if (back != null) back.onClick.Invoke();
                else AppController.Instance.ExitHallToHome();
                Assert.True(app.Until(() => App.controllerHub.GetSceneController(SceneType.Home) != null, 1200));
            }
        }

        [Fact]
        public void AWelbenoUserPlaysTheCardsHePicksWithTheSelectorsConfirm()
        {
            global::Server.Rooms.RoomServer.Seed = 1;
            int from = app.Log.ToString().Length;
            try
            {
                HyperlinkContext.OpenHyperlinks(Of(Fields(Entrance("room-welbeno", "welbeno"), "welbeno"), "on-click"));
                UnityEngine.GameObject confirm = null;
                Assert.True(app.Until(() => (confirm = UnityEngine.Object.FindObjectOfType<WELBENO.View.CardActionButtonGroup>()?.transform.Find("BtnConfirm")?.gameObject)?.activeInHierarchy == true, 2400));
                // His lead: he taps a 3 (29), his hand's first card, on screen; the advisor adds his other 3 (16), and the confirm sends both.
                var first = Components.Card.CardManager.Instance.GetCardArea(Components.Card.CardAreaType.Hand).Cards.First(c => c.Value == 29);
                Assert.InRange(Components.Cam.CameraManager.ActiveCamera.WorldToScreenPoint(first.transform.position).x, 0f, UnityEngine.Screen.width);
                Tap(29);
                confirm.GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
                Assert.True(app.Until(() => app.Log.ToString().Substring(from).Contains("tcp <- <cg_Da_Pai>,r1,0,0,k1,29;16\n"), 600));
            }
            finally
            {
                global::Server.Rooms.RoomServer.Seed = null;
                AppController.Instance.ExitHallToHome();
                Assert.True(app.Until(() => App.controllerHub.GetSceneController(SceneType.Home) != null, 1200));
            }
        }
    }
}
