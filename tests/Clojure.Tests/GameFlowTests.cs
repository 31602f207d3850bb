/*
 * Tests the integrated client's game flow, first as pure functions and then through whole
 * loop-frame systems. on-game-updated is called with a context that Ctx builds around one game
 * map, and the effect map it returns (events, db-tx, data-sync, hyperlink) is compared with
 * expected EDN. The Game string holds a tiny state machine from the game protocol, so its
 * operations advance a real state. Later tests build full systems on a clock the test sets,
 * through PerformSystem, and check that new states become performs whose timeline triggers open
 * audio hyperlinks as trigger-timer events arrive, including when a recorded game is replayed.
 * Legacy messages and report hyperlinks are covered too.
 */
using clojure.lang;
using Xunit;
using static Clojure.Tests.Clj;

namespace Clojure.Tests
{
    // One at a time with the other tests that make loop-frame systems: mk-system sets the default system they share.
    [Collection("loop-frame systems")]
    public class GameFlowTests
    {
        const string Flow = "nornerio.integrated-client.design.game.game-flow";

        /// <summary>
        /// Adapts a C# delegate to an IFn of any arity; RestFn passes the arguments as a seq, and
        /// RT.toArray turns them into the array the delegate indexes.
        /// </summary>
        sealed class VarArgs : RestFn
        {
            readonly System.Func<object[], object> f;
            public VarArgs(System.Func<object[], object> f) { this.f = f; }
            public override object doInvoke(object args) { return f(RT.toArray(args)); }
        }

        [Theory]
        [InlineData("nornerio.card-game")]
        [InlineData("nornerio.integrated-client.design.game.game-flow")]
        [InlineData("nornerio.integrated-client.design.game.game-perform.move-timeline")]
        [InlineData("nornerio.integrated-client.design.game.game-perform.pos-fx")]
        [InlineData("nornerio.integrated-client.design.game.game-audio")]
        [InlineData("nornerio.integrated-client.design.game.game-perform.eqw-moves")]
        [InlineData("nornerio.integrated-client.design.game.game-perform.play-fx")]
        [InlineData("nornerio.integrated-client.design.game.game-perform")]
        [InlineData("nornerio.integrated-client.design.game.game-show")]
        [InlineData("nornerio.integrated-client.design.game.game-replay")]
        [InlineData("nornerio.integrated-client.game-perform")]
        [InlineData("nornerio.integrated-client.legacy-game")]
        [InlineData("nornerio.integrated-client.legacy-view")]
        [InlineData("nornerio.integrated-client.opener.report")]
        public void Loads(string ns)
        {
            Require(ns);
            Assert.True(RT.isLibLoaded(Symbol.intern(null, ns)));
        }

        /// <summary>A design context over one game: its data, start info, scene state and the protocol's advance.</summary>
        static object Ctx(object game, string extra)
        {
            Require("nornerio.integrated-client.design.game-protocol");
            // Takes the advance function from the protocol's system map, so states move on by the
            // protocol's own rules.
            object advance = RT.get(RT.var("nornerio.integrated-client.design.game-protocol", "system-map").deref(), Keyword.intern("design", "f-advance-game"));
            // extra is merged first, so the three entries below override any same keys it has.
            // f-game-by-id returns the game only for id 7 and nil for any other id.
            // f-game-start-info looks up its second argument inside the game's :game-start.
            object ctx = Core("merge", Read(extra), RT.mapUniqueKeys(
                Keyword.intern("card-game", "f-game-by-id"), new VarArgs(a => Util.equiv(7L, a[0]) ? game : null),
                Keyword.intern("card-game", "f-game-start-info"), new VarArgs(a => RT.get(RT.get(a[0], K("game-start")), a[1])),
                Keyword.intern("design", "f-advance-game"), advance));
            return ctx;
        }

        static object Updated(object ctx, string updateType)
        {
            // updateType is spliced into the EDN text, so it must be written as a readable keyword
            // such as ":ready".
            return Fn(Flow, "on-game-updated").invoke(ctx, Read("{:event-id :event-id/game-updated :game-id 7 :update-type " + updateType + "}"));
        }

        static object EventIds(object effect)
        {
            // The event ids of an effect's :events, in order.
            return Core("mapv", K("event-id"), RT.get(effect, K("events")));
        }

