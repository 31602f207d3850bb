/*
 * Checks the game protocol functions, card parsing and printing, the poker combination finders,
 * and big-two combination typing and beating. EchoGame implements the protocol's Game interface by
 * echoing each call as a vector. That echo shows which interface method each protocol function
 * reaches and in what argument order. The card tests build hands with str->cards from
 * space-separated card text. They compare counts or use Clojure equality, since the results are
 * Clojure collections.
 */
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
            /// <summary>
            /// DispatchProxy routes every interface call here. into appends the args array to the
            /// name vector, so the arguments keep their order after the method name.
            /// </summary>
            protected override object Invoke(MethodInfo method, object[] args)
            {
                return Core("into", RT.vector(method.Name), args);
            }
        }

        [Fact]
        public void GameProtocolFnsCallTheImplementationAndSetupGameDispatchesOnGameType()
        {
            Require("norsavel.game-protocols.game");
            // DispatchProxy.Create needs an interface, so the protocol's Game type is an interface
            // and protocol calls on this object reach its methods.
            object game = DispatchProxy.Create<norsavel.game_protocols.game.Game, EchoGame>();
            // The C# method name replaces each dash of the protocol function name with an
            // underscore: -combi-types reaches _combi_types.
            Assert.True(Util.equiv(RT.vector("_advance", K("pass")), Fn("norsavel.game-protocols.game", "-advance").invoke(game, K("pass"))));
            Assert.True(Util.equiv(RT.vector("_winner"), Fn("norsavel.game-protocols.game", "-winner").invoke(game)));
            Assert.True(Util.equiv(RT.vector("_combi_types", 1L, 2L), Fn("norsavel.game-protocols.game", "-combi-types").invoke(game, 1L, 2L)));
            Assert.True(Util.equiv(RT.vector("_hide_should_not_know", 0L, K("hand"), 3L), Fn("norsavel.game-protocols.game", "-hide-should-not-know").invoke(game, 0L, K("hand"), 3L)));
            // Calling a protocol function on a plain string throws ArgumentException.
            Assert.Throws<System.ArgumentException>(() => Fn("norsavel.game-protocols.game", "-winner").invoke("not a game"));

            // setup-game is a MultiFn. With identity added for :echo-test, props whose :game-type
            // is :echo-test dispatch to it, and Assert.Same shows the very same map comes back.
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
            // The two-argument call with false gives 52 cards; the no-argument call gives two
            // more.
            object deck = Fn(Ns, "full-deck").invoke(0L, false);
            Assert.Equal(52, RT.count(deck));
            Assert.Equal(54, RT.count(Fn(Ns, "full-deck").invoke()));
            // Card text is a suit letter then a num: d3 reads as suit :d and num :3.
            object d3 = Fn(Ns, "card").invoke("d3");
            Assert.Equal(K("d"), RT.get(d3, K("suit")));
            Assert.Equal(K("3"), RT.get(d3, K("num")));
            Assert.True(RT.booleanCast(Core("some", Core("set", RT.vector(d3)), deck)));
            // A leading digit and upper case are both accepted. "0D3" equals "d3" but "1d3" does
            // not, so the digit is part of the card's value.
            Assert.True(Util.equiv(Fn(Ns, "card").invoke("0D3"), d3));
            Assert.False(Util.equiv(Fn(Ns, "card").invoke("1d3"), d3));
            Assert.Equal(K("r"), RT.get(Fn(Ns, "card").invoke("jr"), K("num")));
            // Text that cannot be read throws an exception carrying ex-info data, with the bad
            // text under :card.
            var bad = Assert.ThrowsAny<System.Exception>(() => Fn(Ns, "card").invoke("zz"));
            Assert.Equal("zz", RT.get(((IExceptionInfo)bad).getData(), K("card")));

            // "ct" has no digit yet round-trips equal to "0ct", so an omitted digit reads as 0.
            object hand = Fn(Ns, "str->cards").invoke("0ha 1s2 ct", "u1");
            Assert.Equal(3, RT.count(hand));
            Assert.True(Util.equiv(Fn(Ns, "str->cards").invoke("0ha 1s2 0ct", "u1"), Fn(Ns, "str->cards").invoke(Fn(Ns, "cards->str").invoke(hand), "u1")));
            // The second argument is also part of each card's value, so the same text without it
            // gives a different hand.
            Assert.False(Util.equiv(hand, Fn(Ns, "str->cards").invoke("0ha 1s2 ct")));
            object hidden = Fn(Ns, "unknown-card").invoke(d3);
            Assert.True(RT.booleanCast(Fn(Ns, "unknown-card?").invoke(hidden)));
            Assert.False(RT.booleanCast(Fn(Ns, "unknown-card?").invoke(d3)));
            // pr-str prints a card as its suit symbol followed by its num, with diamonds shown as
            // U+2666.
            Assert.Equal("\u2666" + "3", Core("pr-str", d3));
        }

        [Fact]
        public void PokerCombinationsFindTheHands()
        {
            Require("norsavel.poker-utils.combination");
            Require("norsavel.poker-utils.gen");
            const string Ns = "norsavel.poker-utils.combination";
            IFn cards = Fn("norsavel.poker-utils.card", "str->cards");
            // Ten cards: three 3s, a pair of 9s, and spades A, 4, 5, 2 and T, so six spades in
            // all.
            object hand = cards.invoke("s3 h3 d3 c9 h9 sa s4 s5 s2 st");
            System.Func<object, int> n = x => RT.count(Core("vec", x));
            // Sets of 3 give only the triple of 3s. Sets of 2 give four pairs: three ways to
            // choose two of the three 3s, plus the pair of 9s.
            Assert.Equal(1, n(Fn(Ns, "simples").invoke(3L, hand)));
            Assert.Equal(4, n(Fn(Ns, "simples").invoke(2L, hand)));
            // One full house, from the three 3s and the two 9s.
            Assert.Equal(1, n(Fn(Ns, "full-houses").invoke(hand)));
            Assert.Equal(0, n(Fn(Ns, "four-of-a-kind").invoke(hand)));
            Assert.Equal(1, n(Fn(Ns, "four-of-a-kind").invoke(cards.invoke("s7 h7 d7 c7 h9"))));
            // a 2 3 4 5 only when the ace may be low; one card of each num, three 3s to choose from
            Assert.Equal(0, n(Fn(Ns, "straights").invoke(hand)));
            Assert.Equal(3, n(Fn(Ns, "straights").invoke(hand, true)));
            Assert.Equal(1, n(Fn(Ns, "straights").invoke(cards.invoke("ht hj hq hk ha"))));
            // Only spades A 2 3 4 5 make a straight flush, and only with the ace low.
            Assert.Equal(1, n(Fn(Ns, "straight-flushes").invoke(hand, true)));
            // Six spades with five chosen at a time give 6 flushes.
            Assert.Equal(6, n(Fn(Ns, "flushes").invoke(hand)));
            Assert.True(RT.booleanCast(Fn(Ns, "same-suit?").invoke(cards.invoke("s3 sa"))));
            // With equal nums s2 ranks above h2, so suit breaks ties, while the ace ranks above
            // the king.
            Assert.True(Numbers.isPos(Fn(Ns, "compare-poker-cards").invoke(Fn("norsavel.poker-utils.card", "card").invoke("s2"), Fn("norsavel.poker-utils.card", "card").invoke("h2"))));
            Assert.True(Numbers.isNeg(Fn(Ns, "compare-poker-cards").invoke(Fn("norsavel.poker-utils.card", "card").invoke("sk"), Fn("norsavel.poker-utils.card", "card").invoke("ca"))));

            // The num map counts nums: three :3 and one each of :9 and :a. nums-more with 2 gives
            // only :3, and count-om gives the total of 5.
            object om = Fn("norsavel.poker-utils.combination.onmap", "onmap-of").invoke(Read("[:3 :3 :9 :3 :a]"));
            Assert.True(Util.equiv(Read("#{:3}"), Core("set", Fn("norsavel.poker-utils.combination.onmap", "nums-more").invoke(om, 2L))));
            Assert.Equal(5L, Fn("norsavel.poker-utils.combination.onmap", "count-om").invoke(om));
            // Removing a num that is not in the map throws.
            Assert.ThrowsAny<System.Exception>(() => Fn("norsavel.poker-utils.combination.onmap", "-remove").invoke(om, K("k")));
            Assert.Equal(52, RT.count(Fn("norsavel.poker-utils.gen", "full-deck").invoke(Read("{:with-joker? false :nb-decks 1}"))));
        }

        [Fact]
        public void BigTwoCombinationsTypeAndBeatEachOther()
        {
            Require("norsavel.big-two.utils");
            Require("norsavel.big-two.combination");
            const string Ns = "norsavel.big-two.combination";
            IFn cards = Fn("norsavel.poker-utils.card", "str->cards");
            // c types card text as a big-two combination, and beats asks whether the first text's
            // combination beats the second's.
            System.Func<string, object> c = s => Fn(Ns, "bt-combination").invoke(cards.invoke(s));
            System.Func<string, string, bool> beats = (a, b) => RT.booleanCast(Fn(Ns, "can-beat?").invoke(c(a), c(b)));
            // Pairs of card text and expected combi-name, where the empty text is a pass.
            var names = new[] { "", "pass", "d3", "single", "s3 h3", "pair", "s3 h3 d3", "triple", "d3 c4 h5 s6 d7", "straight", "h3 h5 h9 hj hk", "flush",
                "s3 h3 d3 c9 h9", "full-house", "s3 h3 d3 c3 h9", "four-of-a-kind", "h3 h4 h5 h6 h7", "straight-flush" };
            for (int i = 0; i < names.Length; i += 2)
                Assert.Equal(K(names[i + 1]), Fn(Ns, "combi-name").invoke(c(names[i])));
            // Two unrelated cards form no named combination.
            Assert.Null(Fn(Ns, "combi-name").invoke(c("s3 h4")));
            // A six-card set with no combination name cannot beat a single.
            Assert.False(beats("s3 h4 h5 h7 d9 ha", "d3"));

            // A 2 beats an ace as a single, and s3 h3 beats d3 c3, so pairs of equal num are
            // ordered by suit.
            Assert.True(beats("d2", "sa"));
            Assert.True(beats("s3 h3", "d3 c3"));
            Assert.False(beats("d3 c3", "s3 h3"));
            // A pair does not beat a single, since combinations of different sizes do not beat
            // each other.
            Assert.False(beats("s4 h4", "d3"));
            Assert.True(beats("h3 h5 h9 hj hk", "d4 c5 h6 s7 d8"));
            Assert.False(beats("d4 c5 h6 s7 d8", "h3 h5 h9 hj hk"));
            // Among five-card hands the kind decides first: flush over straight, full house over
            // flush, four of a kind over a higher full house, straight flush over four 2s.
            Assert.True(beats("s3 h3 d3 c9 h9", "h4 h5 h9 hj hk"));
            Assert.True(beats("s3 h3 d3 c3 h9", "sk hk dk ca ha"));
            Assert.True(beats("h3 h4 h5 h6 h7", "s2 h2 d2 c2 h9"));
            Assert.True(beats("d4 c5 h6 s7 d8", "d3 c4 h5 s6 d7"));
            // Any play beats a pass.
            Assert.True(beats("d3", ""));

            object hand = c("d3 c3 h5 s6 d7 c4 h2 s2");
            // Against the pair of 4s only the pair of 2s qualifies, since the hand's other pair is
            // 3s.
            object plays = Fn(Ns, "possible-plays").invoke(hand, c("d4 h4"));
            Assert.Equal(1, RT.count(Core("vec", plays)));
            Assert.True(Util.equiv(cards.invoke("h2 s2"), RT.get(Core("first", plays), K("cards"))));
            // plays come strongest first: the hand's last single is its weakest card
            Assert.True(Util.equiv(cards.invoke("d3"), RT.get(Core("last", Fn(Ns, "hands-single-plays").invoke(hand)), K("cards"))));
            Assert.True(RT.booleanCast(Fn(Ns, "-contains?").invoke(hand, c("d3 h2"))));
            // Removing two of the eight cards leaves 6.
            Assert.Equal(6, RT.count(RT.get(Fn(Ns, "-minus").invoke(hand, c("d3 h2")), K("cards"))));
        }
    }
}
