/*
 * Drives a Guandan game written in Clojure from C#, through its game-protocol functions. A robot
 * loop plays whole games to the end, the combination functions classify and rank card sets, and a
 * hand-built follow state calls -advance directly. Play is shared by the full-game test and the
 * tribute test: it repeatedly takes the first seat in -next-acts, asks -robot-move for that seat
 * and feeds the move to -advance. Small AFunction subclasses supply the predicates that mapv and
 * filter need, because the assertions work on Clojure collections directly.
 */
using System.Linq;
using clojure.lang;
using Xunit;
using static Clojure.Tests.Clj;

namespace Clojure.Tests
{
    public class GuandanTests
    {
        /// <summary>
        /// Namespace of the generic protocol functions (-end?, -next-acts, -advance, -score and the
        /// rest) that the whole-game tests call.
        /// </summary>
        const string G = "norsavel.game-protocols.game";

        /// <summary>
        /// The tests take the result to keep cards in the order written, since FollowState slices a
        /// hand by index.
        /// </summary>
        static object Cards(string s) { return Fn("norsavel.poker-utils.card", "str->cards").invoke(s, "t"); }
        /// <summary>
        /// Reads the EDN and passes it through extend-rules, so each test gives only the rule
        /// fields it varies, such as :level-card-num.
        /// </summary>
        static object Rules(string edn) { return Fn("nornerio.gd.rulesets", "extend-rules").invoke(Read(edn)); }
        /// <summary>
        /// A nil Clojure result is treated as empty, so assertions over it see no elements instead
        /// of throwing on the cast.
        /// </summary>
        static System.Collections.Generic.IEnumerable<object> Seq(object x) { return ((System.Collections.IEnumerable)x ?? new object[0]).Cast<object>(); }
        /// <summary>
        /// Used to print Clojure values as assertion failure messages.
        /// </summary>
        static object Pr(object x) { return Fn("clojure.core", "pr-str").invoke(x); }

        /// <summary>Plays robot moves as the client does (next acts, robot move, advance) until one of stop's acts is next or the game ends.</summary>
        internal static object Play(object game, params string[] stop)
        {
            // The 500-step cap keeps a stuck game from looping forever; if the cap is reached the
            // game comes back unfinished and the caller's -end? assertion fails.
            for (int i = 0; i < 500 && !RT.booleanCast(Fn(G, "-end?").invoke(game)); i++)
            {
                // Each step acts only for the first entry of -next-acts: the key is the seat and
                // the value is that seat's vector of allowed acts.
                IMapEntry next = (IMapEntry)RT.first(Fn(G, "-next-acts").invoke(game));
                // Returns before acting as soon as any stop act is among the seat's acts. For
                // example, Play(game, "play") returns the first time some seat is due to play.
                // With no stop acts it plays on to the end.
                if (stop.Any(a => RT.booleanCast(Core("some", RT.set(K(a)), next.val())))) return game;
                // Whenever a play is due, the seat must have at least one possible move, so the
                // robot always has something to choose.
                if (Util.equiv(K("play"), RT.first(next.val())))
                    Assert.NotEmpty(Seq(Fn(G, "-possible-moves").invoke(game, next.key())));
                // The robot move is made with a nil third argument, and the advanced game replaces
                // the old one for the next step.
                game = Fn(G, "-advance").invoke(game, Fn(G, "-robot-move").invoke(game, next.key(), null));
            }
            return game;
        }