        // Map games of the protocol: S0 -(play)-> S1 -(pass)-> S2.
        const string Game = "{:game-start {:server-url \"u\" :game-type :gd :state {:advance {{:act :play} {:advance {{:act :pass} {:end 2}}}}}}"
            + " :ready {:game-started? true} :game-operation {1 {:sn 1 :pos 0 :op {:act :play}} 2 {:sn 2 :pos 1 :op {:act :pass}}}}";

        [Fact]
        public void AJoinedGameGoesToReadyAndNewStates()
        {
            Require(Flow);
            object game = Read(Game);
            // Another game starting: joined, its real-time id kept, ready asked for; scene ready -> event, else the scene is opened.
            object joined = Updated(Ctx(game, "{:design/new-game-scene-ready true}"), ":game-start");
            Assert.True(Util.equiv(Read("[:game-flow/game-joined-and-scene-ready]"), EventIds(joined)));
            // The db-tx records 7 as the real-time game id, and data-sync asks the game's
            // server-url for ready.
            Assert.True(Util.equiv(Read("[:db/assoc :nornerio.integrated-client.design.game.game-flow/real-time-game-id 7]"), RT.nth(RT.get(joined, K("db-tx")), 0)));
            Assert.True(Util.equiv(Read("[{:op-id :op-id/ready :game-id 7 :server-url \"u\"}]"), RT.get(joined, K("data-sync"))));
            // Without the scene-ready flag, a game hyperlink is opened and no events are emitted.
            object opening = Updated(Ctx(game, "{}"), ":game-start");
            Assert.Equal(Keyword.intern("hyperlink.type", "game"), RT.get(RT.nth(RT.get(opening, K("hyperlink")), 0), Keyword.intern("hyperlink", "type")));
            Assert.Null(RT.get(opening, K("events")));

            // The shown game gets ready: game-ready, its setup from the start state, then one new state per operation, advanced by the game's rules.
            object ready = Updated(Ctx(game, "{:design/real-time-game-id 7}"), ":ready");
            Assert.True(Util.equiv(Read("[:game-flow/game-ready :game-flow/new-game-state :game-flow/new-game-state :game-flow/new-game-state]"), EventIds(ready)));
            // The setup state at sn 0 is the unchanged start state from game-start.
            Assert.True(Util.equiv(Read("{:event-id :game-flow/new-game-state :game-id 7 :sn 0 :move {:act :setup} :state {:advance {{:act :play} {:advance {{:act :pass} {:end 2}}}}}}"), RT.nth(RT.get(ready, K("events")), 1)));
            object last = RT.nth(RT.get(ready, K("events")), 3);
            // Play and then pass take the start state to {:end 2}. The db-tx records that shown
            // state with sn 2.
            Assert.True(Util.equiv(Read("{:event-id :game-flow/new-game-state :game-id 7 :sn 2 :pos 1 :move {:act :pass} :state {:end 2}}"), last));
            Assert.True(Util.equiv(Read("[[:db/assoc :nornerio.integrated-client.design.game.game-flow/showed-game {:game-id 7 :sn 2 :state {:end 2}}]]"), RT.get(ready, K("db-tx"))));

            // A new state whose move has no timeline of its own shows just the new card state.
            Require("nornerio.integrated-client.design.game.game-perform.move-timeline");
            object cardState = Core("assoc", last, Keyword.intern("hyperlink", "type"), Keyword.intern("hyperlink.type", "card-state"));
            // A pass move has no timeline of its own, so the timeline lasts 0 and has one trigger
            // holding only the card-state hyperlink.
            Assert.True(Util.equiv(RT.mapUniqueKeys(K("duration"), 0L, K("triggers"), RT.vector(RT.mapUniqueKeys(K("hyperlinks"), RT.vector(cardState)))),
                Fn("nornerio.integrated-client.design.game.game-perform.move-timeline", "move-timeline").invoke(Ctx(game, "{}"), last, cardState)));

            // From a shown sn only the later operations move on.
            object next = Updated(Ctx(game, "{:design/real-time-game-id 7 :design/showed-game-sn 1 :design/showed-game-state {:advance {{:act :pass} {:end 2}}}}"), ":game-operation");
            Assert.True(Util.equiv(Read("[2]"), Core("mapv", K("sn"), RT.get(next, K("events")))));
        }

