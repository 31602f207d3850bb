using clojure.lang;
using Xunit;
using static Clojure.Tests.Clj;

namespace Clojure.Tests
{
    public class CardTableTests
    {
        const string Logic = "nornerio.integrated-client.design.game.card.card-logic";

        [Fact]
        public void CardLogicMatchesSelectionsToMoves()
        {
            Require(Logic);
            object pair = Read("{:cards-type :match :cards-cond {:type :filter :filter [{:num 3} {:num 3}]}}");
            object single = Read("{:cards [{:id 3 :suit :club :num 5}]}");
            object moves = RT.vector(pair, single);
            object h3 = Read("{:id 1 :suit :heart :num 3}"), s3 = Read("{:id 2 :suit :spade :num 3}"), c5 = Read("{:id 3 :suit :club :num 5}");
            IFn match = Fn(Logic, "move-content-match?");
            Assert.True(RT.booleanCast(match.invoke(pair, RT.vector(s3, h3))));
            Assert.False(RT.booleanCast(match.invoke(pair, RT.vector(h3, c5))));
            Assert.False(RT.booleanCast(match.invoke(pair, RT.vector(h3))));
            Assert.True(RT.booleanCast(match.invoke(single, RT.vector(c5))));
            Assert.False(RT.booleanCast(match.invoke(single, RT.vector(h3))));
            Assert.True(Util.equiv(RT.vector(c5), Core("vec", Fn(Logic, "invalid-cards-for-moves").invoke(RT.vector(pair), RT.vector(h3, s3, c5)))));
            // one three picked: the pair matches and still needs the other three
            object pool = RT.vector(RT.map(K("card"), h3), RT.map(K("card"), s3), RT.map(K("card"), c5));
            object advice = Fn(Logic, "cards-submatch-and-must-add").invoke(pool, false, RT.vector(RT.map(K("card"), h3)), moves);
            Assert.Equal(1, RT.count(RT.nth(advice, 0)));
            Assert.True(Util.equiv(RT.vector(RT.map(K("card"), s3)), Core("vec", RT.nth(advice, 1))));
            Assert.Null(Fn(Logic, "cards-submatch-and-must-add").invoke(pool, false, RT.vector(RT.map(K("card"), c5), RT.map(K("card"), h3)), moves));
        }
    }
}
