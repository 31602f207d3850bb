/*
 * Loads client namespaces through Clj.Require, then calls their Clojure vars directly to check
 * several things: how the game protocol answers for no game, for map games and for nested meta
 * games; what the design contexts derive; how failed syncs and queues become error keywords or
 * hyperlinks; how the field queue and selection links update the db; and that the state mk-system
 * builds holds the keys of the system maps listed. Each test requires its namespace before reading
 * vars by name, so tests do not depend on the order they run in.
 */
using clojure.lang;
using Xunit;
using static Clojure.Tests.Clj;

namespace Clojure.Tests
{
    // One at a time with the other tests that make loop-frame systems: mk-system sets the default system they share.
    [Collection("loop-frame systems")]
    public class TopTests
    {
        /// <summary>
        /// The design protocol namespace. It is both required and read for game-type, game-rule and
        /// its system-map.
        /// </summary>
        const string Protocol = "nornerio.integrated-client.design.game-protocol";

        /// <summary>
        /// Applies a method of the game-protocols namespace to the arguments spread as a seq. For
        /// example, Gp("-hand-of", game, 1L) calls the var with (game 1).
        /// </summary>
        static object Gp(string method, params object[] args)
        {
            return Fn("norsavel.game-protocols.game", method).applyTo(RT.seq(args));
        }

        [Fact]
        public void GameProtocolAnswersNilForNoGameAndReadsMapGames()
        {
            Require(Protocol);
            // No game: every default answers nil.
            Assert.Null(Gp("-next-acts", (object)null));
            // Positions are passed as longs, the type integer literals read from EDN take, so 1L
            // matches the key 1 in the game below.
            Assert.Null(Gp("-possible-moves", null, 0L));
            Assert.Null(Gp("-instantiate-moves", null, null, null));
            // A map game holds each answer under its method's key.
            object game = Read("{:next-acts [{:act :play :pos 1}] :possible-moves {1 [{:act :pass}]} :advance {{:act :pass} {:next-acts []}} :properties {:game-type :gd} :hand-of {1 [:s3]} :cards {1 [:h4]}}");
            Assert.True(Util.equiv(Read("[{:act :play :pos 1}]"), Gp("-next-acts", game)));
            Assert.True(Util.equiv(Read("[:s3]"), Gp("-hand-of", game, 1L)));
            Assert.True(Util.equiv(Read("[{:act :pass}]"), Gp("-possible-moves", game, 1L)));
            // The move is looked up as a map key by value: a freshly read {:act :pass} finds the
            // entry and gives {:next-acts []}.
            Assert.True(Util.equiv(Read("{:next-acts []}"), Gp("-advance", game, Read("{:act :pass}"))));
            Assert.Equal(K("gd"), Fn(Protocol, "game-type").invoke(game));
        }

        [Fact]
        public void GameProtocolReachesTheSubGameOfAMetaGame()
        {
            Require(Protocol);
            // Two :meta layers wrap the gd game, so reaching it takes two steps down :sub-game.
            object meta = Read("{:properties {:game-type :meta} :sub-game {:properties {:game-type :meta} :sub-game {:properties {:game-type :gd} :rules {:level 2} :next-acts [:deal]}}}");
            // The design functions are stored in the namespace's system-map under design keys.
            // They are fetched from there and called on the meta game, and both see past the meta
            // layers to the gd game.
            Assert.Equal(K("gd"), ((IFn)RT.get(RT.var(Protocol, "system-map").deref(), Keyword.intern("design", "f-sub-game-type"))).invoke(meta));
            Assert.True(Util.equiv(Read("[:deal]"), ((IFn)RT.get(RT.var(Protocol, "system-map").deref(), Keyword.intern("design", "f-next-acts"))).invoke(meta)));
            // game-rule pairs the innermost game's type with its :rules map.
            Assert.True(Util.equiv(Read("[:gd {:level 2}]"), Fn(Protocol, "game-rule").invoke(meta)));
        }