        [Fact]
        public void GapsSyncPendingSyncsWaitAndLostGamesExpire()
        {
            Require(Flow);
            object game = Read(Game);
            // sn 1 shown, ops 3.. held: a full sync from sn 2.
            object gapGame = Core("assoc", game, K("game-operation"), Read("{3 {:sn 3 :pos 0 :op {:act :play}}}"));
            // Only op 3 is held while sn 1 is shown, so sn 2 is missing.
            object gap = Updated(Ctx(gapGame, "{:design/real-time-game-id 7 :design/showed-game-sn 1 :design/showed-game-state {}}"), ":game-operation");
            Assert.True(Util.equiv(Read("[:op-id/game-ops :op-id/game-latest :op-id/game-money-changes]"), Core("mapv", K("op-id"), RT.get(gap, K("data-sync")))));
            // Instead of a new state, three syncs are requested, the first starting at the missing
            // sn 2.
            Assert.Equal(2L, RT.get(RT.nth(RT.get(gap, K("data-sync")), 0), K("sn")));
            // While a sync is pending nothing moves.
            Assert.Null(Updated(Ctx(game, "{:design/real-time-game-id 7 :design/syncing-game-sn 1}"), ":game-operation"));
            // Stateless data goes out as new-game-data, with the update's delta that its perform reads (the countdown's sn).
            object money = Fn(Flow, "on-game-updated").invoke(Ctx(Core("assoc", game, K("game-money-change"), Read("[1]")), "{:design/real-time-game-id 7}"),
                Read("{:event-id :event-id/game-updated :game-id 7 :update-type :op-id/game-money-changes :delta {:sn 3}}"));
            // The emitted update-type is the game key game-money-change, not the op-id, and :state
            // is that key's value in the game.
            Assert.True(Util.equiv(Read("[{:event-id :game-flow/new-game-data :game-id 7 :update-type :game-money-change :state [1] :delta {:sn 3}}]"), RT.get(money, K("events"))));
            // A game the server no longer has expires; a dissolved one too.
            object lost = Updated(Ctx(Core("assoc", game, K("invalid-game-ops"), Read("{:reason :game-not-exist}")), "{:design/real-time-game-id 7}"), ":op-id/game-ops");
            Assert.True(Util.equiv(Read("[{:event-id :game-flow/game-expired :game-id 7 :reason :game-not-exist}]"), RT.get(lost, K("events"))));
            object dissolved = Updated(Ctx(Core("assoc", game, K("invalid-ready"), Read("{:dissolved? true}")), "{:design/real-time-game-id 7}"), ":invalid-op/ready");
            // An invalid ready marked dissolved? gives an expiry whose reason is :dissolved.
            Assert.Equal(K("dissolved"), RT.get(RT.nth(RT.get(dissolved, K("events")), 0), K("reason")));
            // A game that will not start is only reported.
            Assert.True(Util.equiv(Read("[:game-flow/game-joined-but-no-start]"), EventIds(Updated(Ctx(Read("{:game-no-start {}}"), "{}"), ":game-no-start"))));
        }

        [Fact]
        public void AReportHyperlinkBecomesAReportSync()
        {
            Require("nornerio.integrated-client.opener.report");
            // A plain map stands in as the system: open-hyperlink is called on it directly and
            // returns its effect map. f-token answers "ann" only for :username.
            object system = RT.mapUniqueKeys(K("f-token"), new VarArgs(a => Util.equiv(K("username"), a[0]) ? "ann" : null),
                K("context"), RT.mapUniqueKeys(K("f-user-scene-server-name"), new VarArgs(a => "s1"), K("f-user-scene-game-type"), new VarArgs(a => K("gd"))));
            object effect = Fn("nornerio.hyperlink", "open-hyperlink").invoke(system, Read("{:hyperlink {:hyperlink/type :hyperlink.type/report :action/id :action/app-pause}}"));
            // The report data is built from the token's user name, the scene's server name and
            // game type, and the whole hyperlink as its content.
            Assert.True(Util.equiv(Read("[{:op-id :op-id/report :data {:type :action/report :user/name \"ann\" :server/name \"s1\" :game/type :gd"
                + " :event/content {:hyperlink/type :hyperlink.type/report :action/id :action/app-pause}}}]"), RT.get(effect, K("data-sync"))));
        }
    
