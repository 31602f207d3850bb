/*
 * Exercises the meta-game layer that wraps sub-games. mk-score strategies are checked against
 * hand-written sub-game scores and a fixed Summary. Then a whole Big Two match and a two-stage
 * tournament are played to the end by robot moves. The loops keep the pre-advance value next to
 * the advanced one, so each finished round or match is caught the moment it ends and compared with
 * what the wrapper records.
 */
using clojure.lang;
using Xunit;
using static Clojure.Tests.Clj;

namespace Clojure.Tests
{
    public class MetaGameTests
    {
        /// <summary>
        /// One round with three players: seat 0 finished first and has :round-role :winner, which
        /// the win-order and winner-beat-others rules read.
        /// </summary>
        static readonly object Summary = Read("{:rounds {:records [{:players [{:win-order 1 :round-role :winner} {:win-order 2} {:win-order 3}]}]}}");

        /// <summary>
        /// Builds a score function from the strategy EDN, then calls it with the previous score
        /// (null for the first round), the sub-game score, Summary and whether the sub-game has
        /// ended.
        /// </summary>
        static object Score(string strategy, object previous, string subScore, bool ended)
        {
            Require("norsavel.meta-game.score.core");
            IFn score = (IFn)Fn("norsavel.meta-game.score.core", "mk-score").invoke(Read(strategy));
            return score.invoke(previous, Read(subScore), Summary, ended);
        }

        static object At(object m, string path) { return Core("get-in", m, Read(path)); }

        [Fact]
        public void RoundsAddUpAndTheFinalRuleScoresThem()
        {
            const string totals = "{:rounds [[:sub-game-total]] :final [:rounds-total]}";
            object first = Score(totals, null, "{:rounds {:total [3 -1 -2]}}", true);
            object second = Score(totals, first, "{:rounds {:total [1 1 -2]}}", true);
            // Round records accumulate, and :final is the per-seat sum: [3+1, -1+1, -2-2] = [4 0
            // -4].
            Assert.True(Util.equiv(Read("[[3 -1 -2] [1 1 -2]]"), At(second, "[:rounds :records]")));
            Assert.True(Util.equiv(Read("[4 0 -4]"), At(second, "[:final]")));
            // The detail covers only the last round, per seat, with each rule's contribution.
            Assert.True(Util.equiv(Read("[{:total 1 :detail {:sub-game-total 1}} {:total 1 :detail {:sub-game-total 1}} {:total -2 :detail {:sub-game-total -2}}]"), At(second, "[:last-round-detail]")));

            // a sub-game still being played only updates its own score beside the rounds
            object playing = Score(totals, second, "{:rounds {:total [5 0 -5]}}", false);
            // With ended false, the rounds part is left exactly as it was.
            Assert.True(Util.equiv(At(second, "[:rounds]"), At(playing, "[:rounds]")));
            Assert.Equal(3, RT.count(At(playing, "[:independence :records]")));
            object replaced = Score(totals, playing, "{:rounds {:total [6 0 -6]}}", false);
            // The newest unfinished sub-score, [6 0 -6], is what the last independence record
            // holds.
            Assert.True(Util.equiv(Read("{:rounds {:total [6 0 -6]}}"), Core("last", At(replaced, "[:independence :records]"))));

            // win-order: the rule's points by the finishing order of the last sub-game
            object byOrder = Score("{:rounds [[:win-order {1 10 2 0 3 -10}]] :final [:rounds-total]}", null, "{:rounds {:total [0 0 0]}}", true);
            // Finishing orders 1, 2 and 3 from Summary map through {1 10 2 0 3 -10} to [10 0 -10],
            // whatever the all-zero totals.
            Assert.True(Util.equiv(Read("[10 0 -10]"), At(byOrder, "[:final]")));
        }

        [Fact]
        public void FinalRulesBeatEachOtherAndWinnerBeatsOthers()
        {
            object beat = Score("{:rounds [[:sub-game-total]] :final [:beat-each-other]}", null, "{:rounds {:total [4 0 -4]}}", true);
            // Each seat gets its summed differences to the others: seat 0 gets (4−0)+(4+4) = 12,
            // seat 1 gets −4+4 = 0, and seat 2 gets −12.
            Assert.True(Util.equiv(Read("[12 0 -12]"), At(beat, "[:final]")));
            // the last sub-game's winner (seat 0) wins each other player's gap to its total
            object winner = Score("{:rounds [[:sub-game-total]] :final [:winner-beat-others]}", null, "{:rounds {:total [4 0 -4]}}", true);
            // Seat 0 gains the gaps 4 and 8, for 12; the losers pay their own gaps, −4 and −8.
            Assert.True(Util.equiv(Read("[12 -4 -8]"), At(winner, "[:final]")));
        }

        static IFn G(string name) { return Fn("norsavel.game-protocols.game", name); }
        static bool Ended(object game) { return RT.booleanCast(G("-end?").invoke(game)); }

        /// <summary>A match of Big Two rounds, each round scored by its final score, ending after the given rounds.</summary>
        static string Match(int seats, int rounds)
        {
            // A Big Two sub-game with the given seats and shuffling, ended by a count strategy
            // after the given number of rounds. Each round is scored by its sub-game final, and
            // the rounds are summed.
            return "{:game-type :meta :sub-properties {:game-type :big-two :rules {:nb-players " + seats + " :shuffle? true}}" +
                " :end-strategy {:type :count :target " + rounds + "} :score-strategy {:rounds [[:sub-game-final]] :final [:rounds-total]}}";
        }

