using clojure.lang;
using Xunit;
using static Clojure.Tests.Clj;

namespace Clojure.Tests
{
    public class BigTwoTests
    {
        static object At(object m, string path) { return Core("get-in", m, Read(path)); }

        [Fact]
        public void ScoreSumsTheRoundRulesAndSettlesThemByTheFinalRule()
        {
            Require("norsavel.big-two.score");
            const string rounds = "[[:remain [[[nil 9] -1] [[10 12] -2] [[13 nil] -3]]] [:penalty-card -10] [:penalty-single]]";
            object histories = Read("{:players [{:remain-cards-count 0 :round-role :winner} {:remain-cards-count 3} {:remain-cards-count 10 :penalty-card? true} {:remain-cards-count 13}]}");
            IFn beat = (IFn)Fn("norsavel.big-two.score", "mk-score").invoke(Read("{:rounds " + rounds + " :final [:beat-each-other]}"));
            object score = beat.invoke(null, histories, true);
            Assert.True(Util.equiv(Read("[0 -3 -30 -39]"), At(score, "[:rounds :total]")));
            Assert.True(Util.equiv(Read("{:total -30 :detail {:remain -20 :penalty-card -10 :penalty-single 0}}"), At(score, "[:last-round-detail 2]")));
            Assert.True(Util.equiv(Read("[72 60 -48 -84]"), At(score, "[:final]")));
            // no score while the game goes on
            Assert.Null(beat.invoke(null, histories, false));

            // the winner settles with each other player alone
            IFn winner = (IFn)Fn("norsavel.big-two.score", "mk-score").invoke(Read("{:rounds " + rounds + " :final [:winner-beat-others]}"));
            Assert.True(Util.equiv(Read("[72 -3 -30 -39]"), At(winner.invoke(null, histories, true), "[:final]")));

            // a player flagged penalty-single pays the whole round for the others
            object single = Core("assoc-in", histories, Read("[:players 1 :penalty-single?]"), true);
            Assert.True(Util.equiv(Read("[0 -72 0 0]"), At(beat.invoke(null, single, true), "[:rounds :total]")));
        }
    }
}
