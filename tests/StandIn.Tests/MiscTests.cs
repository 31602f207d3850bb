/*
 * Exercises app features against the shared app and its server: metrics, share links and QR codes,
 * H5 game packages, the sensitive-word filter, customer service, voice tokens, match-three and the
 * settings diagnosis. LogIn puts a logged-in state straight into DataBaseUpdater's private token
 * cache by reflection instead of going through the UI. Await and Settled advance the app frame by
 * frame until a result or a steady count appears. Sent counts event-collector posts in the app
 * log, so a test can take a baseline and then see that its own action produced a report.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Components;
using Components.DataCenter;
using Components.Game.MatchThree.LevelData;
using Components.Game.MatchThree.View.UserInput;
using Components.GlobalScene;
using Components.MatchThreeHome.View;
using Components.H5MiniGame;
using Components.QA;
using Components.QRCode;
using Components.RTCService;
using Components.SensitiveWords;
using Components.Share;
using Game;
using GameBase;
using Nornerio.CoreData.Games;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using Server;
using UniRx;
using UnityEngine;
using Xunit;
using ZalnoRa.Runtime.Components.Game.MatchThree.OutData;
using ZXing;

namespace StandIn.Tests
{
    /// <summary>
    /// The collection fixture is shared and its tests do not run in parallel, so each test sees the
    /// state the previous one left.
    /// </summary>
    [Collection("App over the stand-in")]
    public class MiscTests
    {
        readonly AppOverStandIn app;
        /// <summary>
        /// Runs before every test and waits, up to the given limit, for the home scene controller
        /// to exist.
        /// </summary>
        public MiscTests(AppOverStandIn app)
        {
            this.app = app;
            // Each job starts from the home screen.
            Assert.True(app.Until(() => App.controllerHub.GetSceneController(SceneType.Home) != null, 3000));
        }

        /// <summary>The state a login leaves: the user's login info and the token the stand-in issued, in the updater's cache.</summary>
        string LogIn(string name)
        {
            // A login the app has under way (the home screen's saved user) ends first: it drops the cached token.
            var authing = typeof(DataBaseUpdater).GetField("_authingTask", BindingFlags.Instance | BindingFlags.NonPublic);
            // The loop advances one frame at a time until 30 frames in a row show no pending auth
            // task in the tuple's second item; any frame with a task resets the count to 0.
            for (int quiet = 0; quiet < 30; app.Frames(1))
                quiet = ((ValueTuple<string, Task<string>, CancellationTokenSource>)authing.GetValue(App.dataUpdater)).Item2 == null ? quiet + 1 : 0;
            // The server stores the hash of "pw", and BuildWithPwd derives the same hash from the
            // plain password.
            app.Server.Store.Register(name, TLoginInfo.CalPasswordMD5("pw"));
            var login = TLoginInfo.BuildWithPwd(name, "pw");
            App.database.SetLoginInfo(login);
            // Builds the private nested TokenCache from the login, a token the server issues now,
            // a 30-minute lifetime and a callback that does nothing. The arguments must match that
            // private constructor exactly, or reflection throws.
            var cache = Activator.CreateInstance(typeof(DataBaseUpdater).GetNestedType("TokenCache", BindingFlags.NonPublic),
                login, app.Server.Store.IssueToken(name), TimeSpan.FromMinutes(30), (Action<CancellationToken>)(_ => { }));
            typeof(DataBaseUpdater).GetField("_tokenCache", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(App.dataUpdater, cache);
            return login.userName;
        }

        /// <summary>
        /// Polls frames because the task completes on the app's loop. A faulted task rethrows from
        /// Result wrapped in an AggregateException.
        /// </summary>
        T Await<T>(Task<T> task)
        {
            Assert.True(app.Until(() => task.IsCompleted, 900), "no answer");
            return task.Result;
        }

        /// <summary>The reports the app has sent to the client event collector so far.</summary>
        int Sent() => Regex.Matches(app.Log.ToString(), "POST app.example/client-event-collector ").Count;

        /// <summary>The event collector's count once the reports under way are in (none for a second).</summary>
        int Settled()
        {
            int seen = -1;
            // Samples Sent every 60 frames until two samples in a row agree. Counts 3, then 5,
            // then 5 return 5. Starting at -1 forces at least one wait.
            for (; seen != Sent(); app.Frames(60)) seen = Sent();
            return seen;
        }

        [Fact]
        public void TheAppsMetricsAreSentToTheHttpBackendOfTheTelemetryCache()
        {
            // The reporter flushes its metrics (request counts, connection traffic) every 15 s, the cache's FlushIntervalSeconds.
            Assert.True(app.Until(() => Regex.IsMatch(app.Log.ToString(), @"telemetry: [1-9]\d* metric lines"), 2400), "no metrics batch arrived");
        }

        [Fact]
        public void AShareLinkIsFilledFromTheServersTemplatesShownAsAQrCodeThatReadsBackAndReported()
        {
            var user = LogIn("misc-share");
            // The templates the app fetched at start are the stand-in's.
            Assert.True(app.Until(() => ShareController.GetShareSeedUrl("s7", user).StartsWith("https://share.game.example/s/seed?")));
            var url = ShareController.GetShareSeedUrl("s7", user);
            // The link type, the sharer and the seed id must all come back out of the URL built
            // from them.
            Assert.Equal(("seed", user, "s7"), (ShareController.ParseHyperlinkFromQRCode(url).LinkType, ShareController.ParseHyperlinkFromQRCode(url).Sharer,
                ((SeedHyperlink)ShareController.ParseHyperlinkFromQRCode(url).Hyperlink).newSeedId));

            ShareWithQRCodeViewModel shown = null;
            using var _ = App.viewModelPubsub.Subscribe<ShareWithQRCodeViewModel>(m => shown = m);
            // The baseline is taken only after earlier reports settle, so the later check counts
            // just this share's report.
            int reports = Settled();
            Await(App.openerHub.OpenAsync(new ShareHyperlink
            {
                Channel = ShareHyperlink.ShareChannel.QRCode,
                Content = new ShareHyperlink.ShareContent { type = ShareHyperlink.ShareContentType.Webpage, title = "Seed", desc = "Scan", webpage = url },
            }));
            // The code drawn for the panel reads back as the link, and the share's result went to the event collector.
            var qr = QRCodeGenerator.Encode(shown.QRCodeToShare);
            // Flattens the Color32 pixels into RGBA bytes in their stored order, matching the
            // RGBA32 format given to ZXing's luminance source.
            var pixels = qr.GetPixels32().SelectMany(c => new[] { c.r, c.g, c.b, c.a }).ToArray();
            Assert.Equal(url, new BarcodeReaderGeneric().Decode(new RGBLuminanceSource(pixels, qr.width, qr.height, RGBLuminanceSource.BitmapFormat.RGBA32)).Text);
            Assert.True(app.Until(() => Sent() > reports));
        }

        [Fact]
        public void AnH5GameIsFetchedCheckedAndServedLocallyToTheWebView()
        {
            LogIn("misc-h5");
            var link = new H5MiniGameHyperlink { Url = "https://miniapp.example" + Misc.H5Root + "index.html?from=home" };
            // The opener returns the same link instance once the package is fetched, checked and
            // served.
            Assert.Same(link, Await(App.openerHub.OpenAsync(link)));
            // The web view (a stand-in) got the local server's address, which serves the package's own bytes.
            var browser = Assert.Single(UnityEngine.Object.FindObjectsOfType<ZenFulcrum.EmbeddedBrowser.Browser>(), b => b.Url?.Contains("from=home") == true);
            Assert.StartsWith("http://127.0.0.1:", browser.Url);
            Assert.Contains("from=home", browser.Url);
            using var http = new HttpClient();
            Assert.Equal(Misc.H5Files["index.html"], Await(http.GetByteArrayAsync(browser.Url)));
            // The script path is resolved against the served page's URL, so it checks that the
            // local server serves files beside index.html too.
            Assert.Equal(Misc.H5Files["cocos-js/cc.js"], Await(http.GetByteArrayAsync(new Uri(new Uri(browser.Url), "cocos-js/cc.js"))));
        }

        [Fact]
        public void ALettersTextComesBackWithItsSensitiveWordsMasked()
        {
            LogIn("misc-words");
            var data = Await(SensitiveWordsComm.SensitiveWordsFilterAsync("no Cheat, no scam"));
            // Matching ignores case, and each matched letter becomes '*': five for "Cheat", four
            // for "scam". The found words come back in lower case.
            Assert.Equal((true, "no *****, no ****"), (data.Contains, data.Treated));
            Assert.Equal(new[] { "cheat", "scam" }, data.SensitiveWords);
            Assert.False(Await(SensitiveWordsComm.SensitiveWordsFilterAsync("good game")).Contains);
        }

        [Fact]
        public void CustomerServiceOnTheTopBarOpensTheChatPageForTheUserInTheInAppBrowser()
        {
            var user = LogIn("misc-qa");
            // The first Button under the top bar is taken as the customer-service button.
            UnityEngine.Object.FindObjectOfType<Home2.TopBar>().GetComponentInChildren<UnityEngine.UI.Button>().onClick.Invoke();
            Assert.True(app.Until(() => UnityEngine.Object.FindObjectOfType<Components.Browser.InnerBrowser>() != null));
            var browser = UnityEngine.Object.FindObjectOfType<Components.Browser.InnerBrowser>();
            // The chat URL carries the user name and the escaped entry URL as query values.
            Assert.Equal("https://support.example/customer/live800/chat?user=" + user + "&enter-url=" + Uri.EscapeDataString("http://pay.chat-support.example/?platform=mobile"), browser.Browser.Url);
            browser.GetComponentInChildren<UnityEngine.UI.Button>().onClick.Invoke();
            // Unity's overloaded == makes a destroyed browser compare equal to null, so this waits
            // for the close to destroy it.
            Assert.True(app.Until(() => browser == null));
        }

        [Fact]
        public void AVoiceRoomTokenNamesTheUserByItsUid()
        {
            var user = LogIn("misc-voice");
            var token = Await(RtcServiceComm.GetToken("room-9").ToTask());
            // The token's length and duration must match exactly what the server issues.
            Assert.Equal((32, 3600000L), (token.Token.Length, token.Duration));
            // The uid in the token maps back to the logged-in name, so the room token names this
            // user.
            Assert.Equal(user, Await(RtcServiceComm.GetUsername((uint)token.Uid).ToTask()));
        }

        [Fact]
        public void MatchThreeOpensFromItsLinkAndAMatchingMoveIsReported()
        {
            LogIn("misc-match");
            LevelMap map = null;
            MatchThreeOutData result = null;
            int reports = 0;
            // ??= keeps only the first map published.
            using var maps = App.viewModelPubsub.Subscribe<LevelMap>(m => map ??= m);
            using var results = App.viewModelPubsub.Subscribe<MatchThreeOutData>(d =>
            {
                // Only the first result with a match is kept, together with the report count at
                // that moment, so the later check sees a report sent after the match.
                if (d.MatchHits > 0 && result == null) (result, reports) = (d, Sent());
            });
            // The returned task is discarded; the game opens over later frames and is detected
            // through its init view.
            _ = App.openerHub.OpenAsync(new GameHyperlink { gameType = ServerGameType.XiaoXiaoLe });
            Assert.True(app.Until(() => UnityEngine.Object.FindObjectOfType<MatchThreeAppInitView>() != null, 600));
            app.Frames(2);
            _ = App.viewModelPubsub.Publish(new ClickGameEvent());
            Assert.True(app.Until(() => map != null));
            // The game's start is reported too: its reports are in before the moves.
            Settled();
            // The player drags each piece right in turn until one lines up three, each once the last is played out
            // (the drag view publishes only while dragging is enabled).
            int enabled = 0;
            using var configs = App.viewModelPubsub.Subscribe<BlockDragEventConfig>(c => enabled += c.CanDrag ? 1 : 0);
            // i / 7 picks the row and i % 7 the column, so 56 moves cover rows 0 to 7 of 7
            // columns; i = 9 drags Blocks[1][2]. The loop stops at the first move that matches.
            for (int i = 0; i < 56 && result == null; i++)
            {
                int before = enabled;
                _ = App.viewModelPubsub.Publish(new BlockDragEvent { Block = map.Blocks[i / 7][i % 7], Direction = Vector2Int.right });
                // Waits for dragging to be enabled again, so each drag starts only after the last
                // move has played out.
                Assert.True(app.Until(() => enabled > before));
            }
            Assert.True(result.NowScore > result.LastScore);
            Assert.True(app.Until(() => Sent() > reports));
            // Back to the home screen.
            App.viewModelPubsub.Publish(new ClickReturnEvent());
            App.viewModelPubsub.Publish(new ClickCloseGameEvent());
            Assert.True(app.Until(() => App.controllerHub.GetSceneController(SceneType.Home) != null, 600));
        }

        [Fact]
        public void TheSettingsDiagnosisReportsTheHostsItCouldNotReach()
        {
            // The baseline count means only a report from this run satisfies the wait below.
            int before = Misc.DiagnoseReports.Count;
            // The settings panel's diagnosis button.
            var panel = typeof(GlobalSceneController).GetField("_settingPanelCtrler", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(App.controllerHub.GetSceneController(SceneType.GlobalDefault));
            // Reaches the private settings controller by reflection and calls its private
            // OnDiagnose, as the diagnosis button would.
            typeof(SettingPanelCtrler).GetMethod("OnDiagnose", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(panel, null);
            Assert.True(app.Until(() => Misc.DiagnoseReports.Count > before, 1800));
            // The newest report must name the host the diagnosis could not reach.
            Assert.Contains("user.gamehub.example", Misc.DiagnoseReports.Last());
        }
    }
}
