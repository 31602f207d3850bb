using System.Linq;
using AppIntegrated;
using clojure.lang;
using Common;
using Components;
using Components.HomeScene;
using Components.Topic;
using GameBase;
using Mahjong;
using Nornerio.ClojureTool;
using UnityEngine;
using Xunit;

namespace StandIn.Tests
{
    /// <summary>
    /// A mahjong or ZiPai room entered from the lobby: the deal lays the user's hand out, and a tile or card he points at and
    /// taps is his discard.
    /// </summary>
    [Collection("App over the stand-in")]
    public class MahjongRoomTests
    {
        readonly AppOverStandIn app;

        public MahjongRoomTests(AppOverStandIn app) { this.app = app; }

        static object Of(object map, string key) => RT.get(map, Clj.Keyword(key));

        static object EntranceModel() => App.CljSystem.Context.Get(Clj.Keyword("design", "entrance-model"));

        /// <summary>Logs the user in on Home and opens the first field of the game's entrance.</summary>
        void OpenRoom(string user, string gameType)
        {
            var login = app.HomeLogin();
            app.Server.Store.Register(user, TLoginInfo.CalPasswordMD5("pw"));
            var done = false;
            using (App.Topics.Subscribe<LoginSuccessTopic>(t => done |= t.NewUsername == user))
                for (var i = 0; i < 3 && !done; i++)
                {
                    login.LoginEntrance(TLoginInfo.BuildWithPwd(user, "pw"));
                    app.Until(() => done, 900);
                }
            object Found() => ClojureObjectConverter.CastEnumerable(Of(EntranceModel(), "entrances")).FirstOrDefault(e => Clj.Keyword(gameType).Equals(Of(e, "game-type")));
            Assert.True(done && app.Until(() => Found() != null), "no " + gameType + " entrance");
            HyperlinkContext.OpenHyperlinks(Of(Found(), "on-click"));
            Assert.True(app.Until(() => Clj.Keyword(gameType).Equals(Of(EntranceModel(), "top-game-type"))));
            HyperlinkContext.OpenHyperlinks(Of(RT.first(Of(Found(), "content")), "on-click"));
        }

        [Theory]
        [InlineData("csmj")]
        [InlineData("zzmj")]
        public void TheDealLaysTheHandOutAndATappedTileIsDiscarded(string gameType)
        {
            OpenRoom("mahjong-" + gameType, gameType);
            TileHand Hand() => TileManager.Instance?.Hands?[WindDirection.South];
            Assert.True(app.Until(() => Hand()?.tiles.Count() == 14 && TileInputManager.Instance.canInteract && TileInputManager.Instance.canPlay, 2400));
            // The hand's tiles stand side by side, each a tile's width apart.
            var xs = Hand().tiles.Select(t => t.transform.position.x).OrderBy(x => x).ToArray();
            Assert.All(xs.Zip(xs.Skip(1)), p => Assert.True(p.Second - p.First >= TileManager.Instance.TileSize.x * 0.99f));
            // Once the hand is sorted, a finger touches a tile: the pointer moves onto it and presses at once, and lets go.
            app.Frames(60);
            var tile = Hand().tiles.ElementAt(3);
            Tap(tile.transform.position);
            Assert.True(app.Until(() => app.Log.ToString().Contains($"tcp <- <cg_Da_Pai>,r1,0,{tile.Code}\n"), 120));
            // The next seat's discard lies in its own rows (East's), not in the user's.
            Assert.True(app.Until(() => TileManager.Instance.Discards.GetComponentsInChildren<Tile>().Any(t => t.atWind == WindDirection.East), 600));
            Leave();
        }

        void Leave()
        {
            AppController.Instance.ExitHallToHome();
            Assert.True(app.Until(() => App.controllerHub.GetSceneController(SceneType.Home) != null, 1200));
        }

        /// <summary>The pointer on the object with a press, and a release, as a finger gives them.</summary>
        void Tap(Vector3 at)
        {
            Input.mousePosition = Components.Cam.CameraManager.ActiveCamera.WorldToScreenPoint(at);
            Input.SetMouseButton(0, true);
            app.Frames(2);
            Input.SetMouseButton(0, false);
        }

        [Fact]
        public void APhzHandIsLaidOutInARowATappedCardIsDiscardedAndTheRoundEndsWithItsSettlement()
        {
            OpenRoom("zipai-phz", "phz");
            Components.Card.CardArea Hand() => Components.Card.CardManager.Instance?.GetCardArea(Components.Card.CardAreaType.Hand, 0);
            Assert.True(app.Until(() => Hand()?.Cards.Count == 21 && app.Log.ToString().Contains("tcp -> <sg_ChooseHit>r1,"), 2400));
            app.Frames(60);
            var xs = Hand().Cards.Select(c => c.transform.position.x).OrderBy(x => x).ToArray();
            Assert.All(xs.Zip(xs.Skip(1)), p => Assert.True(p.Second > p.First));
            // On PC his pointer rests on the hand first; its hover may switch the hand's layout.
            var cam = Components.Cam.CameraManager.ActiveCamera;
            Input.mousePosition = cam.WorldToScreenPoint(Hand().Cards[0].transform.position);
            app.Frames(30);
            // He taps a card on its face's left part, which shows beside the next card (they overlap), one held fewer than
            // three times (a kan or ti is not for play).
            Vector3 Face(Components.Card.ICardObject c) => c.transform.position - c.transform.right * 0.3f;
            bool Shows(Components.Card.ICardObject c) => Physics.Raycast(cam.ScreenPointToRay(cam.WorldToScreenPoint(Face(c))), out var hit)
                && hit.collider.GetComponentInParent<Components.Card.ICardObject>() == c;
            var card = Hand().Cards.Last(c => Hand().Cards.Count(o => o.Value == c.Value) < 3 && Shows(c));
            Tap(Face(card));
            Assert.True(app.Until(() => app.Log.ToString().Contains($"tcp <- <cg_Da_Pai>,r1,0,{card.Value},"), 120));
            // The server's trustee plays his later turns; the round ends at the wall's end with the settlement, nothing thrown.
            var turn = global::Server.Rooms.RoomServer.TurnMs;
            global::Server.Rooms.RoomServer.TurnMs = 100;
            try
            {
                Assert.True(app.Until(() => Object.FindObjectOfType<Components.PerspectiveBalance.BalanceSecondView>() != null, 6000));
                Assert.Null(app.Boot.Failure);
            }
            finally
            {
                global::Server.Rooms.RoomServer.TurnMs = turn;
            }
            Leave();
        }
    }
}