        [Fact]
        public void AFourSeatGameSetUpThroughSetupGameIsPlayedByTheRobotToItsEndWithScoreAndLevelChange()
        {
            Require("nornerio.gd-api");
            Require("nornerio.gd.robot");
            Require("nornerio.gd.score");
            // No :progress is given, so this is a fresh hand at level :2, and Play with no stop
            // acts runs it to the end.
            object game = Play(Fn(G, "setup-game").invoke(Read("{:game-type :gd :rules {:level-card-num :2}}")));
            Assert.True(RT.booleanCast(Fn(G, "-end?").invoke(game)));

            object summary = Fn(G, "-summary").invoke(game);
            object winCamp = RT.get(summary, K("win-camp")), winPoint = RT.get(summary, K("win-point"));
            // The winning camp must be one of the two partnerships, seats 0 and 2 or seats 1 and
            // 3.
            Assert.Contains(winCamp, new[] { Read("#{0 2}"), Read("#{1 3}") });
            Assert.Contains(RT.intCast(winPoint), new[] { 1, 2, 3 });
            // The camp that went out first goes up win-point levels from :2.
            object levels = RT.var("nornerio.gd.core", "levels").getRawRoot();
            // The assertion takes :2 to sit at index 0 of levels, so a win-point of 3 expects the
            // level found three steps up.
            Assert.Equal(RT.nth(levels, RT.intCast(winPoint)), RT.get(RT.get(summary, K("upgrade")), K("next-level-num")));
            // The winning camp also becomes the current camp in the next progress.
            Assert.Equal(winCamp, Fn("clojure.core", "get-in").invoke(summary, Read("[:upgrade :next-progress :curr-camp]")));

            // Winners score win-point, losers lose it; the final score is the rounds' total.
            object score = Fn(G, "-score").invoke(game);
            // Calls the win-camp set as a function on each seat. For example, win camp #{1 3} with
            // win-point 2 expects [-2 2 -2 2].
            object expected = Core("mapv", new PointFn { WinCamp = winCamp, Point = winPoint }, RT.vector(0L, 1L, 2L, 3L));
            Assert.True(Util.equiv(expected, RT.get(score, K("final"))), Pr(score).ToString());
            // The summary's total points must match the score's final vector as well.
            Assert.True(Util.equiv(RT.get(summary, K("total-points")), RT.get(score, K("final"))));
        }

        /// <summary>
        /// Subclasses AFunction so that mapv can call it. WinCamp must be callable (a Clojure set
        /// here) and Point a Clojure number.
        /// </summary>
        class PointFn : AFunction
        {
            internal object WinCamp, Point;
            /// <summary>
            /// Negates through Numbers.minus so the result stays a Clojure number that equiv
            /// compares with the longs in the score.
            /// </summary>
            public override object invoke(object pos) { return RT.booleanCast(((IFn)WinCamp).invoke(pos)) ? Point : Numbers.minus(0L, Point); }
        }

        [Fact]
        public void CombinationTypesCountTheLevelCardAndTheWildHeart()
        {
            Require("nornerio.gd.combination");
            Require("nornerio.gd.rulesets");
            // Runs cards->combis and then combis->combi-types, and collects the :combi-type of
            // each result into a vector of keywords.
            System.Func<object, string, object> types = (rules, s) =>
                Core("mapv", K("combi-type"), Fn("nornerio.gd.combination", "combis->combi-types").invoke(Fn("nornerio.gd.combination", "cards->combis").invoke(rules, Cards(s))));
            object two = Rules("{:level-card-num :2}"), five = Rules("{:level-card-num :5}");

            // The heart of the level (h2 at level 2) stands in for any card; another 2 does not.
            Assert.True(Util.equiv(Read("[:pair]"), types(two, "s3 h2")));
            // At level 2, d2 is a level card but not the heart, so it cannot pair with s3.
            Assert.True(Util.equiv(Read("[:unplayable]"), types(two, "s3 d2")));
            // At level 5 the wild card moves to h5, so h2 becomes an ordinary card and s3 h2 is
            // unplayable.
            Assert.True(Util.equiv(Read("[:unplayable]"), types(five, "s3 h2")));
            Assert.True(Util.equiv(Read("[:pair]"), types(five, "s3 h5")));
            // Contains is used instead of Equal because a hand holding the wild heart may be read
            // as more than one combination type.
            Assert.Contains(K("straight-flush"), Seq(types(two, "s3 s4 s5 s6 h2")));
            Assert.True(Util.equiv(Read("[:full-house]"), types(two, "s3 d3 c3 s4 d4")));
            Assert.True(Util.equiv(Read("[:king-bomb]"), types(two, "jr jr jb jb")));
            // The level card ranks above the ace but below the jokers.
            IFn point = Fn("nornerio.gd.combination", "card-point");
            // card-point takes the level as its second argument; at level :2 the card s2 outranks
            // sa.
            Assert.True(Numbers.gt(point.invoke(RT.first(Cards("s2")), K("2")), point.invoke(RT.first(Cards("sa")), K("2"))));
            Assert.True(Numbers.lt(point.invoke(RT.first(Cards("s2")), K("2")), point.invoke(RT.first(Cards("jb")), K("2"))));
        }

