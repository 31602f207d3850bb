/*
 * Opens hyperlinks through the app's shared App.openerHub and checks what each opener produces.
 * The static constructor registers the openers once on that hub and subscribes recording handlers
 * to a private PubSub. Every model the openers show therefore collects in Shown, and each test
 * calls Take first to drain what earlier tests left. Links are parsed from EDN the way a server
 * message carries them, or built as objects directly. The rank board tests parse server JSON and
 * check the board table, period name parsing, sign-up windows and event messages. Tests that
 * change App.database's game status restore it in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common;
using Components;
using Components.DataCenter;
using Components.Game.MatchThree.Effect;
using Components.HyperlinkOpeners;
using Components.Parsers.Json;
using Components.Prop;
using Components.RankBoard;
using Components.Topic;
using Components.User;
using Nornerio.Bamboo.PubSub;
using Nornerio.CoreData.Events;
using Nornerio.CoreData.Games;
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using Nornerio.CoreData.User;
using UnityEngine;
using Xunit;

namespace Support.Tests
{
    /// <summary>
    /// Links as a server message hands them (EDN) opened through App.openerHub with the openers the app
    /// registers in App.CreateSubmodules, over a view pub that records what they show; and the rank
    /// boards' server data and the texts their views show.
    /// </summary>
    [Collection("Unity engine")]
    public class HyperlinkTests
    {
        /// <summary>
        /// Static so its handlers are subscribed once. The registered openers publish their view
        /// models here.
        /// </summary>
        static readonly PubSub Views = new PubSub();
        /// <summary>
        /// Accessed only under a lock, because a combined link's inner opens may publish after the
        /// awaiting test has moved on.
        /// </summary>
        static readonly List<object> Shown = new();

        /// <summary>
        /// Registration must happen once: a second opener of the same kind throws, as the second
        /// test checks. So this cannot run per test.
        /// </summary>
        static HyperlinkTests()
        {
            Views.Subscribe<TextHyperlinkView.Model>(m => { lock (Shown) Shown.Add(m); });
            Views.Subscribe<MatchThreeEffectData>(m => { lock (Shown) Shown.Add(m); });
            App.openerHub.RegisterOpener(new TextHyperlinkOpener(Views));
            App.openerHub.RegisterOpener(new GameSkillHyperlinkOpener(Views));
            App.openerHub.RegisterOpener(new ClipboardHyperlinkOpener(Views));
            App.openerHub.RegisterOpener(new CombineHyperlinkOpener());
            App.openerHub.RegisterOpener(new UrlLinkOpener());
            // The product config asset, as the start program registers it.
            AppCoreTests.RegisterGameConfig();
        }

        /// <summary>
        /// A fresh parser per call; the hyperlink type is chosen from the EDN's :hyperlink/type
        /// key.
        /// </summary>
        static IHyperlink Link(string edn) => new Nornerio.Bamboo.Parsers.EdnParser.Parser().Parse<IHyperlink>(edn);

        /// <summary>
        /// Snapshots and clears under the same lock the handlers use, so no model is lost between
        /// the copy and the clear.
        /// </summary>
        static List<object> Take() { lock (Shown) { var all = Shown.ToList(); Shown.Clear(); return all; } }

        /// <summary>
        /// Fails the test unless the shown model is a text view model, and returns its Hyperlink
        /// text.
        /// </summary>
        static string Text(object shown) => Assert.IsType<TextHyperlinkView.Model>(shown).Hyperlink;

        [Fact]
        public async Task AServerLinkIsRoutedToTheOpenerOfItsKind()
        {
            // Drains leftovers so Single below sees only this link's model.
            Take();
            await App.openerHub.OpenAsync(Link("{:hyperlink/type :hyperlink.type/text :hyperlink/text \"hello\"}"));
            Assert.Equal("hello", Text(Take().Single()));

            // The skill type and its value travel in the same map; the value 15 becomes
            // ReduceTime.
            await App.openerHub.OpenAsync(Link("{:hyperlink/type :hyperlink.type/game-skill"
                + " :game-skill/type :match-three-effect/reduce-time :match-three-effect/reduce-time 15}"));
            var skill = Assert.IsType<MatchThreeEffectData>(Take().Single());
            Assert.Equal((MatchThreeEffectType.ReduceTime, 15), (skill.Type, skill.ReduceTime));

            // A combined link opens each of its links.
            await App.openerHub.OpenAsync(Link("{:hyperlink/type :hyperlink.type/combine :hyperlink/hyperlinks"
                + " [{:hyperlink/type :hyperlink.type/text :hyperlink/text \"a\"} {:hyperlink/type :hyperlink.type/text :hyperlink/text \"b\"}]}"));
            // The combine opener's inner opens may finish after the awaited call returns, so the
            // test waits briefly. The texts are sorted because they may arrive in either order.
            await Task.Delay(50);
            Assert.Equal(new[] { "a", "b" }, Take().Select(Text).OrderBy(t => t));
        }

        [Fact]
        public async Task LinksNoOpenerTakesAreNotOpenedAndAKindHasOneOpener()
        {
            var unknown = Link("{:hyperlink/type :hyperlink.type/none-such}");
            // A kind with no registered opener is reported as unsupported.
            Assert.False(App.openerHub.IsSupport(unknown));
            // For an unsupported link or a null link the hub returns a null Task rather than
            // throwing.
            Assert.Null(App.openerHub.OpenAsync(unknown));
            Assert.Null(App.openerHub.OpenAsync<IHyperlink>(null));
            // Each hyperlink kind takes exactly one opener; registering a second throws.
            Assert.Throws<Exception>(() => App.openerHub.RegisterOpener(new TextHyperlinkOpener(Views)));

            // A skill the match-three view has no effect for is refused before anything is shown.
            Take();
            // The opener fails asynchronously, and GetBaseException unwraps the inner cause. The
            // later Empty check shows it failed before publishing anything.
            var refused = await Assert.ThrowsAnyAsync<Exception>(() =>
                App.openerHub.OpenAsync(new GameSkillHyperlink { GameSkillType = GameSkillType.MatchThreeExplosionAll }));
            Assert.IsType<ArgumentOutOfRangeException>(refused.GetBaseException());
            Assert.Empty(Take());
        }

        [Fact]
        public async Task AUrlLinkOpensItsPageInTheBrowser()
        {
            var opened = new List<string>();
            // The prefix "Application.OpenURL: " is 21 characters long, so Substring(21) leaves
            // just the address.
            Application.LogCallback log = (message, _, _) => { lock (opened) if (message.StartsWith("Application.OpenURL: ")) opened.Add(message.Substring(21)); };
            // The handler is removed in finally so other tests' log messages are never collected.
            Application.logMessageReceived += log;
            try
            {
                await App.openerHub.OpenAsync(Link("{:hyperlink/type :hyperlink.type/url :hyperlink/url \"https://news.site.example/a?b=1\""
                    + " :hyperlink/use-default-browser true}"));
                // An in-game page with no address opens nothing.
                await App.openerHub.OpenAsync(new UrlHyperlink { url = "" });
            }
            finally { Application.logMessageReceived -= log; }
            // Only the first link's address was opened; the link with an empty url opened nothing.
            Assert.Equal(new[] { "https://news.site.example/a?b=1" }, opened);
        }

        [Fact]
        public async Task AClipboardLinkCopiesItsTextAndShowsItsTipOnlyWhenItHasOne()
        {
            Take();
            await App.openerHub.OpenAsync(Link("{:hyperlink/type :hyperlink.type/clipboard :hyperlink/text \"ROOM-42\" :hyperlink/tip \"copied\"}"));
            // The clipboard now holds the link's text; its tip is published as a text view model.
            Assert.Equal("ROOM-42", SystemAPI.getClipBoard());
            Assert.Equal("copied", Text(Take().Single()));

            // With no tip, the text is still copied but nothing is shown.
            await App.openerHub.OpenAsync(new ClipboardHyperlink { Text = "ROOM-43" });
            Assert.Equal("ROOM-43", SystemAPI.getClipBoard());
            Assert.Empty(Take());
        }

        [Fact]
        public async Task AnExpiredGameLinkOnlyTellsTheUser()
        {
            // A fresh opener with its own PubSub for topics. Only the view pub is shared, so its
            // messages reach Take.
            var opener = new GameHyperlinkOpener(App.GameLoader, Views, new PubSub(), App.dataUpdater);
            Take();
            // A minute before the prop-server clock, so both links below are already expired.
            var past = App.database.NowMsInPropSvr - 60_000;
            // An expired link returns null and shows a default text naming the server, here s1.
            Assert.Null(await opener.OpenAsync(new GameHyperlink { gameType = ServerGameType.PHZ, serverName = "s1", expiredAt = past }));
            Assert.Equal("链接已过期，s1 传送失败", Text(Take().Single()));
            // When expiredTip is set, that tip is shown instead of the default text.
            Assert.Null(await opener.OpenAsync(new GameHyperlink { gameType = ServerGameType.PHZ, expiredAt = past, expiredTip = "gone" }));
            Assert.Equal("gone", Text(Take().Single()));
            // No jump was started for either expired link.
            Assert.Null(opener.CurrentJumpGameEvent);
        }

        [Fact]
        public async Task AStoreLinkThatWaitsForTheGameOpensWhenTheServerGameEnds()
        {
            var opened = 0;
            // Counts calls and hands the link back, so the test can see exactly when the open ran.
            Func<StoreHyperlink, Task<StoreHyperlink>> open = l => { opened++; return Task.FromResult(l); };
            var link = new StoreHyperlink();
            // While the game status is not PlayingGame, the open runs at once.
            Assert.Same(link, await link.OpenAfterGameFinish(open));
            Assert.Equal(1, opened);

            App.database.CurrentGameStatus = GameStatus.PlayingGame;
            try
            {
                // While a game is running the open is deferred. The delay gives it time to run
                // early if it were going to.
                var waiting = link.OpenAfterGameFinish(open);
                await Task.Delay(50);
                Assert.Equal(1, opened);
                // Ending the server game releases the waiting open, which then runs exactly once
                // more.
                await App.Topics.Publish(new EndServerGameTopic());
                Assert.Same(link, await waiting);
                Assert.Equal(2, opened);
            }
            finally { App.database.CurrentGameStatus = GameStatus.Idle; }
        }

        [Fact]
        public void ALinkIsNamedForTheServerEventItCameWith()
        {
            // A fresh data center, so the user added here does not touch App.database.
            var db = new GlobalDataCenter();
            db.UserInfos.Assoc("ann", UserData.GetUpdater(new UserPropInfo { userName = "ann", nickName = "Ann" })(null));
            // A known user's link is named by its nickname. An unknown user falls back to the
            // username, a text link to its text, and a url link with no url to null.
            Assert.Equal("Ann", new UserHyperlink { username = "ann" }.GetName(db));
            Assert.Equal("bob", new UserHyperlink { username = "bob" }.GetName(db));
            Assert.Equal("hi", new TextHyperlink { text = "hi" }.GetName(db));
            Assert.Null(new UrlHyperlink().GetName(db));
        }

        const string InfoJson = "{\"rank-id\":\"r1\",\"rank-name\":\"周赛(第3期)\",\"start-time\":1000,\"end-time\":5000,"
            + "\"sign-start-time\":1000,\"match-quota\":2,\"rank-status\":\"matching\",\"addition/show-on-entry\":true,"
            + "\"addition/rank-columns\":[{\"type\":\"rank\",\"formatter\":\"No.{0}\"},{\"type\":\"rank-score\"}],"
            + "\"rewards\":[{\"seed-id\":\"cup\",\"ranks\":[1,3]}]}";

        [Fact]
        public void ARankBoardReadsItsServerDataAndTellsWhenSignUpIsOpen()
        {
            var info = JsonSmartParser.Parse<RankBoardInfo>(InfoJson);
            Assert.Equal(("r1", RankStatus.Matching, 2L), (info.rankId, info.rankStatus, info.matchQuota));
            Assert.Equal(new[] { RankColumnType.Rank, RankColumnType.RankScore }, info.rankColumns.Select(c => c.type));
            Assert.Equal(("No.{0}", "未上榜"), (info.rankColumns[0].formatter, info.rankColumns[1].defaultValue));
            Assert.Equal(new long[] { 1, 3 }, info.rewards.Single().ranks);
            var board = JsonSmartParser.Parse<TopRanks>("{\"total-users\":2,\"top-board\":[{\"rank\":1,\"rank-key\":\"ann\",\"score\":90,\"user-status\":\"failed\"}]}");
            // A user-status of "failed" sets HasFailed.
            Assert.True(board.topBoard.Single().HasFailed);

            var table = new RankDataTable();
            table.Assoc("r1", new RankBoardData { info = info, board = board });
            table.Assoc("r2", new RankBoardData { info = new RankBoardInfo() });
            table.Assoc("r3", new RankBoardData());
            // Only r1 has show-on-entry set. r2 has an info without it, and r3 has no info at all.
            Assert.Equal("r1", table.RanksShowingOnEntry().Single().info.rankId);

            Assert.True(RankBoardUtil.ParsePeriodRankName(info.rankName, out var shortName, out var period));
            Assert.Equal(("周赛", 3), (shortName, period));
            // A name with no bracketed period fails to parse, leaves the whole name as the short
            // name, and sets the period to 0.
            Assert.False(RankBoardUtil.ParsePeriodRankName("周赛", out shortName, out period));
            Assert.Equal(("周赛", 0), (shortName, period));

            // Sign-up runs from the sign-up start up to the end, the event's end when none is set.
            var data = table["r1"];
            // Start 1000 and end 5000: 999 is Waiting, 1000 and 4999 are Opened, and 5000 is
            // Closed, so the end is exclusive.
            Assert.Equal(new[] { SignUpStatus.Waiting, SignUpStatus.Opened, SignUpStatus.Opened, SignUpStatus.Closed },
                new[] { 999L, 1000, 4999, 5000 }.Select(data.GetSignUpStatus));
            info.signEndTime = 2000;
            // An explicit sign-up end of 2000 closes sign-up at 2000, before the event's end of
            // 5000.
            Assert.Equal(SignUpStatus.Closed, data.GetSignUpStatus(2000));
            // With no time window, sign-up is open until the quota is full.
            info.signStartTime = 3000;
            // With the start 3000 now after the end 2000, the quota decides. The board has 2 users
            // against a quota of 2, so sign-up is Closed.
            Assert.Equal(SignUpStatus.Closed, data.GetSignUpStatus(0));
            board.totalUsers = 1;
            // With 1 user against a quota of 2, sign-up is Opened again.
            Assert.Equal(SignUpStatus.Opened, data.GetSignUpStatus(0));
        }

        [Fact]
        public void TurningToTheLastMatchPageShowsOnlyTheBackArrow()
        {
            // Three covers, two a page: the back side draws no covers here, only the arrows are looked at.
            var page = new MatchCoverPage();
            // Each arrow's goActive is a separate object, and its activeSelf is what the assert
            // reads.
            Components.UI.FlagView Arrow() { var f = new GameObject("arrow").AddComponent<Components.UI.FlagView>(); f.goActive = new GameObject(); return f; }
            var (next, last) = (Arrow(), Arrow());
            // Two front roots mean two covers a page. With three models, page two holds one cover.
            UnityTestHost.Set(page, "frontRoots", new Transform[2]);
            UnityTestHost.Set(page, "backRoots", new Transform[0]);
            UnityTestHost.Set(page, "vNext", next);
            UnityTestHost.Set(page, "vLast", last);
            UnityTestHost.Set(page, "_data", Enumerable.Range(0, 3).Select(_ => new Match3DCoverView.Model { onClickCover = _ => { } }).ToArray());
            // Turning forward reaches the last page. The forward arrow hides and the back arrow
            // shows.
            page.ChangePage(true);
            Assert.Equal((false, true), (next.goActive.activeSelf, last.goActive.activeSelf));
        }

        /// <summary>
        /// The user is fixed as "me" with score 70 and server message "srv". A rank key of "me"
        /// makes the event about the user; any other key makes it about that player.
        /// </summary>
        static string Message(string key, int? last, int? rank, int level = 0, ServerEventType type = ServerEventType.RankChange) =>
            RankBoardUtil.GetCommonRankEventMessage(new RankEventViewModel
                { type = type, rankKey = key, userName = "me", lastRank = last, rank = rank, score = 70, effectLevel = level, message = "srv" });

        [Fact]
        public void ARankEventToldTheUserSaysHowTheRankMoved()
        {
            // Null to 4 is a first entry, 5 to 3 a rise, and 3 to 5 a fall. 3 to 3 reports the
            // score of 70 instead. Another player's key produces a board-update text with that
            // player's rank.
            Assert.Equal("您上榜了！\n当前第4名。", Message("me", null, 4));
            Assert.Equal("您排名上升了！\n当前第3名。", Message("me", 5, 3));
            Assert.Equal("您的排名下降了！\n当前第5名。", Message("me", 3, 5));
            Assert.Equal("您的得分变化了！\n当前得分70。", Message("me", 3, 3));
            Assert.Equal("排行榜更新了！\nann排名第2。", Message("ann", 3, 2));
            // An effect level of 10 or 100 selects the one-line form that carries both rank and
            // score.
            Assert.Equal("您排名上升了！当前第3名，得分70。", Message("me", 5, 3, 10));
            Assert.Equal("ann排名上升了！当前第3名，得分70。", Message("ann", 5, 3, 100));
            // A start event at level 0 uses the built-in text; at level 100 it shows the server's
            // message, "srv", unchanged.
            Assert.Equal("比赛开始啦！", Message("me", null, null, 0, ServerEventType.RankStart));
            Assert.Equal("srv", Message("me", null, null, 100, ServerEventType.RankStart));
        }
    }
}
