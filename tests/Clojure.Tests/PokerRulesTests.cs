using System.Reflection;
using clojure.lang;
using Xunit;
using static Clojure.Tests.Clj;

namespace Clojure.Tests
{
    public class PokerRulesTests
    {
        /// <summary>A Game whose every method answers [method-name args...].</summary>
        public class EchoGame : DispatchProxy
        {
            protected override object Invoke(MethodInfo method, object[] args)
            {
                return Core("into", RT.vector(method.Name), args);
            }
        }

        [Fact]
        public void GameProtocolFnsCallTheImplementationAndSetupGameDispatchesOnGameType()
        {
            Require("norsavel.game-protocols.game");
            object game = DispatchProxy.Create<norsavel.game_protocols.game.Game, EchoGame>();
            Assert.True(Util.equiv(RT.vector("_advance", K("pass")), Fn("norsavel.game-protocols.game", "-advance").invoke(game, K("pass"))));
            Assert.True(Util.equiv(RT.vector("_winner"), Fn("norsavel.game-protocols.game", "-winner").invoke(game)));
            Assert.True(Util.equiv(RT.vector("_combi_types", 1L, 2L), Fn("norsavel.game-protocols.game", "-combi-types").invoke(game, 1L, 2L)));
            Assert.True(Util.equiv(RT.vector("_hide_should_not_know", 0L, K("hand"), 3L), Fn("norsavel.game-protocols.game", "-hide-should-not-know").invoke(game, 0L, K("hand"), 3L)));
            Assert.Throws<System.ArgumentException>(() => Fn("norsavel.game-protocols.game", "-winner").invoke("not a game"));

            MultiFn setup = (MultiFn)Fn("norsavel.game-protocols.game", "setup-game");
            setup.addMethod(K("echo-test"), Fn("clojure.core", "identity"));
            object props = Read("{:game-type :echo-test :seats 4}");
            Assert.Same(props, setup.invoke(props));
        }

        [Fact]
        public void CardReadsItsTextAndMatchesTheDeck()
        {
            Require("norsavel.poker-utils.card");
            const string Ns = "norsavel.poker-utils.card";
            object deck = Fn(Ns, "full-deck").invoke(0L, false);
            Assert.Equal(52, RT.count(deck));
            Assert.Equal(54, RT.count(Fn(Ns, "full-deck").invoke()));
            object d3 = Fn(Ns, "card").invoke("d3");
            Assert.Equal(K("d"), RT.get(d3, K("suit")));
            Assert.Equal(K("3"), RT.get(d3, K("num")));
            Assert.True(RT.booleanCast(Core("some", Core("set", RT.vector(d3)), deck)));
            Assert.True(Util.equiv(Fn(Ns, "card").invoke("0D3"), d3));
            Assert.False(Util.equiv(Fn(Ns, "card").invoke("1d3"), d3));
            Assert.Equal(K("r"), RT.get(Fn(Ns, "card").invoke("jr"), K("num")));
            var bad = Assert.ThrowsAny<System.Exception>(() => Fn(Ns, "card").invoke("zz"));
            Assert.Equal("zz", RT.get(((IExceptionInfo)bad).getData(), K("card")));

            object hand = Fn(Ns, "str->cards").invoke("0ha 1s2 ct", "u1");
            Assert.Equal(3, RT.count(hand));
            Assert.True(Util.equiv(Fn(Ns, "str->cards").invoke("0ha 1s2 0ct", "u1"), Fn(Ns, "str->cards").invoke(Fn(Ns, "cards->str").invoke(hand), "u1")));
            Assert.False(Util.equiv(hand, Fn(Ns, "str->cards").invoke("0ha 1s2 ct")));
            object hidden = Fn(Ns, "unknown-card").invoke(d3);
            Assert.True(RT.booleanCast(Fn(Ns, "unknown-card?").invoke(hidden)));
            Assert.False(RT.booleanCast(Fn(Ns, "unknown-card?").invoke(d3)));
            Assert.Equal("\u2666" + "3", Core("pr-str", d3));
        }

        [Fact]
        public void PokerCombinationsFindTheHands()
        {
            Require("norsavel.poker-utils.combination");
            Require("norsavel.poker-utils.gen");
            const string Ns = "norsavel.poker-utils.combination";
            IFn cards = Fn("norsavel.poker-utils.card", "str->cards");
            object hand = cards.invoke("s3 h3 d3 c9 h9 sa s4 s5 s2 st");
            System.Func<object, int> n = x => RT.count(Core("vec", x));
            Assert.Equal(1, n(Fn(Ns, "simples").invoke(3L, hand)));
            Assert.Equal(4, n(Fn(Ns, "simples").invoke(2L, hand)));
            Assert.Equal(1, n(Fn(Ns, "full-houses").invoke(hand)));
            Assert.Equal(0, n(Fn(Ns, "four-of-a-kind").invoke(hand)));
            Assert.Equal(1, n(Fn(Ns, "four-of-a-kind").invoke(cards.invoke("s7 h7 d7 c7 h9"))));
            // a 2 3 4 5 only when the ace may be low; one card of each num, three 3s to choose from
            Assert.Equal(0, n(Fn(Ns, "straights").invoke(hand)));
            Assert.Equal(3, n(Fn(Ns, "straights").invoke(hand, true)));
            Assert.Equal(1, n(Fn(Ns, "straights").invoke(cards.invoke("ht hj hq hk ha"))));
            Assert.Equal(1, n(Fn(Ns, "straight-flushes").invoke(hand, true)));
            Assert.Equal(6, n(Fn(Ns, "flushes").invoke(hand)));
            Assert.True(RT.booleanCast(Fn(Ns, "same-suit?").invoke(cards.invoke("s3 sa"))));
            Assert.True(Numbers.isPos(Fn(Ns, "compare-poker-cards").invoke(Fn("norsavel.poker-utils.card", "card").invoke("s2"), Fn("norsavel.poker-utils.card", "card").invoke("h2"))));
            Assert.True(Numbers.isNeg(Fn(Ns, "compare-poker-cards").invoke(Fn("norsavel.poker-utils.card", "card").invoke("sk"), Fn("norsavel.poker-utils.card", "card").invoke("ca"))));

            object om = Fn("norsavel.poker-utils.combination.onmap", "onmap-of").invoke(Read("[:3 :3 :9 :3 :a]"));
            Assert.True(Util.equiv(Read("#{:3}"), Core("set", Fn("norsavel.poker-utils.combination.onmap", "nums-more").invoke(om, 2L))));
            Assert.Equal(5L, Fn("norsavel.poker-utils.combination.onmap", "count-om").invoke(om));
            Assert.ThrowsAny<System.Exception>(() => Fn("norsavel.poker-utils.combination.onmap", "-remove").invoke(om, K("k")));
            Assert.Equal(52, RT.count(Fn("norsavel.poker-utils.gen", "full-deck").invoke(Read("{:with-joker? false :nb-decks 1}"))));
        }
    }
}
