/*
 * Tests the :eqw card game through the norsavel.game-protocols.game functions, called by name with
 * G. NewGame sets a game up through nornerio.eqw-api, and RobotUntil advances it with robot moves
 * until a condition holds. AtFirstTrick plays robots up to the play phase and then swaps in chosen
 * hands, written with M, X and Y standing for the main suit and the two other suits. The tests
 * cover a full robot game, refused bids and plays, and bottom scoring.
 */
using System;
using clojure.lang;
using Xunit;
using static Clojure.Tests.Clj;

namespace Clojure.Tests
{
    public class EqwTests
    {
        static object G(string name, params object[] args) { return Fn("norsavel.game-protocols.game", name).applyTo(RT.seq(args)); }
        static object Get(object m, string key) { return RT.get(m, K(key)); }
        static object State(object game) { return Get(game, "state"); }
        static object Cards(string text) { return Core("set", Fn("norsavel.poker-utils.card", "str->cards").invoke(text)); }
        static object Move(string act, object pos, string key, object value) { return RT.map(K("act"), K(act), K("pos"), pos, K(key), value); }

        /// <summary>A started :eqw game, as the client sets it up.</summary>
        static object NewGame()
        {
            Require("nornerio.eqw-api");
            return G("setup-game", Read("{:game-type :eqw}"));
        }

        /// <summary>Plays the robot's move of whoever is to act until done holds.</summary>
        static object RobotUntil(object game, Func<object, bool> done)
        {
            // Stops after 500 moves even if done never holds, returning the game as it stands.
            for (int i = 0; i < 500 && !done(game); i++)
            {
                game = G("-advance", game, G("-robot-move", game, Get(State(game), "next-pos"), null));
            }
            return game;
        }

        static object Refused(object game, object move)
        {
            // A refused move throws ExceptionInfo, and its data's :reason names the rule that was
            // broken.
            ExceptionInfo e = Assert.ThrowsAny<ExceptionInfo>(() => G("-advance", game, move));
            return Get(e.getData(), "reason");
        }

        /// <summary>The game at its first trick with the four hands (and bottom) replaced.</summary>
        static object AtFirstTrick(string[] hands, string bottom, out object leader, out string main, out string side, out string other)
        {
            object game = RobotUntil(NewGame(), g => Util.equiv(Get(State(g), "phase"), K("play")));
            object state = State(game);
            leader = Get(state, "next-pos");
            main = ((Keyword)Get(state, "main-suit")).Name;
            // The non-main suits keep the s, h, c, d order: with main h, side is s and other is c.
            string[] suits = Array.FindAll(new[] { "s", "h", "c", "d" }, s => s != ((Keyword)Get(state, "main-suit")).Name);
            side = suits[0];
            other = suits[1];
            object[] byPos = new object[4];
            for (int i = 0; i < 4; i++)
            {
                // Hand i goes to seat (leader + i) mod 4, so hands[0] is the leader's; with leader
                // 2, hands[3] goes to seat 1.
                byPos[(RT.intCast(leader) + i) % 4] = Cards(hands[i].Replace("M", main).Replace("X", side).Replace("Y", other));
            }
            // Only X and Y are replaced in the bottom.
            state = RT.assoc(RT.assoc(state, K("player-cards"), RT.vector(byPos)), K("bottom-cards"), Cards(bottom.Replace("X", side).Replace("Y", other)));
            return Fn("nornerio.eqw-api", "eqw-game").invoke(state, Get(game, "properties"));
        }

        /// <summary>
        /// Returned as a long so it compares equal to the positions held in the game state.
        /// </summary>
        static object Seat(object leader, int after) { return (long)((RT.intCast(leader) + after) % 4); }