        [Fact]
        public void LegacyMessagesReachTheDbAndTheFinishPerforms()
        {
            Require("nornerio.loop-frame");
            Require("nornerio.client.db-context");
            Require("nornerio.integrated-client.legacy-game");
            Require("nornerio.integrated-client.game-perform");
            Require("nornerio.hyperlink");
            Require("nornerio.perform");
            var seen = new System.Collections.Generic.List<object>();
            // All context functions are fixed: game time 0, session "s1", ui id "ui1".
            // open-legacy-hyperlink and the listener both append to seen.
            object system = Fn("nornerio.loop-frame", "mk-system").invoke(
                Fn("nornerio.client.db-context", "system-map"), Fn("nornerio.hyperlink", "system-map"), RT.var("nornerio.integrated-client.legacy-game", "system-map").deref(),
                RT.var("nornerio.integrated-client.game-perform", "system-map").deref(), RT.var("nornerio.perform", "system-map").deref(),
                RT.mapUniqueKeys(K("current-game-type"), new VarArgs(a => K("ddz")), K("self-username"), "ann", K("f-game-time"), new VarArgs(a => 0L),
                    K("f-new-session"), new VarArgs(a => "s1"), K("f-fast-next-game-model"), new VarArgs(a => null),
                    K("f-new-ui-id"), new VarArgs(a => "ui1"), K("f-ui-time"), new VarArgs(a => 0L),
                    K("effect-fns"), RT.mapUniqueKeys(K("open-legacy-hyperlink"), new VarArgs(a => { seen.Add(a[1]); return null; }))));
            IFn listen = new VarArgs(a => { seen.Add(a[1]); return null; });
            Fn("nornerio.loop-frame", "reg-event-fn!").invoke(system, Keyword.intern("event-id", "legacy-game-action"), listen);
            IFn dispatch = Fn("nornerio.loop-frame", "dispatch!");
            // The two card-count-hint messages are identical, which lets the test check that only
            // the first is marked as the first hint.
            foreach (string m in new[] { "[\"<sg_QiJu_ID>\" \"r1\" \"g1\"]", "[\"<sg_JiaoFen>\" \"\" \"1\" \"2\"]", "[\"<sg_Null_Pai>\" \"\" \"0\"]",
                "[\"<sg_CardCount_Hint>\" \"\" \"2\" \"1\"]", "[\"<sg_CardCount_Hint>\" \"\" \"2\" \"1\"]" })
                dispatch.invoke(system, RT.mapUniqueKeys(K("event-id"), Keyword.intern("event-id", "legacy-game-message"), K("message"), Read(m)));
            IFn dbKv = (IFn)RT.get(Core("deref", system), K("db-kv"));
            // After these messages, the key/value store holds a syncing-legacy-game entry.
            Assert.NotNull(dbKv.invoke(K("syncing-legacy-game")));
            // seen holds exactly four items, one game action for each message after the first, in
            // message order.
            Assert.True(Util.equiv(Read("[:action-type/jiao-fen :action-type/null-pai :action-type/card-count-hint :action-type/card-count-hint]"), Core("mapv", K("game-action-type"), RT.seq(seen.ToArray()))));
            Assert.Equal(2L, RT.get(seen[0], K("score")));
            // Of the two identical hints, only the first has first-hint? true.
            Assert.True(Util.equiv(Read("[true false]"), Core("mapv", K("first-hint?"), RT.seq(new[] { seen[2], seen[3] }))));
            // Cleared before the finish event.
            seen.Clear();
            dispatch.invoke(system, RT.mapUniqueKeys(K("event-id"), Keyword.intern("event-id", "legacy-game-finish")));
            // The finish perform is opened by nornerio.perform, which records it by its id.
            dbKv = (IFn)RT.get(Core("deref", system), K("db-kv"));
            Assert.NotNull(RT.get(dbKv.invoke(Keyword.intern("nornerio.perform", "perform")), Keyword.intern("perform-id", "game-finish")));
        }
    
