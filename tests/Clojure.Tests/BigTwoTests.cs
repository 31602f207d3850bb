/*
 * Drives the Big Two game, written in Clojure, from xUnit through the ClojureCLR runtime. Each
 * test loads namespaces with Require, builds a state with setup or setup-game, and steps it with
 * advance or the game-protocols functions. Results are compared with Util.equiv because Clojure
 * collections and numbers compare by value rather than by reference. Seats are passed as longs
 * (0L), since Clojure reads integer literals as long and a boxed int would not be equal to them.
 * Move, Refused and TwoPlayerGame share no state; each test builds its own game from scratch.
 */
using System;
using clojure.lang;
using Xunit;
using static Clojure.Tests.Clj;

namespace Clojure.Tests
{
    public class BigTwoTests
    {
        /// <summary>
        /// Reads a nested value by a path written as Clojure vector text, for example "[:rounds
        /// :total]". A missing key gives null rather than throwing, as get-in does.
        /// </summary>
        static object At(object m, string path) { return Core("get-in", m, Read(path)); }

        static object Move(object state, object pos, string cards)
        {
            // One map carries :state, :pos and :cards. The cards string goes through str->cards,
            // so an empty string plays no cards; the tests use that as a pass.
            return Fn("norsavel.big-two", "advance").invoke(Core("hash-map", K("state"), state, K("pos"), pos, K("cards"), Fn("norsavel.poker-utils.card", "str->cards").invoke(cards)));
        }

        static object Refused(object state, object pos, string cards)
        {
            // Assert.Throws accepts exactly ExceptionInfo and not a subclass. The :reason keyword
            // is then read from the exception's data map, so each refusal can be told apart.
            ExceptionInfo e = Assert.Throws<ExceptionInfo>(() => Move(state, pos, cards));
            return At(e.getData(), "[:reason]");
        }

        /// <summary>Two players dealt in order: seat 0 holds ◆3 ♠6 ♠7 ♠8, seat 1 ♣3 ♣4 ♣5 ♥9.</summary>
        static object TwoPlayerGame()
        {
            // The namespace must be loaded before setup can be looked up, or the var would not
            // exist.
            Require("norsavel.big-two");
            return Fn("norsavel.big-two", "setup").invoke(Read("{:nb-players 2 :custom-str-cards \"d3 s6 s7 s8 c3 c4 c5 h9\"}"));
        }

        [Fact]
        public void ScoreSumsTheRoundRulesAndSettlesThemByTheFinalRule()
        {
            // The score namespace is loaded on its own here, since only mk-score is used and no
            // game is played.
            Require("norsavel.big-two.score");
            // Each remaining card costs 1 when a seat holds at most 9, 2 for 10 to 12, and 3 for
            // 13 or more. A flagged penalty card adds -10. For example, seat 2 holds 10 cards: 10
            // × -2 = -20, plus -10, gives -30.
            const string rounds = "[[:remain [[[nil 9] -1] [[10 12] -2] [[13 nil] -3]]] [:penalty-card -10] [:penalty-single]]";
            object histories = Read("{:players [{:remain-cards-count 0 :round-role :winner} {:remain-cards-count 3} {:remain-cards-count 10 :penalty-card? true} {:remain-cards-count 13}]}");
            IFn beat = (IFn)Fn("norsavel.big-two.score", "mk-score").invoke(Read("{:rounds " + rounds + " :final [:beat-each-other]}"));
            // The last argument says whether the game is finished; the false call below shows that
            // nothing is scored until it is.
            object score = beat.invoke(null, histories, true);
            // Worked through: seat 0 holds 0 cards and scores 0; seat 1 holds 3 × -1 = -3; seat 2
            // scores -30 as above; seat 3 holds 13 × -3 = -39.
            Assert.True(Util.equiv(Read("[0 -3 -30 -39]"), At(score, "[:rounds :total]")));
            Assert.True(Util.equiv(Read("{:total -30 :detail {:remain -20 :penalty-card -10 :penalty-single 0}}"), At(score, "[:last-round-detail 2]")));
            // Each seat sums its differences against every other seat. Seat 0: 3 + 30 + 39 = 72.
            // Seat 1: -3 + 27 + 36 = 60. Seat 2: -30 - 27 + 9 = -48. Seat 3: -39 - 36 - 9 = -84.
            // The four sum to zero.
            Assert.True(Util.equiv(Read("[72 60 -48 -84]"), At(score, "[:final]")));
            // no score while the game goes on
            Assert.Null(beat.invoke(null, histories, false));

            // the winner settles with each other player alone
            IFn winner = (IFn)Fn("norsavel.big-two.score", "mk-score").invoke(Read("{:rounds " + rounds + " :final [:winner-beat-others]}"));
            // Only the winner's entry changes, to 3 + 30 + 39 = 72; the others keep their round
            // totals.
            Assert.True(Util.equiv(Read("[72 -3 -30 -39]"), At(winner.invoke(null, histories, true), "[:final]")));

            // a player flagged penalty-single pays the whole round for the others
            object single = Core("assoc-in", histories, Read("[:players 1 :penalty-single?]"), true);
            // Seat 1 pays everyone's losses, -3 - 30 - 39 = -72, and the other seats drop to 0.
            Assert.True(Util.equiv(Read("[0 -72 0 0]"), At(beat.invoke(null, single, true), "[:rounds :total]")));
        }

