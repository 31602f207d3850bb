using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using AppIntegrated;
using Components;
using GameBase;
using Components.RankBoard;
using Components.Share;
using Home;
using Nornerio.ClojureTool;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace StandIn.Tests
{
    /// <summary>The game records screen as a user works it: its return and tabs, a row's ops.</summary>
    [Collection("App over the stand-in")]
    public class RecordTests
    {
        readonly AppOverStandIn app;

        public RecordTests(AppOverStandIn app) { this.app = app; }

        /// <summary>Logs in on Home's login form, as a user does (the user's events come once the login is done).</summary>
        string LogIn(string name)
        {
            // The model is caught here, before ShowLogin publishes it. Subscribing after ShowLogin
            // would leave form null.
            Components.Login.LoginView.Model form = null;
            using var views = App.viewModelPubsub.Subscribe<Components.Login.LoginView.Model>(m => form = m);
            var login = app.HomeLogin();
            // The store keeps the hash from CalPasswordMD5, while the form below is given the
            // plain "pw".
            app.Server.Store.Register(name, TLoginInfo.CalPasswordMD5("pw"));
            var done = false;
            // Only this user's success counts, and the |= keeps done true once it is set.
            using var logins = App.Topics.Subscribe<Components.Topic.LoginSuccessTopic>(t => done |= t.NewUsername == name);
            login.ShowLogin(name);
            // Until waits until the published model has its onLogin handler wired.
            Assert.True(app.Until(() => form?.onLogin != null));
            form.onLogin(name, "pw", "");
            Assert.True(app.Until(() => done, 1800));
            return name;
        }

        /// <summary>
        /// Inactive objects are included, so this throws when there is no records view or when
        /// there is more than one, even a hidden one.
        /// </summary>
        static GameRecordManageView View => UnityEngine.Object.FindObjectsOfType<GameRecordManageView>(true).Single();

        /// <summary>
        /// Only active rows are found, so rows of a hidden view are not counted.
        /// </summary>
        static GameRecordItemView[] Rows => UnityEngine.Object.FindObjectsOfType<GameRecordItemView>();

        /// <summary>
        /// The row's private m_Model field is read by reflection. If the field were renamed, this
        /// would fail at run time, not at compile time.
        /// </summary>
        static string GameOf(GameRecordItemView row) =>
            ((GameRecordItemView.Model)typeof(GameRecordItemView).GetField("m_Model", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(row)).recordInfo.NewGameId;

        /// <summary>A button the view or a row holds, by the handler it is wired to.</summary>
        static void Tap(Component holder, string name) => holder.GetComponentsInChildren<Button>(true).First(b => b.name == name).onClick.Invoke();

        /// <summary>The row's op button bound to the op.</summary>
        static void Op(GameRecordItemView row, string id) =>
            row.GetComponentsInChildren<RecordItemOpView>().Single(v => v.bindId == id).GetComponentInChildren<Button>().onClick.Invoke();

        [Fact]
        public void TheRecordsCloseByTheirReturnAndListTheGamesPlayedSinceWhenOpenedAgain()
        {
            var user = LogIn("rec-rue");
            // Each record gets a fresh game id, so the test can pick its own row out by id.
            Server.Records.Played(user, Guid.NewGuid().ToString(), 0, "gd", "[]");
            App.GlobalSceneCtrler.GameRecordCtrler.ShowGameRecordManageView();
            Assert.True(app.Until(() => Rows.Length == 1), "the game is not listed");
            Tap(View, "OnClickReturn");
            // This is checked at once, with no wait, so the return button must hide the view
            // synchronously.
            Assert.False(View.gameObject.activeSelf);
            var since = Guid.NewGuid().ToString();
            Server.Records.Played(user, since, 0, "gd", "[]");
            App.GlobalSceneCtrler.GameRecordCtrler.ShowGameRecordManageView();
            // The second game was played while the view was closed, so it is listed only if
            // reopening fetches the records again.
            Assert.True(app.Until(() => Rows.Any(r => GameOf(r) == since)), "the game played since is not listed");
            Tap(View, "OnClickReturn");
        }

        [Fact]
        public void ARowsOpsCollectShareAndDeleteItsRecord()
        {
            var user = LogIn("rec-ops");
            Server.Records.Played(user, Guid.NewGuid().ToString(), 0, "gd", "[]");
            RankEventViewModel ranked = null;
            ShareSelectViewModel share = null;
            // Both models are caught from their publication onward, which is why these
            // subscriptions come before any op is pressed.
            using var ranks = App.viewModelPubsub.Subscribe<RankEventViewModel>(m => ranked = m);
            using var shares = App.viewModelPubsub.Subscribe<ShareSelectViewModel>(m => share = m);
            App.GlobalSceneCtrler.GameRecordCtrler.ShowGameRecordManageView();
            Assert.True(app.Until(() => Rows.Length == 1), "the game is not listed");
            // Collect saves it: the rank change comes, and it leaves the recent games for the saved ones.
            Op(Rows[0], "collect");
            Assert.True(app.Until(() => ranked != null), "no rank change");
            // The records board's event (effect level 10) shows on the strong event view, whose button opens the board.
            var rankEvent = UnityEngine.Object.FindObjectsOfType<CommonRankEventView>().Single();
            rankEvent.transform.Find("detailBtn").GetComponentInChildren<Button>().onClick.Invoke();
            Assert.True(app.Until(() => UnityEngine.Object.FindObjectsOfType<Match3DBoardView>().Length == 1), "the board did not open");
            // The row leaves the recent list, yet the server still holds one record for the user.
            // So the record was collected, not deleted.
            Assert.True(app.Until(() => Rows.Length == 0), "not collected");
            Assert.Equal(1, Server.Records.CountOf(user));
            Tap(View, "OnClickCollectedTab");
            Assert.True(app.Until(() => Rows.Length == 1), "the saved record is not listed");
            Op(Rows[0], "share");
            Assert.True(app.Until(() => share?.onSelect != null && UnityEngine.Object.FindObjectsOfType<ShareSelectView>().Length == 1), "no share picker");
            // Its platform button shares the record's link, shown on PC as the code to scan.
            var picker = UnityEngine.Object.FindObjectsOfType<ShareSelectView>().Single();
            picker.transform.Find("shareBtns0").GetComponentInChildren<Button>().onClick.Invoke();
            // The code to scan is there once the model has toEncodingCode and qrCodeGO is visible.
            Assert.True(app.Until(() => share.toEncodingCode != null && picker.transform.Find("qrCodeGO").gameObject.activeInHierarchy), "no QR code");
            Tap(picker, "Cancel");
            Assert.True(app.Until(() => !picker.gameObject.activeSelf), "the share picker did not close");
            // Delete asks first; its confirm takes the row away.
            Op(Rows[0], "delete");
            // The delete op opens its ask dialog at once, so nothing is awaited here.
            Assert.True(View.transform.Find("m_DeleteAskDlgObj").gameObject.activeSelf);
            Tap(View, "m_DeleteAskDlgConfirmBtn");
            Assert.True(app.Until(() => Rows.Length == 0), "not deleted");
            Tap(View, "OnClickReturn");
        }

        [Fact]
        public void ABigTwoGamesReplayPlaysFromItsRowsPlayButtonToItsEndAndItsExitGoesBackToTheRecords()
        {
            var user = LogIn("rec-replay");
            // Waits until the db-kv store answers sync-conn for the register-game-events op,
            // before the game is played.
            Assert.True(app.Until(() => ((clojure.lang.IFn)clojure.lang.RT.get(App.CljSystem.Context, Clj.Keyword("db-kv"))).invoke(Clj.Keyword("sync-conn"), Clj.Keyword("op-id", "register-game-events")) != null));
            // He lets the trustee play a Big Two game to its end, and leaves its board for Home.
            Components.PerspectiveBalance.BalanceSecondModel board = null;
            var turn = Server.Games.TurnMs;
            // Server.Games.TurnMs is static, so lowering it speeds up the trustee for everyone.
            // The finally restores it even when the wait fails.
            Server.Games.TurnMs = 300;
            using (App.viewModelPubsub.Subscribe<Components.PerspectiveBalance.BalanceSecondModel>(m => board = m))
                try
                {
                    // The game-queue hyperlink for field id "2" starts the game.
                    HyperlinkContext.OpenHyperlinks(Clj.Read("{:hyperlink/type :hyperlink.type/game-queue :field/ids [{:field/id \"2\" :field/priority 0}]}"));
                    Assert.True(app.Until(() => board?.isShow == true, 9000), "the game did not end");
                }
                finally { Server.Games.TurnMs = turn; }
            var home = false;
            // Returning from the board is detected by LoginSuccessTopic firing again on the way
            // back to Home.
            using (App.Topics.Subscribe<Components.Topic.LoginSuccessTopic>(t => home = true))
            {
                board.onReturn();
                Assert.True(app.Until(() => home, 1800));
            }
            App.GlobalSceneCtrler.GameRecordCtrler.ShowGameRecordManageView();
            Assert.True(app.Until(() => Rows.Length == 1), "the game is not listed");
            Tap(Rows[0], "m_PlayBtn");
            // The replay plays to its end, where its play button (to play it again) shows.
            var player = UnityEngine.Object.FindObjectsOfType<Components.GameRecord.GameRecordPlayerView>(true).Single();
            // The btnPlay button shows only at the replay's end, so waiting for it means the
            // replay finished.
            Assert.True(app.Until(() => player.GetComponentsInChildren<Button>(true).Single(b => b.name == "btnPlay").gameObject.activeInHierarchy, 9000), "the replay did not end");
            Tap(player, "btnExit");
            // Exit counts as done only when both Home and exactly one records view are up.
            Assert.True(app.Until(() => App.controllerHub.GetSceneController(SceneType.Home) != null && UnityEngine.Object.FindObjectsOfType<GameRecordManageView>().Length == 1, 1800), "the records did not open again");
            Tap(View, "OnClickReturn");
        }

        [Fact]
        public void AGamesRecordLastsFromItsFirstLogToItsEnd()
        {
            var user = LogIn("rec-len");
            var game = Guid.NewGuid().ToString();
            // The single event is stamped 300000 ms ago, which is five minutes. Its length, from
            // that first log to now, should be about 300 s.
            Server.Records.Played(user, game, 0, "gd", "[{:event/type :game-operation :timestamp " + (DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() - 300000) + "}]");
            // The sync returns a task, which is polled through Until rather than blocked on.
            var synced = App.dataUpdater.SyncRecentRecords(user);
            Assert.True(app.Until(() => synced.IsCompleted), "no answer");
            // What the replay shows as its length: five minutes.
            Assert.InRange(synced.Result.Single(r => r.NewGameId == game).LengthSeconds, 300, 310);
        }
    }
}