        [Theory]
        [InlineData("nornerio.integrated-client.design.sync-context")]
        [InlineData("nornerio.integrated-client.design.game-protocol")]
        [InlineData("nornerio.integrated-client.design.game-context")]
        [InlineData("nornerio.integrated-client.design.sync-basic-data-after-auth")]
        [InlineData("nornerio.integrated-client.design.sync-event-after-auth")]
        [InlineData("nornerio.integrated-client.design.field-queue")]
        [InlineData("nornerio.integrated-client.design.game.sync-after-login")]
        [InlineData("nornerio.integrated-client.design.game.sync-after-queue")]
        [InlineData("nornerio.integrated-client.design.game.sync-backup-after-queue")]
        [InlineData("nornerio.integrated-client.design.game.queue-length")]
        [InlineData("nornerio.integrated-client.render-root")]
        public void DesignNamespaceLoadsWithItsSystemMap(string ns)
        {
            Require(ns);
            // Requiring must both mark the library loaded and leave a persistent map in its
            // system-map var.
            Assert.True(RT.isLibLoaded(Symbol.intern(null, ns)));
            Assert.IsAssignableFrom<IPersistentMap>(RT.var(ns, "system-map").deref());
        }

        [Fact]
        public void GameContextReadsTheGameTheUserIsIn()
        {
            const string ns = "nornerio.integrated-client.design.game-context";
            Require(ns);
            // The system map, with :in-games added, goes through fun-map. The design keys read
            // from the result come from the first in-game entry (:gd, "f1", 7); the second entry
            // does not change them.
            IFn funMap = Fn("zalnotia.fun-map", "fun-map");
            object ctx = funMap.invoke(Core("assoc", RT.var(ns, "system-map").deref(), K("in-games"), Read("[{:game-type :gd :field-id \"f1\" :game-id 7} {:game-type :eqw}]")));
            Assert.Equal(K("gd"), RT.get(ctx, Keyword.intern("design", "in-game-type")));
            Assert.Equal("f1", RT.get(ctx, Keyword.intern("design", "in-game-field")));
            Assert.Equal(7L, RT.get(ctx, Keyword.intern("design", "in-game-id")));
            // With no games, each design key read here is nil.
            object none = funMap.invoke(Core("assoc", RT.var(ns, "system-map").deref(), K("in-games"), Read("[]")));
            Assert.Null(RT.get(none, Keyword.intern("design", "in-game-type")));
            Assert.Null(RT.get(none, Keyword.intern("design", "in-game-id")));
        }

        [Fact]
        public void SyncContextNamesTheNetworkFailureOfAFailedSync()
        {
            Require("nornerio.integrated-client.design.sync-context");
            IFn networkError = Fn("nornerio.integrated-client.design.sync-context", "sync-event->network-error");
            // string? is the predicate passed in; it decides whether a response's :exception
            // counts as a network failure.
            IFn isNetwork = Fn("clojure.core", "string?");
            // A failed sync names the response's :reason; a successful one (next line) gives nil
            // even with the same reason.
            Assert.Equal(K("request-timeout"), networkError.invoke(isNetwork, Read("{:sync-result false :http-response {:reason :request-timeout}}")));
            Assert.Null(networkError.invoke(isNetwork, Read("{:sync-result true :http-response {:reason :request-timeout}}")));
            // With no :reason, a string exception (string? holds) gives :network-exception.
            Assert.Equal(K("network-exception"), networkError.invoke(isNetwork, Read("{:sync-result false :http-response {:status 0 :exception \"socket closed\"}}")));
            // A failed sync with status 400 and :bad-request gives nil, not that reason.
            Assert.Null(networkError.invoke(isNetwork, Read("{:sync-result false :http-response {:status 400 :reason :bad-request}}")));
        }

