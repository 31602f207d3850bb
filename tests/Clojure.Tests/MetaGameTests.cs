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
    }
}