        /// <summary>The robots' move in the match: a round's robot move, or the admin's setup-next between rounds.</summary>
        static object RobotMove(object game) { return G("-robot-move").invoke(game, G("-next-pos").invoke(game), null); }

        [Fact]
        public void AMatchOfBigTwoRoundsScoresEachRoundAndNamesTheWinner()
        {
            Require("norsavel.big-two-api");
            Require("norsavel.meta-game.core");
            object game = G("setup-game").invoke(Read(Match(4, 3)));
            var rounds = new System.Collections.Generic.List<object>();
            for (int moves = 0; !Ended(game); moves++)
            {
                // A cap of 1000 moves turns a game that never ends into a test failure.
                Assert.True(moves < 1000);
                object next = G("-advance").invoke(game, RobotMove(game));
                // A round is recorded only on the step where its sub-game goes from unfinished to
                // ended, so each round is counted once and read from the advanced value.
                if (!Ended(RT.get(game, K("sub-game"))) && Ended(RT.get(next, K("sub-game"))))
                    rounds.Add(RT.get(G("-score").invoke(RT.get(next, K("sub-game"))), K("final")));
                game = next;
            }
            // each round's final score is recorded and the match's is their sum
            object score = G("-score").invoke(game);
            Assert.Equal(3, rounds.Count);
            Assert.True(Util.equiv(RT.vector(rounds.ToArray()), At(score, "[:rounds :records]")));
            // Sums the round vectors seat by seat; for example, [1 -1 0 0] and [2 0 -2 0] give [3
            // -1 -2 0].
            object totals = Core("apply", Fn("clojure.core", "mapv"), Fn("clojure.core", "+"), RT.seq(rounds.ToArray()));
            Assert.True(Util.equiv(totals, At(score, "[:final]")));
            // the winners are the seats ahead, highest first
            IFn total = (IFn)Core("partial", Fn("clojure.core", "nth"), totals);
            // Keeps the seats with a positive total and orders them by total, highest first.
            object ahead = Core("vec", Core("sort-by", total, Fn("clojure.core", ">"), Core("filter", Core("comp", Fn("clojure.core", "pos?"), total), Core("range", 4L))));
            Assert.True(RT.count(ahead) > 0);
            Assert.True(Util.equiv(ahead, At(G("-winner").invoke(game), "[:final]")));
            // The top seat ahead must carry :round-role :winner in the summary's final players.
            Assert.Equal(K("winner"), At(G("-summary").invoke(game), "[:final :players " + RT.first(ahead) + " :round-role]"));
        }

        [Fact]
        public void ATournamentOfBigTwoMatchesPlaysItsWinnersOnToAChampion()
        {
            Require("norsavel.big-two-api");
            Require("norsavel.meta-game.core");
            Require("norsavel.meta-game.tournament");
            // Stage 0 seats four players in two-seat matches; stage 1 names no players and is
            // filled from stage 0's winners.
            object t = G("setup-game").invoke(Read(
                "{:game-type :tournament :stages [{:id 0 :game-type :stage :players [:a :b :c :d] :nb-players 2 :sub-properties " + Match(2, 1) + "}" +
                " {:id 1 :game-type :stage :nb-players 2 :sub-properties " + Match(2, 1) + "}]}"));
            var winners = new System.Collections.Generic.List<object>();
            for (int moves = 0; !Ended(t); moves++)
            {
                Assert.True(moves < 2000);
                // Moves go to the first unfinished match of the current stage, tagged with its
                // :match-id so the tournament routes them.
                object match = Core("first", Core("remove", Core("comp", G("-end?"), K("meta-game")), At(t, "[:stage :matches]")));
                object move = Core("assoc", RobotMove(RT.get(match, K("meta-game"))), K("match-id"), RT.get(match, K("id")));
                // Applies the same move to a local copy of the match only to see whether it ends
                // and to ask match-winner; the tournament itself is advanced separately.
                object played = Core("update", match, K("meta-game"), G("-advance"), move);
                if (Ended(RT.get(played, K("meta-game"))))
                    winners.Add(Fn("norsavel.meta-game.tournament", "match-winner").invoke(played));
                t = G("-advance").invoke(t, move);
            }
            // the first stage's two match winners play the final, whose winner is the champion
            Assert.Equal(3, winners.Count);
            Assert.Subset(new System.Collections.Generic.HashSet<object> { K("a"), K("b"), K("c"), K("d") }, new System.Collections.Generic.HashSet<object>(winners));
            // Stage 1's players are the stage 0 winners, in the order their matches finished.
            Assert.True(Util.equiv(RT.vector(winners[0], winners[1]), Core("vec", At(t, "[:stage :players]"))));
            Assert.Equal(winners[2], G("-winner").invoke(t));
            // Advancing a finished tournament throws an ex-info whose data has :reason
            // :tournament-ended.
            var e = Assert.ThrowsAny<System.Exception>(() => G("-advance").invoke(t, Read("{:match-id 0 :pos 0}")));
            Assert.Equal(K("tournament-ended"), RT.get(((IExceptionInfo)e).getData(), K("reason")));
        }
    }
}