        [Fact]
        public void ANewStateBecomesAPerformOfItsMoveTimeline()
        {
            Require(Flow);
            Require("nornerio.integrated-client.design.game.game-perform");
            // Replacing the text turns both the state's advance key and operation 1 into shuffle.
            object game = Read(Game.Replace(":act :play", ":act :shuffle"));
            object ready = Updated(Ctx(game, "{:design/real-time-game-id 7}"), ":ready");
            // Events are game-ready, setup, sn 1, sn 2, so index 2 is the new state for sn 1.
            object ev = RT.nth(RT.get(ready, K("events")), 2);
            object protocol = RT.var("nornerio.integrated-client.design.game-protocol", "system-map").deref();
            // The protocol map, the game context and two nil-returning lookups: one for db-kv, one
            // for the shown user position.
            object ctx = Core("merge", protocol, Ctx(game, "{}"), RT.mapUniqueKeys(K("db-kv"), new VarArgs(a => null),
                Keyword.intern("design", "showing-game-user-pos"), new VarArgs(a => null)));
            object effect = Fn("nornerio.integrated-client.design.game.game-perform", "new-data->perform").invoke(ctx, ev);
            // The perform holds the op's move timeline (sorted after the countdown reset) and is kept as the last perform.
            object perform = RT.first(RT.get(effect, K("hyperlink")));
            // The op's timeline is keyed by its sn, here game-timeline/sn1:op.
            object op = RT.get(RT.get(perform, K("timelines")), Keyword.intern("game-timeline", "sn1:op"));
            Assert.True(Util.equiv(100L, RT.get(op, K("sort-index"))));
            // The first hyperlink of the first trigger shows the event's new card state.
            object link = RT.nth(RT.get(RT.nth(RT.get(op, K("triggers")), 0), K("hyperlinks")), 0);
            Assert.Equal(Keyword.intern("hyperlink.type", "card-state"), RT.get(link, Keyword.intern("hyperlink", "type")));
            Assert.True(Util.equiv(RT.get(ev, K("state")), RT.get(link, K("state"))));
            // The same perform is the third element of the first db-tx.
            Assert.True(Util.equiv(perform, RT.nth(RT.nth(RT.get(effect, K("db-tx")), 0), 2)));
        }
    

        /// <summary>A loop-frame system performing one game's new states on the game clock; hyperlinks no opener takes land in opened.</summary>
        static object PerformSystem(object game, System.Func<long> clock, System.Collections.Generic.List<object> opened, object more, object ctx)
        {
            // All namespaces whose system maps are merged below are required first.
            foreach (string ns in new[] { "nornerio.loop-frame", "nornerio.client.db-context", "nornerio.integrated-client.design.game.game-perform",
                "nornerio.integrated-client.design.game.card", "nornerio.perform", "nornerio.perform.timer", "nornerio.integrated-client.design.game-protocol" })
                Require(ns);
            // more and ctx may be null; the perform tests pass null for both. The clock is read
            // through the delegate on every call, so the test moves time by changing the captured
            // local. gensym gives each timer a fresh id.
            return Fn("nornerio.loop-frame", "mk-system").invoke(
                Fn("nornerio.client.db-context", "system-map"), Fn("nornerio.hyperlink", "system-map"), RT.var("nornerio.perform", "system-map").deref(),
                RT.var("nornerio.perform.timer", "system-map").deref(), RT.var("nornerio.integrated-client.design.game.game-perform", "system-map").deref(),
                RT.var("nornerio.integrated-client.design.game-protocol", "system-map").deref(), more,
                Core("merge", Ctx(game, "{}"), ctx, RT.mapUniqueKeys(K("f-game-time"), new VarArgs(a => clock()), K("f-new-timer-id"), new VarArgs(a => Core("gensym")),
                    Keyword.intern("design", "showing-game-user-pos"), new VarArgs(a => null),
                    K("effect-fns"), RT.mapUniqueKeys(K("open-legacy-hyperlink"), new VarArgs(a => { opened.Add(a[1]); return null; })))));
        }

        [Fact]
        public void APerformFiresItsMoveTimelinesAsTheTimerTicks()
        {
            Require(Flow);
            // The swap makes operation 1 a deal, whose move timeline includes deal audio.
            object game = Read(Game.Replace(":act :play", ":act :deal"));
            // The ready update's third event, the new state for sn 1, is dispatched into the
            // system.
            object ev = RT.nth(RT.get(Updated(Ctx(game, "{:design/real-time-game-id 7}"), ":ready"), K("events")), 2);
            long clock = 0;
            var opened = new System.Collections.Generic.List<object>();
            object system = PerformSystem(game, () => clock, opened, null, null);
            IFn dispatch = Fn("nornerio.loop-frame", "dispatch!");
            dispatch.invoke(system, ev);
            // The deal opens the new-game-finish perform; its move timeline's first trigger (card state and deal audio) is due at 1800.
            IFn dbKv = (IFn)RT.get(Core("deref", system), K("db-kv"));
            Assert.NotNull(RT.get(dbKv.invoke(Keyword.intern("nornerio.perform", "perform")), Keyword.intern("perform-id", "new-game-finish")));
            object audio = Read("{:hyperlink/type :hyperlink.type/audio :audio-id :audio-id/audio-deal-cards}");
            // Counts how many opened hyperlinks equal the deal audio.
            System.Func<int> heard = () => opened.FindAll(l => Util.equiv(audio, l)).Count;
            // Pairs of clock time and expected audio count: nothing at 1000, once at 2000, and no
            // repeat on a second tick at 2000 or at 5000.
            foreach (var (t, n) in new[] { (1000L, 0), (2000L, 1), (2000L, 1), (5000L, 1) })
            {
                clock = t;
                dispatch.invoke(system, RT.mapUniqueKeys(K("event-id"), Keyword.intern("event-id", "trigger-timer")));
                Assert.Equal(n, heard());
            }
        }