        [Fact]
        public void AFailedQueueShowsTheRechargeGuideOfTheCheapestField()
        {
            const string ns = "nornerio.integrated-client.design.game.sync-after-queue";
            Require(ns);
            IFn onFail = Fn(ns, "on-queue-fail");
            // Two fields with the same enter limit and bet counts 5 and 2; pr-str stands in as the
            // message function.
            object ctx = Core("assoc", Read("{:design/game-field-map {1 {:field/id 1 :field/enter-limit 10 :field/bet-count 5} 2 {:field/id 2 :field/enter-limit 10 :field/bet-count 2}}}"),
                Keyword.intern("design", "f-sync-event->user-msg"), Fn("clojure.core", "pr-str"));
            // Balance too low for fields 1 and 2: the recharge guide names field 2, whose bet
            // count (2) is the smaller.
            object link = RT.get(onFail.invoke(ctx, Read("{:sync-result false :sync-data {:reason :balance-not-enough} :from-effect {:field/ids [{:field/id 1} {:field/id 2}]}}")), K("hyperlink"));
            Assert.Equal(Keyword.intern("bridge-view-id", "recharge-guide"), RT.get(link, K("bridge-view-id")));
            Assert.Equal(2L, RT.get(RT.get(link, K("field")), Keyword.intern("field", "id")));
            // :user-in-game-now, and likewise a successful sync, opens nothing.
            Assert.Null(onFail.invoke(ctx, Read("{:sync-result false :sync-data {:reason :user-in-game-now}}")));
            Assert.Null(onFail.invoke(ctx, Read("{:sync-result true}")));
            // Any other failure reason, such as :closed, falls back to a message box.
            object other = RT.get(onFail.invoke(ctx, Read("{:sync-result false :sync-data {:reason :closed}}")), K("hyperlink"));
            Assert.Equal(Keyword.intern("bridge-view-id", "message-box"), RT.get(other, K("bridge-view-id")));
        }

        [Fact]
        public void QueueStrategyInsertPutsEachFieldAtItsPriority()
        {
            const string ns = "nornerio.integrated-client.design.field-queue";
            Require(ns);
            // Queue [1 2 3] with 9 at priority 1 and 3 at priority 0 gives [3 9 1 2]: 3 moves to
            // the front rather than appearing twice. The first result is true.
            object result = Fn(ns, "update-queue-ids").invoke(Read("[1 2 3]"), Keyword.intern("strategy-mode", "insert"), Read("[{:field/id 9 :field/priority 1} {:field/id 3 :field/priority 0}]"));
            Assert.Equal(true, RT.nth(result, 0));
            Assert.True(Util.equiv(Read("[3 9 1 2]"), Core("vec", RT.nth(result, 1))));
        }

        [Fact]
        public void SelectionClearEmptiesTheReadyToFireFields()
        {
            const string ns = "nornerio.integrated-client.design.field-queue";
            Require(ns);
            // The clear link is taken from a model whose selection is [1 2].
            object link = RT.get(Fn(ns, "wrap-model-interaction").invoke(Read("{:entrances [] :selection [1 2]}")), K("on-clear-selection"));
            object effects = Fn(ns, "update-queue-strategy").invoke(Read("{:design/queue-ready-to-fire [1 2] :design/queue-on-going [1 2]}"), link, false);
            object tx = Core("set", RT.get(effects, K("db-tx")));
            // The transaction set must hold the assoc that empties ready-to-fire; other entries
            // are not checked.
            Assert.True(RT.booleanCast(Core("contains?", tx, Read("[:db/assoc :nornerio.integrated-client.design.field-queue/ready-to-fire []]"))));
        }

