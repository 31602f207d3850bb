/*
 * Loads game-rule, card-game and property-utility Clojure namespaces from C# and calls their vars
 * with literal Clojure data read from strings. Each test requires its namespace before looking up
 * any function in it, because the lookups need that namespace loaded. The last test requires the
 * client root namespace and checks that this one require also loads the design, card, combination,
 * sync-protocol and tournament namespaces beneath it.
 */
using clojure.lang;
using Xunit;
using static Clojure.Tests.Clj;

namespace Clojure.Tests
{
    public class NamespaceTests
    {
        [Fact]
        public void GdCoreSeatAndCampRules()
        {
            Require("nornerio.gd.core");
            Assert.True(RT.isLibLoaded(Symbol.intern(null, "nornerio.gd.core")));
            IFn partner = Fn("nornerio.gd.core", "partner-pos");
            // Both pairs fit a partner two seats away that wraps at the seat count: 1 + 2 = 3, and
            // (3 + 2) mod 4 = 1.
            Assert.Equal(3L, partner.invoke(4L, 1L));
            Assert.Equal(1L, partner.invoke(4L, 3L));

            // Players are indexed by seat, so seat 1 holds finish-order 0. The expected winner #{1
            // 3} is the camp that holds seat 1.
            object players = Read("[{:finish-order 2} {:finish-order 0} {:finish-order 1} {:finish-order 3}]");
            object camps = Read("[#{0 2} #{1 3}]");
            object winCamp = Fn("nornerio.gd.core", "win-camp").invoke(players, camps);
            // Util.equiv compares by Clojure value, so the read set matches whatever set type
            // win-camp returns.
            Assert.True(Util.equiv(Read("#{1 3}"), winCamp));
            // seats 1 and 3 finished first and last: one point; first and third: two
            Assert.Equal(1L, Fn("nornerio.gd.core", "win-point").invoke(winCamp, Read("[2 0 1 3]")));
            Assert.Equal(2L, Fn("nornerio.gd.core", "win-point").invoke(winCamp, Read("[1 0 3 2]")));
        }

        [Fact]
        public void CardGameUpdateGameMergesIntoTheGame()
        {
            Require("nornerio.card-game.core");
            IFn update = Fn("nornerio.card-game.core", "update-game");
            object game = Read("{:game-start {:seats 4}}");
            // Each update appends its payload to a vector under the update's key and leaves
            // :game-start as it was. The second call builds on the first result, so the entries
            // keep the order of the calls.
            object once = update.invoke(game, K("game-money-change"), Read("{:pos 0 :money 10}"));
            object twice = update.invoke(once, K("game-money-change"), Read("{:pos 1 :money -10}"));
            Assert.True(Util.equiv(Read("{:game-start {:seats 4} :game-money-change [{:pos 0 :money 10} {:pos 1 :money -10}]}"), twice));
            // An unknown update key returns nil, not the unchanged game, so a nil result cannot be
            // used as the game.
            Assert.Null(update.invoke(game, K("no-such-update"), null));
        }

        [Fact]
        public void PropUtilsBeginOfMovesBackToTheStartOfTheUnit()
        {
            Require("nornerio.prop.utils");
            IFn beginOf = Fn("nornerio.prop.utils", "begin-of");
            // The input carries hours, minutes, seconds and milliseconds, so each unit shows which
            // smaller fields are cleared.
            var dt = new System.DateTime(2026, 12, 9, 15, 30, 45, 123);
            Assert.Equal(new System.DateTime(2026, 12, 9), beginOf.invoke(Keyword.intern("time.type", "with-day"), dt));
            Assert.Equal(new System.DateTime(2026, 12, 1), beginOf.invoke(Keyword.intern("time.type", "with-month"), dt));
            Assert.Equal(new System.DateTime(2026, 1, 1), beginOf.invoke(Keyword.intern("time.type", "with-year"), dt));
            // with-hour keeps the date and hour and clears the rest: 15:30:45.123 becomes
            // 15:00:00.
            Assert.Equal(new System.DateTime(2026, 12, 9, 15, 0, 0), beginOf.invoke(Keyword.intern("time.type", "with-hour"), dt));
        }

        [Fact]
        public void TheClientRootLoadsEveryNamespaceItComposes()
        {
            // CljSystem.InitSystem() requires the root, which requires the design, card table, game flow and rules.
            Require("nornerio.integrated-client");
            // Each check passes the namespace name as its failure message, so a failing run names
            // the namespace that did not load.
            foreach (string ns in new[] { "nornerio.integrated-client.design", "nornerio.integrated-client.design.game.card",
                "nornerio.integrated-client.design.game.card.card-ui", "nornerio.integrated-client.design.game.game-perform.eqw-moves",
                "norsavel.big-two.combination.type", "norsavel.big-two.combination.rank", "norsavel.big-two.combination.strength",
                "norsavel.poker-utils.combination.rank", "nornerio.gd.combination.type", "nornerio.gd.combination.strength",
                "norsavel.meta-game.utils", "nornerio.data-sync.effect.protocol.http", "nornerio.data-sync.effect.protocol.sse",
                "nornerio.data-sync.effect.protocol.ws", "nornerio.integrated-client.opener.report", "norsavel.meta-game.tournament" })
                Assert.True(RT.isLibLoaded(Symbol.intern(null, ns)), ns);
        }
    }
}