        [Fact]
        public void TheNamespacesLoadAndSetupDealsTheDeckToTheStartCardHolder()
        {
            Require("norsavel.big-two-api");
            Require("norsavel.big-two-integration");
            // *loaded-libs* holds a ref to a set of namespace symbols, which is why the value is
            // dereferenced again inside the loop.
            object loaded = RT.var("clojure.core", "*loaded-libs*").deref();
            // Only two namespaces are required above, so each namespace listed here must be pulled
            // in by those two. The namespace name is the failure message.
            foreach (string ns in new[] { "norsavel.big-two.ruleset", "norsavel.big-two.state", "norsavel.big-two.score", "norsavel.big-two.specs.utils", "norsavel.big-two.specs.validation", "norsavel.big-two.specs.generators", "norsavel.big-two.specs.registry", "norsavel.big-two", "norsavel.big-two-api", "norsavel.big-two-integration" })
                Assert.True(RT.booleanCast(Core("contains?", Core("deref", loaded), Symbol.intern(null, ns))), ns);

            IFn cards = Fn("norsavel.poker-utils.card", "str->cards");
            object game = TwoPlayerGame();
            // Four cards each, dealt in list order, gives seat 0 exactly the first four cards.
            Assert.True(Util.equiv(cards.invoke("d3 s6 s7 s8"), Fn("norsavel.big-two", "hand-of").invoke(game, 0L)));
            Assert.Equal(0L, Core("get", game, K("next-pos")));
            // three players get two cards each; the start card left over goes to seat 0, which leads
            object three = Fn("norsavel.big-two", "setup").invoke(Read("{:nb-players 3 :custom-str-cards \"s6 s7 c3 c4 h9 c5 d3\"}"));
            // The hands are compared as sets, because the order of cards within a hand is not
            // under test.
            Assert.True(Util.equiv(Core("set", cards.invoke("s6 s7 d3")), Core("set", Fn("norsavel.big-two", "hand-of").invoke(three, 0L))));
            Assert.True(Util.equiv(Core("set", cards.invoke("h9 c5")), Core("set", Fn("norsavel.big-two", "hand-of").invoke(three, 2L))));
            Assert.Equal(0L, Core("get", three, K("next-pos")));
            // the holder of the start card leads
            Assert.Equal(1L, Core("get", Fn("norsavel.big-two", "setup").invoke(Read("{:nb-players 2 :custom-str-cards \"s6 s7 d3 c4\"}")), K("next-pos")));
        }