        [Fact]
        public void AGameRecordIsReplayedThroughThePerformPipeline()
        {
            Require("nornerio.integrated-client.design.game.game-replay");
            object game = Read(Game);
            long clock = 0;
            var opened = new System.Collections.Generic.List<object>();
            // The record's logs go in plain, so its decoder hands them back as they are.
            object system = PerformSystem(game, () => clock, opened, RT.var("nornerio.integrated-client.design.game.game-replay", "system-map").deref(),
                RT.mapUniqueKeys(K("f-get-decoder"), new VarArgs(a => Util.equiv(K("record-compressed-clojure"), a[0]) ? (object)new VarArgs(b => b[0]) : null)));
            IFn dispatch = Fn("nornerio.loop-frame", "dispatch!");
            // A record: the queue success (field, users), then the game's operations; the first carries its state.
            dispatch.invoke(system, Read("{:event-id :event-id/start-replay :user \"ann\" :logs [{:event/type :queue-succ :field {:field/id 1 :field/game-type :gd :field/name \"f\"}"
                + " :users [{:username \"ann\" :balance 10} {:username \"bob\" :balance 10}]}"
                + " {:event/type :game-operation :game-id 7 :timestamp 5000 :operation {:sn 1 :op :o1 :opts {:act :deal :state {:advance {{:act :pass} {:end 2}}}}}}"
                + " {:event/type :game-operation :game-id 7 :timestamp 6000 :operation {:sn 2 :op :o2 :opts {:act :pass}}}]}"));
            // Started: the decoded record kept with each user's start balance, the game opened to play it once its scene is ready.
            IFn dbKv = (IFn)RT.get(Core("deref", system), K("db-kv"));
            // The first user's start balance comes from the queue-success balance, 10.
            Assert.Equal(10L, RT.get(RT.first(RT.get(RT.get(dbKv.invoke(K("running-replay")), K("record")), K("users"))), K("start-balance")));
            // The game is opened through the open-legacy-hyperlink effect, so it is the first item
            // in opened, marked from-game-replay.
            Assert.Equal(Keyword.intern("hyperlink.type", "game"), RT.get(opened[0], Keyword.intern("hyperlink", "type")));
            Assert.Equal(true, RT.get(opened[0], K("from-game-replay")));
            // Signalling the scene is ready starts the replay perform.
            dispatch.invoke(system, RT.mapUniqueKeys(K("event-id"), Keyword.intern("game-flow", "game-joined-and-scene-ready")));
            // The replay perform holds each operation's move timeline, the later one starting at its offset in the record.
            dbKv = (IFn)RT.get(Core("deref", system), K("db-kv"));
            object script = RT.get(RT.get(dbKv.invoke(Keyword.intern("nornerio.perform", "perform")), Keyword.intern("perform-id", "game-replay")), K("script"));
            // Operation 2's timeline starts at game time 6000 − 5000 = 1000.
            Assert.True(Util.equiv(Read("{:cond-type :cond-type/after-game-time :game-time 1000}"),
                RT.get(RT.get(RT.get(script, K("timelines")), Keyword.intern("game-timeline", "sn2:op")), K("start-cond"))));
            object audio = Read("{:hyperlink/type :hyperlink.type/audio :audio-id :audio-id/audio-deal-cards}");
            // The deal audio is heard once by 2000 and not again at 9000.
            foreach (var (t, n) in new[] { (1000L, 0), (2000L, 1), (9000L, 1) })
            {
                clock = t;
                dispatch.invoke(system, RT.mapUniqueKeys(K("event-id"), Keyword.intern("event-id", "trigger-timer")));
                Assert.Equal(n, opened.FindAll(l => Util.equiv(audio, l)).Count);
            }
        }
    }
}
