using System.Reflection;
using clojure.lang;
using Xunit;
using static Clojure.Tests.Clj;

namespace Clojure.Tests
{
    public class MetaGameTests
    {
        static readonly object Summary = Read("{:rounds {:records [{:players [{:win-order 1 :round-role :winner} {:win-order 2} {:win-order 3}]}]}}");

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
            Assert.True(Util.equiv(Read("[[3 -1 -2] [1 1 -2]]"), At(second, "[:rounds :records]")));
            Assert.True(Util.equiv(Read("[4 0 -4]"), At(second, "[:final]")));
            Assert.True(Util.equiv(Read("[{:total 1 :detail {:sub-game-total 1}} {:total 1 :detail {:sub-game-total 1}} {:total -2 :detail {:sub-game-total -2}}]"), At(second, "[:last-round-detail]")));

            // a sub-game still being played only updates its own score beside the rounds
            object playing = Score(totals, second, "{:rounds {:total [5 0 -5]}}", false);
            Assert.True(Util.equiv(At(second, "[:rounds]"), At(playing, "[:rounds]")));
            Assert.Equal(3, RT.count(At(playing, "[:independence :records]")));
            object replaced = Score(totals, playing, "{:rounds {:total [6 0 -6]}}", false);
            Assert.True(Util.equiv(Read("{:rounds {:total [6 0 -6]}}"), Core("last", At(replaced, "[:independence :records]"))));

            // win-order: the rule's points by the finishing order of the last sub-game
            object byOrder = Score("{:rounds [[:win-order {1 10 2 0 3 -10}]] :final [:rounds-total]}", null, "{:rounds {:total [0 0 0]}}", true);
            Assert.True(Util.equiv(Read("[10 0 -10]"), At(byOrder, "[:final]")));
        }

        [Fact]
        public void FinalRulesBeatEachOtherAndWinnerBeatsOthers()
        {
            object beat = Score("{:rounds [[:sub-game-total]] :final [:beat-each-other]}", null, "{:rounds {:total [4 0 -4]}}", true);
            Assert.True(Util.equiv(Read("[12 0 -12]"), At(beat, "[:final]")));
            // the last sub-game's winner (seat 0) wins each other player's gap to its total
            object winner = Score("{:rounds [[:sub-game-total]] :final [:winner-beat-others]}", null, "{:rounds {:total [4 0 -4]}}", true);
            Assert.True(Util.equiv(Read("[12 -4 -8]"), At(winner, "[:final]")));
        }

        /// <summary>A made two-seat game: a move scores a point for its :pos, and the first point wins.</summary>
        public class RaceGame : DispatchProxy
        {
            object points = Read("[0 0]");

            protected override object Invoke(MethodInfo method, object[] args)
            {
                switch (method.Name)
                {
                    case "_advance":
                        var next = DispatchProxy.Create<norsavel.game_protocols.game.Game, RaceGame>();
                        ((RaceGame)(object)next).points = Core("update", points, RT.get(args[0], K("pos")), Fn("clojure.core", "inc"));
                        return next;
                    case "_end_QMARK_": return Core("boolean", Core("some", Fn("clojure.core", "pos?"), points));
                    case "_winner": return RT.map(K("final"), RT.vector(Util.equiv(RT.nth(points, 0), 0L) ? 1L : 0L));
                    case "_score": return points;
                    default: throw new System.NotImplementedException(method.Name);
                }
            }
        }

        [Fact]
        public void ATournamentOfStagesPlaysItsWinnersOnToTheEnd()
        {
            Require("norsavel.meta-game.core");
            Require("norsavel.meta-game.tournament");
            ((MultiFn)Fn("norsavel.game-protocols.game", "setup-game")).addMethod(K("race"), (IFn)Core("constantly", DispatchProxy.Create<norsavel.game_protocols.game.Game, RaceGame>()));
            IFn advance = Fn("norsavel.game-protocols.game", "-advance"), ended = Fn("norsavel.game-protocols.game", "-end?");
            object t = Fn("norsavel.game-protocols.game", "setup-game").invoke(Read(
                "{:game-type :tournament :stages [{:id 0 :game-type :stage :players [:a :b :c :d] :nb-players 2 :sub-properties {:game-type :race}}" +
                " {:id 1 :game-type :stage :nb-players 2 :sub-properties {:game-type :race}}]}"));
            t = advance.invoke(t, Read("{:match-id 0 :pos 1}"));
            Assert.False(RT.booleanCast(ended.invoke(t)));
            t = advance.invoke(t, Read("{:match-id 1 :pos 0}"));
            // the first stage ended: its winners :b and :c play the final stage
            Assert.True(Util.equiv(Read("[:b :c]"), Core("vec", Core("get-in", t, Read("[:stage :players]")))));
            t = advance.invoke(t, Read("{:match-id 0 :pos 1}"));
            Assert.True(RT.booleanCast(ended.invoke(t)));
            Assert.Equal(K("c"), Fn("norsavel.game-protocols.game", "-winner").invoke(t));
            Assert.True(Util.equiv(Read("{0 [0 1]}"), Fn("norsavel.game-protocols.game", "-score").invoke(t)));
            var e = Assert.ThrowsAny<System.Exception>(() => advance.invoke(t, Read("{:match-id 0 :pos 0}")));
            Assert.Equal(K("tournament-ended"), RT.get(((IExceptionInfo)e).getData(), K("reason")));
        }
    }
}