        /// <summary>
        /// TestBigTwo.Test's path: require big-two and big-two-integration, setup {:shuffle? true}, then
        /// game-protocols' -winner, robot-play and advance for the next seat until a winner. The holder
        /// of the start card leads, with the last of hands-single-plays: ◆3, that seq running strongest first.
        /// </summary>
        [Fact]
        public void RobotsPlayAWholeGameToAWinnerAndItIsScored()
        {
            Require("norsavel.big-two");
            Require("norsavel.big-two-integration");
            IFn robotPlay = Fn("norsavel.big-two", "robot-play"), winner = Fn("norsavel.game-protocols.game", "-winner");
            object game = Fn("norsavel.big-two", "setup").invoke(Core("hash-map", K("shuffle?"), true));
            // A game with no winner yet scores nil.
            Assert.Null(Fn("norsavel.big-two", "score").invoke(game));
            // The loop runs until -winner returns non-null. moves counts the steps only for the
            // guard inside.
            for (int moves = 0; winner.invoke(game) == null; moves++)
            {
                // Bounds the loop, so that a game that never ends fails the test instead of
                // hanging it.
                Assert.True(moves < 400);
                // The seat is read fresh from the state each step, since passes and cleared tables
                // change who moves next.
                object pos = Core("get", game, K("next-pos"));
                // robot-play only picks the cards for the seat; advance is what applies them and
                // returns the new state.
                game = Fn("norsavel.big-two", "advance").invoke(Core("hash-map", K("state"), game, K("pos"), pos, K("cards"), robotPlay.invoke(Core("hash-map", K("state"), game, K("pos"), pos))));
            }
            object w = winner.invoke(game);
            Assert.Equal(w, Fn("norsavel.big-two", "winner").invoke(game));
            // The winner's seat is used directly as the hand-of argument; the winner has played
            // every card.
            Assert.Equal(0, RT.count(Fn("norsavel.big-two", "hand-of").invoke(game, w)));
            Assert.True(RT.booleanCast(Fn("norsavel.big-two", "game-over?").invoke(game)));
            // The path is built from the seat's printed value, for example "[:players 2
            // :round-role]".
            Assert.Equal(K("winner"), At(Fn("norsavel.big-two", "summary").invoke(game), "[:players " + w + " :round-role]"));
            // the final score settles every seat and sums to nothing
            object final = At(Fn("norsavel.big-two", "score").invoke(game), "[:final]");
            // A setup given only :shuffle? gives a final score with four entries, one per seat.
            Assert.Equal(4, RT.count(final));
            // Applying + to the final score must give zero, so every gain is matched by losses
            // elsewhere.
            Assert.True(Util.equiv(0L, Core("apply", Fn("clojure.core", "+"), final)));
            Assert.True(Numbers.gt(Core("nth", final, w), 0L));
            // sent to a player as a game's state is (the sync-game form) and read back, it keeps its rules and scores the same
            Require("nornerio.sync-game");
            // The state is written to a string and read back as a record, and that copy is scored
            // again for comparison.
            object sent = Fn("nornerio.sync-game", "string-in-form->record").invoke(Fn("nornerio.sync-game", "record-in-form->string").invoke(game));
            Assert.True(Util.equiv(Fn("norsavel.big-two", "score").invoke(game), Fn("norsavel.big-two", "score").invoke(sent)));
            // big-two-integration plays the same loop by itself, robots or random plays
            foreach (string loop in new[] { "play-until-winner-with-robot", "play-until-winner-with-player", "play-until-winner" })
                Assert.InRange(Util.ConvertToLong(Fn("norsavel.big-two-integration", loop).invoke(Read("{:shuffle? true}"))), 0L, 3L);
        }