        /// <summary>Seat 0 has played a pair of aces; seat 1 is to follow.</summary>
        static object FollowState()
        {
            // Builds the GdGameState record directly with map->GdGameState and skips setup, so
            // seat 1 holds exactly two 3s, four 4s and s9.
            Require("nornerio.gd");
            object rules = Rules("{:level-card-num :2}");
            object aces = Cards("sa da");
            object players = RT.vector(
                RT.map(K("cards"), Cards("s6 s7 s8")), RT.map(K("cards"), Cards("s3 d3 s4 d4 c4 h4 s9")),
                RT.map(K("cards"), Cards("c6 c7 c8")), RT.map(K("cards"), Cards("d6 d7 d8")));
            // on-turn holds only seat 0's pair of aces, and next-acts lets only seat 1 play, so
            // every -advance below is seat 1 answering that pair.
            return Fn("nornerio.gd", "map->GdGameState").invoke(RT.map(K("rules"), rules, K("players"), players,
                K("on-turn"), RT.vector(RT.map(K("pos"), 0L, K("act"), K("play"), K("combi-type"), K("pair"), K("cards"), aces, K("replace"), PersistentArrayMap.EMPTY)),
                K("next-acts"), RT.map(1L, RT.vector(K("play"))), K("end?"), false, K("extension"), RT.map(K("declare-add-base-score-moves"), PersistentVector.EMPTY)));
        }

        [Fact]
        public void ABombBeatsTheTableAndAPlayThatDoesNotBeatItIsRefused()
        {
            object state = FollowState();
            IFn advance = Fn("nornerio.gd", "-advance");
            object hand = RT.get(RT.nth(RT.get(state, K("players")), 1), K("cards"));
            // Indices 0 to 2 are s3 d3 and indices 2 to 6 are the four 4s, which leaves s9; this
            // relies on Cards keeping the written order.
            object threes = Core("subvec", hand, 0L, 2L), bomb = Core("subvec", hand, 2L, 6L);

            // A pair of 3s does not beat the aces, so -advance throws.
            var refused = Assert.ThrowsAny<System.Exception>(() => advance.invoke(state, RT.map(K("pos"), 1L, K("act"), K("play"), K("combi-type"), K("pair"), K("cards"), threes)));
            // The ex-info may arrive directly or wrapped as the inner exception, so both are
            // checked.
            Assert.NotNull(refused as IExceptionInfo ?? refused.InnerException as IExceptionInfo);

            object after = advance.invoke(state, RT.map(K("pos"), 1L, K("act"), K("play"), K("combi-type"), K("bomb"), K("cards"), bomb));
            // Playing the four-card bomb leaves seat 1 with 7 − 4 = 3 cards.
            Assert.Equal(3, RT.count(RT.get(RT.nth(RT.get(after, K("players")), 1), K("cards"))));
            // The accepted play is appended at the end of on-turn.
            Assert.True(Util.equiv(bomb, RT.get(Core("last", RT.get(after, K("on-turn"))), K("cards"))));

            // The same through the combinations: a bomb is higher than the pair, not the other way.
            object rules = RT.get(state, K("rules"));
            IFn higher = Fn("nornerio.gd.combination", "-higher?");
            object bombCombi = RT.first(Fn("nornerio.gd.combination", "cards->combis").invoke(rules, bomb));
            object acesCombi = RT.first(Fn("nornerio.gd.combination", "cards->combis").invoke(rules, Cards("sa da")));
            // Checking both orders shows that -higher? is not simply true for any two
            // combinations.
            Assert.True(RT.booleanCast(higher.invoke(bombCombi, acesCombi)));
            Assert.False(RT.booleanCast(higher.invoke(acesCombi, bombCombi)));
        }