        [Fact]
        public void SelectionCloseHidesItAndOnlyMultiFlipsTheFlag()
        {
            const string ns = "nornerio.integrated-client.design.field-queue";
            Require(ns);
            object model = Fn(ns, "wrap-model-interaction").invoke(Read("{:entrances [] :show-selection true}"));
            object design = Read("{:design/entrance-model-core {:show-field true :show-selection true}}");
            IFn open = Fn("nornerio.integrated-client.legacy-view", "open-bridge-view-link");
            // Hiding sets only :show-selection to false and keeps :show-field.
            Assert.True(Util.equiv(Read("[[:db/assoc :nornerio.integrated-client.design.field-queue/entrance-model-core {:show-field true :show-selection false}]]"), RT.get(open.invoke(design, RT.get(model, K("on-hide-selection"))), K("db-tx"))));
            // The only-global link adds :only-global-game? true to the core model.
            Assert.True(Util.equiv(Read("[[:db/assoc :nornerio.integrated-client.design.field-queue/entrance-model-core {:show-field true :show-selection true :only-global-game? true}]]"), RT.get(open.invoke(design, RT.get(model, K("on-only-global"))), K("db-tx"))));
            // When the model already has it true, the link carries false, so repeated use flips
            // the flag.
            Assert.Equal(false, RT.get(RT.get(Fn(ns, "wrap-model-interaction").invoke(Read("{:entrances [] :only-global-game? true}")), K("on-only-global")), K("only-global-game?")));
        }

        [Fact]
        public void MkSystemHoldsEverySystemMapOfTheClient()
        {
            Require("nornerio.integrated-client");
            // The data-sync system map comes from calling a function with an empty vector; the
            // others are var values.
            var maps = new System.Collections.Generic.List<object> { Fn("nornerio.data-sync", "system-map").invoke(RT.vector()) };
            foreach (var ns in new[] { "nornerio.client.db-context", "nornerio.data-sync.effect.connection.heartbeat.ws", "nornerio.data-sync.sync-source.server-event", "nornerio.hyperlink", "nornerio.indexer", "nornerio.client.entity-render", "nornerio.dynamic-ui", "nornerio.perform", "nornerio.perform.timer", "nornerio.card-game", "nornerio.integrated-client.legacy-game", "nornerio.integrated-client.game-perform", "nornerio.integrated-client.render-root" })
                maps.Add(RT.var(ns, "system-map").deref());
            // The design namespace keeps its maps as a sequence in one var.
            maps.AddRange((System.Collections.Generic.IEnumerable<object>)RT.var("nornerio.integrated-client.design", "system-maps").deref());
            // Contexts shaped as C# passes them: plain maps of functions and effect fns.
            object system = Fn("nornerio.integrated-client", "mk-system").invoke(Read("{:effect-fns {:exception nil}}"), Read("{:context {:design/random 0.5}}"));
            // After mk-system, dereferencing the default-system var's value gives this same
            // system, which is why these tests run one at a time.
            Assert.Same(system, Core("deref", RT.var("nornerio.loop-frame", "default-system").deref()));
            object state = Core("deref", system);
            foreach (object m in maps)
                // A fun-map's own entries, unworked: its keys are what the system must hold.
                for (ISeq s = RT.seq(m is zalnotia.fun_map.FunMap fm ? fm.m : m); s != null; s = s.next())
                {
                    // Every key of every listed map must be in the system state. For :event-fns,
                    // every event id under it must be there too.
                    object k = ((IMapEntry)s.first()).key();
                    Assert.True(RT.booleanCast(Core("contains?", state, k)), "system lacks " + k);
                    if (k.Equals(K("event-fns")))
                        foreach (object id in (System.Collections.Generic.IEnumerable<object>)Core("vec", Core("keys", ((IMapEntry)s.first()).val())))
                            Assert.True(RT.booleanCast(Core("contains?", RT.get(state, k), id)), "no event fn for " + id);
                }
            // ui-root's first item is a function whose result is a :ui/node entity.
            Assert.Equal(Keyword.intern("ui", "node"), RT.get(((IFn)RT.nth(Fn("nornerio.integrated-client", "ui-root").invoke(), 0)).invoke(), K("entity-type")));
        }
    }
}