        [Fact]
        public void PlaysThatBreakTheRulesAreRefusedAndAPassPassesTheTurn()
        {
            object game = TwoPlayerGame();
            // By the deal in TwoPlayerGame, seat 0 holds ◆3 and leads.
            Assert.Equal(0L, Core("get", game, K("next-pos")));
            // The first play must include ◆3, so s6 alone is refused.
            Assert.Equal(K("missing-starter-card"), Refused(game, 0L, "s6"));
            // It is seat 0's turn, so seat 1 is refused even though it holds c3.
            Assert.Equal(K("not-on-pos"), Refused(game, 1L, "c3"));
            // The empty card string is a pass, and the leader may not pass.
            Assert.Equal(K("cannot-pass"), Refused(game, 0L, ""));
            // c3 belongs to seat 1, so seat 0 cannot play it.
            Assert.Equal(K("not-have-cards"), Refused(game, 0L, "d3 c3"));
            game = Move(game, 0L, "d3");
            // c4 and h9 form no combination.
            Assert.Equal(K("invalid-combination"), Refused(game, 1L, "c4 h9"));
            // c3 is accepted over ◆3; then s6 is played over c3.
            game = Move(game, 1L, "c3");
            game = Move(game, 0L, "s6");
            // c5 is accepted as a card but does not beat s6.
            Assert.Equal(K("can-not-beat"), Refused(game, 1L, "c5"));
            // seat 1 passes: every other player passed, the table clears and seat 0 leads again
            game = Move(game, 1L, "");
            object onTable = Fn("norsavel.big-two", "on-table").invoke(game);
            Assert.Null(Core("seq", Core("first", onTable)));
            Assert.Equal(0L, Core("second", onTable));
            Assert.Equal(0L, Core("get", game, K("next-pos")));
            // The count is d3, c3, s6 and the pass: 4 moves.
            Assert.Equal(4L, Core("get", game, K("move-cnt")));
            game = Move(game, 0L, "s7");
            // Seat 1 passes, then seat 0 plays s8, its last card of ◆3 ♠6 ♠7 ♠8, and the game
            // ends. Any further move is refused with :game-ended.
            Assert.Equal(K("game-ended"), At(((ExceptionInfo)Assert.Throws<ExceptionInfo>(() => Move(Move(Move(game, 1L, ""), 0L, "s8"), 1L, "c4"))).getData(), "[:reason]"));
        }

        /// <summary>The client's design layer: setup-game :big-two through big-two-api, then the game-protocols functions.</summary>
        [Fact]
        public void AGameSetUpThroughTheApiAdvancesThroughTheGameProtocol()
        {
            Require("norsavel.big-two-api");
            // Resolves a game-protocols function by name on each call.
            Func<string, IFn> g = name => Fn("norsavel.game-protocols.game", name);
            // setup-game picks the game by :game-type and passes :rules on as Big Two's setup map.
            object game = g("setup-game").invoke(Read("{:game-type :big-two :rules {:nb-players 2 :custom-str-cards \"d3 s6 s7 s8 c3 c4 c5 h9\"}}"));
            // The player count is converted to long because its numeric type is not fixed.
            Assert.Equal(2L, Util.ConvertToLong(g("-player-count").invoke(game)));
            Assert.Equal(0L, g("-next-pos").invoke(game));
            Assert.Equal(K("play"), g("-next-act").invoke(game));
            // the first move must hold the start card ◆3: seat 0 may only play it alone
            Assert.True(Util.equiv(Core("vector", Core("hash-map", K("act"), K("play"), K("pos"), 0L, K("cards"), Fn("norsavel.poker-utils.card", "str->cards").invoke("d3"))), g("-possible-moves").invoke(game, 0L)));
            // The move given to -advance carries only :pos and :cards, with no :act.
            game = g("-advance").invoke(game, Core("hash-map", K("pos"), 0L, K("cards"), Fn("norsavel.poker-utils.card", "str->cards").invoke("d3")));
            Assert.Equal(1L, g("-next-pos").invoke(game));
            Assert.True(Util.equiv(Fn("norsavel.poker-utils.card", "str->cards").invoke("d3"), Core("first", g("-on-table").invoke(game))));
            // One move has been made on this turn so far.
            Assert.Equal(1, RT.count(g("-on-turn-moves").invoke(game)));
            // what seat 1 may see: its own cards, the others' unknown
            object seen = g("-hide-others-hand-cards").invoke(game, 1L);
            // Seat 0 played ◆3, so 3 of its 4 cards remain and are shown as unknown cards.
            Assert.Equal(3, RT.count(g("-hand-of").invoke(seen, 0L)));
            Assert.True(RT.booleanCast(Core("every?", Fn("norsavel.poker-utils.card", "unknown-card?"), g("-hand-of").invoke(seen, 0L))));
            // The hidden view leaves the viewing seat's own hand as it is.
            Assert.True(Util.equiv(g("-hand-of").invoke(game, 1L), g("-hand-of").invoke(seen, 1L)));
            Assert.Null(g("-winner").invoke(game));
        }