        [Fact]
        public void SetUpThroughTheApiAndPlayedByRobotsAGameGoesThroughEveryPhaseToAZeroSumScore()
        {
            object game = NewGame();
            foreach (string ns in new[] { "nornerio.eqw.utils", "nornerio.eqw.core", "nornerio.eqw.bidding", "nornerio.eqw.burying", "nornerio.eqw.ending.styles", "nornerio.eqw.ending", "nornerio.eqw.playing", "nornerio.eqw.score", "nornerio.eqw.starting", "nornerio.eqw.trump", "nornerio.eqw.rules", "nornerio.eqw", "nornerio.eqw-api" })
            {
                Require(ns);
                // Each namespace must appear in *loaded-libs*, with its name as the failure
                // message.
                Assert.True(((IPersistentSet)((IDeref)RT.var("clojure.core", "*loaded-libs*").getRawRoot()).deref()).contains(Symbol.intern(ns)), ns);
            }
            Assert.Equal(K("bid"), Get(State(game), "phase"));
            Assert.Equal(4, RT.count(Get(State(game), "player-cards")));
            Assert.Equal(8, RT.count(Get(State(game), "bottom-cards")));
            var phases = new System.Collections.Generic.List<object> { K("bid") };
            game = RobotUntil(game, g =>
            {
                object phase = Get(State(g), "phase");
                // Records each phase change in order, ignoring states without a phase.
                if (phase != null && !Util.equiv(phase, phases[phases.Count - 1])) phases.Add(phase);
                return RT.booleanCast(G("-end?", g));
            });
            Assert.True(RT.booleanCast(G("-end?", game)));
            Assert.Equal(new object[] { K("bid"), K("trump"), K("bury"), K("play"), K("end") }, phases.ToArray());
            object summary = G("-summary", game);
            Assert.NotNull(Get(summary, "dealer-bid"));
            Assert.NotNull(Get(summary, "main-suit"));
            object final = Get(G("-score", game), "final");
            Assert.Equal(4, RT.count(final));
            // The four final scores sum to zero.
            Assert.Equal(0L, Core("reduce", Fn("clojure.core", "+"), final));
        }

        [Fact]
        public void ABidNotBelowTheLastOrOffTheStepIsRefused()
        {
            object game = RobotUntil(NewGame(), g => Get(State(g), "next-act") == null);
            object first = Get(State(game), "next-pos");
            game = G("-advance", game, Move("bid", first, "point", 100L));
            object second = Get(State(game), "next-pos");
            // After a bid of 100, another 100 or a higher 110 is refused, 97 is off the step, and
            // 95 is accepted and passes the turn.
            Assert.Equal(K("above-bid-point"), Refused(game, Move("bid", second, "point", 100L)));
            Assert.Equal(K("above-bid-point"), Refused(game, Move("bid", second, "point", 110L)));
            Assert.Equal(K("bid-step-invalid"), Refused(game, Move("bid", second, "point", 97L)));
            game = G("-advance", game, Move("bid", second, "point", 95L));
            Assert.NotEqual(second, Get(State(game), "next-pos"));
        }

        [Fact]
        public void ACardOffTheLedSuitIsRefusedWhileTheHandHoldsItAndATrumpWinsTheTrick()
        {
            object leader; string main, side, other;
            object game = AtFirstTrick(new[] { "0Xk 0Y3", "0X3 0Y5", "0Xa 0Y6", "0M3 0Yq" }, "1Yk", out leader, out main, out side, out other);
            game = G("-advance", game, Move("play", leader, "cards", Cards("0" + side + "k")));
            object follower = Seat(leader, 1);
            // The follower holds a side-suit 3, so playing another suit is refused.
            Assert.Equal(K("same-suit-not-priority"), Refused(game, Move("play", follower, "cards", Cards("0" + other + "5"))));
            game = G("-advance", game, Move("play", follower, "cards", Cards("0" + side + "3")));
            game = G("-advance", game, Move("play", Seat(leader, 2), "cards", Cards("0" + side + "a")));
            // The last seat has no side-suit card and wins the trick with a main-suit 3.
            game = G("-advance", game, Move("play", Seat(leader, 3), "cards", Cards("0" + main + "3")));
            Assert.Equal(Seat(leader, 3), Get(State(game), "round-winner-pos"));
        }

        [Fact]
        public void TheBottomCountsMultipliedForTheChallengersOnlyWhenTheyWinTheLastTrick()
        {
            foreach (bool challengerWins in new[] { true, false })
            {
                object leader; string main, side, other;
                // Each hand holds one card, so the first trick is the last one; swapping the 3 and
                // the ace between the first two seats changes who wins it.
                object game = AtFirstTrick(new[] { challengerWins ? "0X3" : "0Xa", challengerWins ? "0Xa" : "0X3", "0X4", "0X6" }, "1Xk 1Yt", out leader, out main, out side, out other);
                game = RobotUntil(game, g => RT.booleanCast(G("-end?", g)));
                object summary = G("-summary", game);
                Assert.Equal(20L, Get(summary, "bottom-score"));
                Assert.Equal(0L, Get(summary, "challenger-score"));
                // The bottom's 20 is counted as 40 toward the challengers' total only when
                // challengerWins is true, and as 0 otherwise.
                Assert.Equal(challengerWins ? 40L : 0L, Get(summary, "total-challenger-score"));
            }
        }
    }
}
