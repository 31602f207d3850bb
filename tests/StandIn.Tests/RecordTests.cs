using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Components;
using GameBase;
using Components.RankBoard;
using Components.Share;
using Home;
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
            Components.Login.LoginView.Model form = null;
            using var views = App.viewModelPubsub.Subscribe<Components.Login.LoginView.Model>(m => form = m);
            var login = app.HomeLogin();
            app.Server.Store.Register(name, TLoginInfo.CalPasswordMD5("pw"));
            var done = false;
            using var logins = App.Topics.Subscribe<Components.Topic.LoginSuccessTopic>(t => done |= t.NewUsername == name);
            login.ShowLogin(name);
            Assert.True(app.Until(() => form?.onLogin != null));
            form.onLogin(name, "pw", "");
            Assert.True(app.Until(() => done, 1800));
            return name;
        }

        static GameRecordManageView View => UnityEngine.Object.FindObjectsOfType<GameRecordManageView>(true).Single();

        static GameRecordItemView[] Rows => UnityEngine.Object.FindObjectsOfType<GameRecordItemView>();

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
            Server.Records.Played(user, Guid.NewGuid().ToString(), 0, "gd", "[]");
            App.GlobalSceneCtrler.GameRecordCtrler.ShowGameRecordManageView();
            Assert.True(app.Until(() => Rows.Length == 1), "the game is not listed");
            Tap(View, "OnClickReturn");
            Assert.False(View.gameObject.activeSelf);
            var since = Guid.NewGuid().ToString();
            Server.Records.Played(user, since, 0, "gd", "[]");
            App.GlobalSceneCtrler.GameRecordCtrler.ShowGameRecordManageView();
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
            using var ranks = App.viewModelPubsub.Subscribe<RankEventViewModel>(m => ranked = m);
            using var shares = App.viewModelPubsub.Subscribe<ShareSelectViewModel>(m => share = m);
            App.GlobalSceneCtrler.GameRecordCtrler.ShowGameRecordManageView();
            Assert.True(app.Until(() => Rows.Length == 1), "the game is not listed");
            // Collect saves it: the rank change comes, and it leaves the recent games for the saved ones.
            Op(Rows[0], "collect");
            Assert.True(app.Until(() => ranked != null), "no rank change");
            Assert.True(app.Until(() => Rows.Length == 0), "not collected");
            Assert.Equal(1, Server.Records.CountOf(user));
            Tap(View, "OnClickCollectedTab");
            Assert.True(app.Until(() => Rows.Length == 1), "the saved record is not listed");
            Op(Rows[0], "share");
            Assert.True(app.Until(() => share?.onSelect != null), "no share picker");
            // Delete asks first; its confirm takes the row away.
            Op(Rows[0], "delete");
            Assert.True(View.transform.Find("m_DeleteAskDlgObj").gameObject.activeSelf);
            Tap(View, "m_DeleteAskDlgConfirmBtn");
            Assert.True(app.Until(() => Rows.Length == 0), "not deleted");
            Tap(View, "OnClickReturn");
        }

        [Fact]
        public void AGamesRecordLastsFromItsFirstLogToItsEnd()
        {
            var user = LogIn("rec-len");
            var game = Guid.NewGuid().ToString();
            Server.Records.Played(user, game, 0, "gd", "[{:event/type :game-operation :timestamp " + (DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() - 300000) + "}]");
            var synced = App.dataUpdater.SyncRecentRecords(user);
            Assert.True(app.Until(() => synced.IsCompleted), "no answer");
            // What the replay shows as its length: five minutes.
            Assert.InRange(synced.Result.Single(r => r.NewGameId == game).LengthSeconds, 300, 310);
        }
    }
}