        /// <summary>What the card UI asks of a Big Two game: the seat's acts, the cards' combination, the move of the selected cards.</summary>
        [Fact]
        public void TheCardUiGetsTheActsTheCombinationAndTheMoveOfTheSelectedCards()
        {
            Require("norsavel.big-two-api");
            Func<string, object> cards = s => Fn("norsavel.poker-utils.card", "str->cards").invoke(s);
            // Applies the named function to an argument array through applyTo, which also lets a
            // null argument be passed, as -robot-move's third argument below shows.
            Func<string, object[], object> g = (name, args) => Fn("norsavel.game-protocols.game", name).applyTo(RT.seq(args));
            object game = g("setup-game", new[] { Read("{:game-type :big-two :rules {:nb-players 2 :custom-str-cards \"d3 s6 s7 s8 c3 c4 c5 h9\"}}") });
            // leading, seat 0 must play (◆3): no pass
            Assert.True(Util.equiv(Read("{0 [:play]}"), g("-next-acts", new[] { game })));
            // s6 and s8 form no combination, so the first entry of -combi-types is :unplayable.
            Assert.Equal(K("unplayable"), RT.get(Core("first", g("-combi-types", new[] { game, cards("s6 s8") })), K("combi-type")));
            Assert.NotEqual(K("unplayable"), RT.get(Core("first", g("-combi-types", new[] { game, cards("s6") })), K("combi-type")));
            object moves = g("-possible-moves", new[] { game, 0L });
            // -instantiate-moves keeps the possible moves that the selected cards make. The lone
            // ◆3 gives one move, whose :cards are exactly those cards.
            object move = Core("first", g("-instantiate-moves", new[] { game, moves, cards("d3") }));
            Assert.True(Util.equiv(cards("d3"), RT.get(move, K("cards"))));
            // s6 makes none of seat 0's possible moves, so nothing is instantiated.
            Assert.Null(Core("seq", g("-instantiate-moves", new[] { game, moves, cards("s6") })));
            // following, seat 1 may play or pass; at the end no one acts
            game = g("-advance", new[] { game, move });
            Assert.True(Util.equiv(Read("{1 [:play :pass]}"), g("-next-acts", new[] { game })));
            while (!RT.booleanCast(g("-end?", new[] { game })))
                game = g("-advance", new[] { game, g("-robot-move", new[] { game, g("-next-pos", new[] { game }), null }) });
            Assert.Null(g("-next-acts", new[] { game }));
        }

        [Fact]
        public void TheSpecGeneratorsMakeValidStates()
        {
            Require("norsavel.big-two");
            // Both functions come from clojure.spec and its generator namespace, resolved by name
            // like the game's own.
            IFn valid = Fn("clojure.spec.alpha", "valid?"), generate = Fn("clojure.spec.gen.alpha", "generate");
            Keyword state = Keyword.intern("norsavel.big-two.specs.registry", "state");
            for (int i = 0; i < 10; i++)
            {
                // getRawRoot takes the generator held in the var itself, which generate then
                // samples.
                object s = generate.invoke(RT.var("norsavel.big-two.specs.generators", "state-cg").getRawRoot());
                // explain-str of the failing state is the failure message, so a bad sample shows
                // which spec part it broke.
                Assert.True(RT.booleanCast(valid.invoke(state, s)), (string)Fn("clojure.spec.alpha", "explain-str").invoke(state, s));
                Assert.True(RT.booleanCast(Fn("norsavel.big-two.specs.validation", "cards-distinct?").invoke(s)));
                object setup = generate.invoke(RT.var("norsavel.big-two.specs.generators", "setup-cg").getRawRoot());
                Assert.True(RT.booleanCast(valid.invoke(Keyword.intern("norsavel.big-two.specs.registry", "setup"), setup)));
                // A generated setup map must also produce a state that satisfies the state spec.
                Assert.True(RT.booleanCast(valid.invoke(state, Fn("norsavel.big-two", "setup").invoke(setup))));
            }
            // a state missing a key is not one
            Assert.False(RT.booleanCast(valid.invoke(state, Read("{:players []}"))));
        }
    }
}
