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

        [Fact]
        public void CardAreaRanksAndGroupsAGdHand()
        {
            const string Rule = "nornerio.integrated-client.design.game.card.card-area.card-rule", Group = "nornerio.integrated-client.design.game.card.card-area.group";
            Require(Rule);
            Require(Group);
            // level 2: the heart 2 is the wild card and stands in a group of its own
            object ctx = RT.map(Keyword.intern("design", "f-sub-game-summary"), Fn("clojure.core", "constantly").invoke(Read("{:level-card-num :2}")));
            object area = Read("{:area-id [:card-area-type/hand 0] :game-type :gd :cards-entity [{:entity-id 1 :card {:id 1 :suit :s :num :a}} {:entity-id 2 :card {:id 2 :suit :h :num :2}} {:entity-id 3 :card {:id 3 :suit :d :num :a}} {:entity-id 4 :card {:id 4 :suit :c :num :2}}]}");
            area = Fn(Rule, "area-with-card-rule").invoke(ctx, Read("{:state {}}"), area);
            area = Fn(Group, "area-with-group-rank").invoke(ctx, Read("{:state {}}"), area);
            object groups = RT.get(area, K("card-groups"));
            Assert.Equal(3, RT.count(groups));
            Assert.True(Util.equiv(Read("[2]"), Core("vec", Core("map", Core("comp", K("id"), K("card")), RT.get(RT.nth(groups, 0), K("cards"))))));
            Assert.True(Util.equiv(Read("[4]"), Core("vec", Core("map", Core("comp", K("id"), K("card")), RT.get(RT.nth(groups, 1), K("cards"))))));
            Assert.True(Util.equiv(Read("[1 3]"), Core("vec", Core("map", Core("comp", K("id"), K("card")), RT.get(RT.nth(groups, 2), K("cards"))))));
            Assert.Equal(true, RT.get(RT.nth(RT.get(area, K("cards-entity")), 1), K("rare-card?")));
        }
    }
}