        [Fact]
        public void TheNextHandStartsWithTheTribute()
        {
            Require("nornerio.gd-api");
            // Last hand seats 1 and 3 went out first and second (a double down): seats 0 and 2 pay.
            object game = Fn(G, "setup-game").invoke(Read("{:game-type :gd :rules {:level-card-num :5 :progress {:curr-camp #{1 3} :camps-level {#{0 2} :2 #{1 3} :5} :pre-finish-orders [2 0 3 1]}}}"));
            // Stops at the first tribute-related act or play, so the test sees the new hand before
            // any card changes hands.
            game = Play(game, "pay-tribute", "refuse-tribute", "play");
            object acts = Fn(G, "-next-acts").invoke(game);
            if (Util.equiv(acts, Read("{0 [:refuse-tribute]}"))) return; // the payers hold both red jokers
            // Otherwise both seats of the losing camp, 0 and 2, must pay together.
            Assert.True(Util.equiv(Read("{0 [:pay-tribute] 2 [:pay-tribute]}"), acts), Pr(acts).ToString());

            // Hands are snapshotted from the wrapped :state before any tribute moves are made.
            object before = Fn("nornerio.gd", "-players").invoke(RT.get(game, K("state")));
            // Playing until a play is due runs through both paying and returning the tribute.
            game = Play(game, "play");
            object players = Fn("nornerio.gd", "-players").invoke(RT.get(game, K("state")));
            // Each pay-tribute record in on-turn must name a card that was in the payer's hand
            // before and is no longer there.
            foreach (object payment in Seq(Core("filter", new ActIs { Act = K("pay-tribute") }, RT.get(RT.get(game, K("state")), K("on-turn")))))
            {
                object card = RT.get(payment, K("card")), payer = RT.get(payment, K("pos"));
                Assert.Contains(card, Seq(RT.get(RT.nth(before, RT.intCast(payer)), K("cards"))));
                Assert.DoesNotContain(card, Seq(RT.get(RT.nth(players, RT.intCast(payer)), K("cards"))));
            }
            // Every seat is back to 27 cards, so each card paid was matched by one returned.
            Assert.All(Seq(players), p => Assert.Equal(27, RT.count(RT.get(p, K("cards")))));
            // The seat that paid the first one out (seat 1) leads.
            object declared = Core("first", Core("filter", new ActIs { Act = K("declare-pay-tribute") }, RT.get(RT.get(game, K("state")), K("on-turn"))));
            // ActIs with ToPos set ignores Act and picks the direct whose :to-pos is seat 1.
            object toFirst = Core("first", Core("filter", new ActIs { Act = null, ToPos = 1L }, RT.get(declared, K("directs"))));
            IMapEntry next = (IMapEntry)RT.first(Fn(G, "-next-acts").invoke(game));
            Assert.True(Util.equiv(Read("[:play]"), next.val()));
            // The seat that paid seat 1, taken from that direct's :from-pos, must be the one due
            // to play.
            Assert.Equal(RT.get(toFirst, K("from-pos")), next.key());
        }

        class ActIs : AFunction
        {
            internal object Act, ToPos;
            /// <summary>
            /// Uses equiv, so the long 1 matches the seat number stored in the map; a null ToPos
            /// falls back to matching :act.
            /// </summary>
            public override object invoke(object m) { return ToPos != null ? Util.equiv(ToPos, RT.get(m, K("to-pos"))) : Util.equiv(Act, RT.get(m, K("act"))); }
        }
    }
}
