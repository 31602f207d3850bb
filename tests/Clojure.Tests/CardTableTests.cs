/*
 * Tests the client's card-table design layer, written in Clojure, from xUnit. Each test builds
 * plain maps of areas, cards and context and passes them through the area stages in turn, each
 * taking context, event and area and returning the area. Other tests pass links through
 * open-hyperlink and check the data it returns. Context maps hold functions under design/
 * keywords, mostly made with constantly, so a test fixes what the game summary, acts or possible
 * moves report without a running game. open-hyperlink's :db-tx and :data-sync entries are
 * inspected, not applied. TableButton and the last two tests run real Big Two and Guandan states
 * through the table's play and pass buttons.
 */
using clojure.lang;
using Xunit;
using static Clojure.Tests.Clj;

namespace Clojure.Tests
{
    public class CardTableTests
    {
        /// <summary>
        /// The card-logic namespace that the first test resolves its functions from.
        /// </summary>
        const string Logic = "nornerio.integrated-client.design.game.card.card-logic";

        [Fact]
        public void CardLogicMatchesSelectionsToMoves()
        {
            Require(Logic);
            // A :match move whose filter asks for two cards, each with num 3, of any suit.
            object pair = Read("{:cards-type :match :cards-cond {:type :filter :filter [{:num 3} {:num 3}]}}");
            // A move that names its exact card: the club 5 with id 3.
            object single = Read("{:cards [{:id 3 :suit :club :num 5}]}");
            object moves = RT.vector(pair, single);
            object h3 = Read("{:id 1 :suit :heart :num 3}"), s3 = Read("{:id 2 :suit :spade :num 3}"), c5 = Read("{:id 3 :suit :club :num 5}");
            IFn match = Fn(Logic, "move-content-match?");
            // The two threes match in either order.
            Assert.True(RT.booleanCast(match.invoke(pair, RT.vector(s3, h3))));
            // h3 and c5 fail, because the second card is not a 3.
            Assert.False(RT.booleanCast(match.invoke(pair, RT.vector(h3, c5))));
            // One three alone is a card short of the pair.
            Assert.False(RT.booleanCast(match.invoke(pair, RT.vector(h3))));
            Assert.True(RT.booleanCast(match.invoke(single, RT.vector(c5))));
            // h3 is not the card the single move names.
            Assert.False(RT.booleanCast(match.invoke(single, RT.vector(h3))));
            // Only c5 fits no given move, so it is the one card returned as invalid.
            Assert.True(Util.equiv(RT.vector(c5), Core("vec", Fn(Logic, "invalid-cards-for-moves").invoke(RT.vector(pair), RT.vector(h3, s3, c5)))));
            // one three picked: the pair matches and still needs the other three
            object pool = RT.vector(RT.map(K("card"), h3), RT.map(K("card"), s3), RT.map(K("card"), c5));
            // The arguments are the pool, a false flag, the current selection (h3) and the moves.
            object advice = Fn(Logic, "cards-submatch-and-must-add").invoke(pool, false, RT.vector(RT.map(K("card"), h3)), moves);
            // The first part of the result has one entry; the second lists the ids still to add.
            // Here that is 2, the id of s3.
            Assert.Equal(1, RT.count(RT.nth(advice, 0)));
            Assert.True(Util.equiv(Read("[2]"), Core("vec", RT.nth(advice, 1))));
            // A selection of c5 and h3 fits no move, not even in part, so the result is nil.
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
            // Each stage returns the updated area, so the next stage sees the card rule's output.
            area = Fn(Rule, "area-with-card-rule").invoke(ctx, Read("{:state {}}"), area);
            area = Fn(Group, "area-with-group-rank").invoke(ctx, Read("{:state {}}"), area);
            object groups = RT.get(area, K("card-groups"));
            // Three groups result: the heart 2 (id 2), the club 2 (id 4) and the two aces (ids 1
            // and 3).
            Assert.Equal(3, RT.count(groups));
            Assert.True(Util.equiv(Read("[2]"), Core("vec", Core("map", Core("comp", K("id"), K("card")), RT.get(RT.nth(groups, 0), K("cards"))))));
            Assert.True(Util.equiv(Read("[4]"), Core("vec", Core("map", Core("comp", K("id"), K("card")), RT.get(RT.nth(groups, 1), K("cards"))))));
            Assert.True(Util.equiv(Read("[1 3]"), Core("vec", Core("map", Core("comp", K("id"), K("card")), RT.get(RT.nth(groups, 2), K("cards"))))));
            // The second entity, the heart 2, is flagged rare.
            Assert.Equal(true, RT.get(RT.nth(RT.get(area, K("cards-entity")), 1), K("rare-card?")));
        }

        [Fact]
        public void CardAreaRanksAnEqwHandByNumberWhateverItsDeck()
        {
            const string Rule = "nornerio.integrated-client.design.game.card.card-area.card-rule";
            Require(Rule);
            // hearts are trump: in a suit the ace, then the king, then the three, each of either deck; the club 2 above the heart ace
            object ctx = RT.map(Keyword.intern("design", "f-sub-game-summary"), Core("constantly", Read("{:main-suit :h}")));
            object area = Read("{:area-id [:card-area-type/hand 0] :game-type :eqw :cards-entity [{:card {:suit :s :num :3 :deck-id 1}} {:card {:suit :s :num :a :deck-id 0}} {:card {:suit :s :num :k :deck-id 1}} {:card {:suit :h :num :a :deck-id 1}} {:card {:suit :c :num :2 :deck-id 0}}]}");
            // Ranks are read back in the order the entities were given.
            object ranks = Core("mapv", K("card-rank"), RT.get(Fn(Rule, "area-with-card-rule").invoke(ctx, Read("{:state {}}"), area), K("cards-entity")));
            // One > call checks a strictly falling chain over entities 4, 3, 1, 2 and 0: ♣2, ♥A,
            // ♠A, ♠K, ♠3. The spade ace from deck 0 and the king from deck 1 still rank by number
            // alone.
            Assert.True(RT.booleanCast(Core(">", RT.nth(ranks, 4), RT.nth(ranks, 3), RT.nth(ranks, 1), RT.nth(ranks, 2), RT.nth(ranks, 0))));
        }

        [Fact]
        public void CardAreaLaysOutAGdHandAndMovesAPlayedCard()
        {
            const string Rule = "nornerio.integrated-client.design.game.card.card-area.card-rule", Group = "nornerio.integrated-client.design.game.card.card-area.group";
            const string Layout = "nornerio.integrated-client.design.game.card.card-area.layout", MoveAnim = "nornerio.integrated-client.design.game.card.card-area.move-anim";
            foreach (string ns in new[] { Rule, Group, Layout, MoveAnim }) Require(ns);
            // The face-style function returns nil for any arguments.
            object ctx = RT.map(Keyword.intern("design", "f-sub-game-summary"), Core("constantly", Read("{:level-card-num :2}")), Keyword.intern("design", "f-poker-face-style"), Fn("clojure.core", "constantly").invoke(null));
            object ev = Read("{:state {}}");
            object area = Read("{:area-id [:card-area-type/hand 0] :game-type :gd :cards-entity [{:entity-id 1 :card {:id 1 :suit :s :num :a}} {:entity-id 2 :card {:id 2 :suit :h :num :5}} {:entity-id 3 :card {:id 3 :suit :d :num :a}}]}");
            // Each entry is "namespace/name", split for Fn. The three stages run in the listed
            // order on the same area.
            foreach (string f in new[] { Rule + "/area-with-card-rule", Group + "/area-with-group-rank", Layout + "/area-with-hand-layout" })
                area = Fn(f.Split('/')[0], f.Split('/')[1]).invoke(ctx, ev, area);
            // the layout leaves the laid-out cards in :card-in-groups, by entity id
            object cards = Core("mapv", Core("comp", RT.get(area, K("card-in-groups")), K("entity-id")), RT.get(area, K("cards-entity")));
            // x is the first coordinate of each laid-out position.
            object xs = Core("vec", Core("map", Core("comp", Fn("clojure.core", "first"), K("position")), cards));
            // the two aces stand in one column, the five in another
            Assert.True(Util.equiv(RT.nth(xs, 0), RT.nth(xs, 2)));
            Assert.False(Util.equiv(RT.nth(xs, 0), RT.nth(xs, 1)));
            // the ace of spades, played, comes from the hand into the out area: a timed move with the move-out sub-move
            object prev = RT.map(1L, RT.assoc(RT.nth(cards, 0), K("area-id"), Read("[:card-area-type/hand 0]")));
            // Game time is fixed at 1000, which becomes the move's start.
            object moveCtx = RT.map(Keyword.intern("design", "card-entity"), prev, K("f-game-time"), Core("constantly", 1000L));
            // In the new frame the same card sits in out area 0 at [0 0 0].
            object outArea = RT.map(K("area-id"), Read("[:card-area-type/out 0]"), K("cards-entity"), RT.vector(RT.assoc(RT.nth(cards, 0), K("position"), Read("[0 0 0]"))));
            object moved = RT.nth(RT.get(Fn(MoveAnim, "area-with-move-anim").invoke(moveCtx, ev, outArea), K("cards-entity")), 0);
            object move = RT.get(moved, K("move"));
            Assert.Equal(1000L, RT.get(move, K("start-at-game")));
            // The move starts at the current game time and lasts 300.
            Assert.Equal(300L, RT.get(move, K("duration")));
            Assert.NotNull(RT.get(move, K("sub-move")));
            // a card that stays where it was gets no new move
            Assert.Null(RT.get(RT.nth(RT.get(Fn(MoveAnim, "area-with-move-anim").invoke(moveCtx, ev, RT.assoc(outArea, K("area-id"), Read("[:card-area-type/hand 0]"))), K("cards-entity")), 0), K("move")));
        }

        [Fact]
        public void CardSelectorAndCardDragChangeTheSelection()
        {
            const string Ci = "nornerio.integrated-client.design.game.card-interaction", Interact = "nornerio.integrated-client.design.game.card.card-area.interact";
            Require(Ci);
            Require(Interact);
            // The hyperlink tests call open-hyperlink with a nil context.
            IFn open = Fn("nornerio.hyperlink", "open-hyperlink");
            object pick5 = Read("{:hyperlink/type :hyperlink.type/card-selector :card-id 5}"), pick7 = Read("{:hyperlink/type :hyperlink.type/card-selector :card-id 7}");
            // The first transaction returned by the click.
            object tx = RT.nth(RT.get(open.invoke(null, RT.map(K("hyperlink"), pick5)), K("db-tx")), 0);
            // A click appends the link itself to the card-selection list.
            Assert.True(Util.equiv(RT.vector(Keyword.intern("db", "append-in"), RT.vector(Keyword.intern(Ci, "card-selection")), pick5), tx));
            IFn selectedIds = Fn(Ci, "card-selected-ids");
            // Selected ids are worked out from the list of clicks, not stored as a set.
            Assert.True(Util.equiv(Read("#{5 7}"), selectedIds.invoke(RT.vector(pick5, pick7))));
            // a second click on 5 takes it out again
            Assert.True(Util.equiv(Read("#{7}"), selectedIds.invoke(RT.vector(pick5, pick7, pick5))));
            // a drag of a selected card drags the whole selection
            object drag = Read("{:hyperlink/type :hyperlink.type/card-drag :card-id 5 :drag/local-position-start [0 0 0] :drag/local-position-now [2 0 0]}");
            object dragTx = RT.nth(RT.get(open.invoke(null, RT.map(K("hyperlink"), drag)), K("db-tx")), 0);
            // The drag link itself is the third element of its transaction.
            Assert.True(Util.equiv(drag, RT.nth(dragTx, 2)));
            // A drag flagged stop? leaves no card dragging.
            Assert.Null(Fn(Ci, "card-dragging").invoke(RT.assoc(drag, Keyword.intern("drag", "stop?"), true)));
            // Cards 5 and 7 are selected, and card 5 is being dragged.
            object ctx = RT.map(Keyword.intern("design", "card-selected-ids"), Read("#{5 7}"), Keyword.intern("design", "card-dragging"), drag);
            object hand = Read("[{:card {:id 5} :position [0 0 0]} {:card {:id 7} :position [1 0 0]} {:card {:id 9} :position [4 0 0]}]");
            // Fn returns the var's map typed as IFn; the cast lets RT.get look up the :gd
            // configuration in it.
            object cards = Core("vec", Fn(Interact, "cards-with-click-and-drag").invoke(RT.get((object)Fn(Interact, "game-type->drag-cfg"), K("gd")), ctx, null, hand));
            // Card 7 is selected, so it is dragged along with card 5.
            Assert.Equal(true, RT.get(RT.nth(cards, 1), K("dragging?")));
            // Card 9 is not selected and does not drag.
            Assert.Null(RT.get(RT.nth(cards, 2), K("dragging?")));
            Assert.Equal(true, RT.get(RT.nth(cards, 0), K("selected?")));
            Assert.Equal(false, RT.get(RT.nth(cards, 2), K("selected?")));
            // Card 9 is marked as a drag target.
            Assert.Equal(true, RT.get(RT.nth(cards, 2), K("drag-target?")));
        }

        [Fact]
        public void CardMarksEffectsAndBuffs()
        {
            const string Effect = "nornerio.integrated-client.design.game.card.card-area.card-effect", Helper = "nornerio.integrated-client.design.game.card.card-area.card-helper", Buff = "nornerio.integrated-client.design.game.card.card-area.card-buff";
            foreach (string ns in new[] { Effect, Helper, Buff, "nornerio.integrated-client.design.game.card.card-area.utils" }) Require(ns);
            // the hand's cards no possible move takes are marked impossible to play
            object ctx = RT.map(Keyword.intern("design", "f-next-acts"), Core("constantly", Read("{0 [:play]}")), Keyword.intern("design", "f-user-invalid-card-gray"), Core("constantly", true),
                Keyword.intern("design", "f-cnt->possi-moves"), Core("constantly", Read("{2 [{:cards-type :match :cards-cond {:type :filter :filter [{:num :a} {:num :a}]}}]}")));
            object hand = Read("{:area-id [:card-area-type/hand 0] :pos 0 :game-type :gd :cards-entity [{:entity-id 1 :selected? true :card {:id 1 :suit :s :num :a}} {:entity-id 2 :card {:id 2 :suit :h :num :5}}]}");
            // The hand is passed through area-with-invalid, which marks hand cards that no
            // possible move can take.
            hand = Fn(Helper, "area-with-invalid").invoke(ctx, Read("{:state {}}"), hand);
            // The spade ace can be part of the pair of aces, so it gets no mark.
            Assert.Null(RT.get(RT.nth(RT.get(hand, K("cards-entity")), 0), K("invalid-for-out")));
            // The heart 5 fits no move.
            Assert.Equal(K("impossible-out"), RT.get(RT.nth(RT.get(hand, K("cards-entity")), 1), K("invalid-for-out")));
            // the straight-flush assistant outlines the straight flush it finds in the hand
            object sf = Read("[{:id 11 :suit :h :num :9} {:id 12 :suit :h :num :t} {:id 13 :suit :h :num :j} {:id 14 :suit :h :num :q} {:id 15 :suit :h :num :k}]");
            // The assistant setting is fixed to straight-flush-1, and the one five-card move found
            // is the heart 9-to-K straight flush.
            object sfCtx = RT.map(Keyword.intern("design", "f-user-straight-flush-assistant"), Core("constantly", Keyword.intern("game-assistant.feature", "straight-flush-1")),
                Keyword.intern("design", "f-cnt->moves-from"), Core("constantly", RT.map(5L, RT.vector(RT.map(K("combi-type"), K("straight-flush"), K("cards"), sf)))));
            // Entities are built by wrapping each straight-flush card under :card, then the spade
            // 5 is appended as a sixth entity.
            object sfHand = RT.assoc(hand, K("cards-entity"), Core("conj", Core("mapv", Core("partial", Fn("clojure.core", "assoc"), PersistentArrayMap.EMPTY, K("card")), sf), Read("{:card {:id 2 :suit :s :num :5}}")));
            object outlined = RT.get(Fn(Helper, "area-with-straight-flush").invoke(sfCtx, Read("{:state {}}"), sfHand), K("cards-entity"));
            // The first card of the found straight flush is outlined with sf-color-1.
            Assert.Equal(RT.var(Helper, "sf-color-1").deref(), RT.get(RT.nth(outlined, 0), Keyword.intern("card-effect", "outline-suit")));
            // The appended spade 5, at index 5, is not part of it and gets no outline.
            Assert.Null(RT.get(RT.nth(outlined, 5), Keyword.intern("card-effect", "outline-suit")));
            // colours: selected (gd only), then invalid
            object colored = RT.get(Fn(Effect, "area-with-card-effect").invoke(null, null, hand), K("cards-entity"));
            object color = Keyword.intern("card-effect", "card-color");
            // The spade ace carries selected? true, so it takes the selected colour.
            Assert.Equal(RT.var(Effect, "selected-color").deref(), RT.get(RT.nth(colored, 0), color));
            // The heart 5 was marked impossible-out, so it takes the invalid colour.
            Assert.Equal(RT.var(Effect, "invalid-color").deref(), RT.get(RT.nth(colored, 1), color));
            // In an :eqw area the selected card gets no colour.
            Assert.Null(RT.get(RT.nth(RT.get(Fn(Effect, "area-with-card-effect").invoke(null, null, RT.assoc(hand, K("game-type"), K("eqw"))), K("cards-entity")), 0), color));
            // the legacy view's reset-custom-group link: stored for the hand, it drops the drag grouping there
            object link = Read("{:hyperlink/type :hyperlink.type/card-buff :buff-type :buff-type/reset-custom-group :buff-area [[:card-area-type/hand 0]]}");
            // The third element of the buff link's transaction is the value stored for it.
            object tx = RT.nth(RT.get(Fn("nornerio.hyperlink", "open-hyperlink").invoke(null, RT.map(K("hyperlink"), link)), K("db-tx")), 0);
            // The stored buffs sit in db-kv under area-buffs-key, keyed by area id, here hand 0.
            object buffs = RT.assoc(PersistentArrayMap.EMPTY, RT.var(Buff, "area-buffs-key").deref(), RT.map(Read("[:card-area-type/hand 0]"), RT.nth(tx, 2)));
            object dragged = RT.assoc(hand, K("cards-entity"), Read("[{:entity-id 1 :group-rank-by-drag 7}]"));
            // area-with-buff reads the buffs from the :db-kv in its context.
            object reset = Fn(Buff, "area-with-buff").invoke(RT.map(K("db-kv"), buffs), null, dragged);
            Assert.Null(RT.get(RT.nth(RT.get(reset, K("cards-entity")), 0), K("group-rank-by-drag")));
            // With no stored buff the drag rank of 7 stays.
            Assert.Equal(7L, RT.get(RT.nth(RT.get(Fn(Buff, "area-with-buff").invoke(RT.map(K("db-kv"), PersistentArrayMap.EMPTY), null, dragged), K("cards-entity")), 0), K("group-rank-by-drag")));
        }

        [Fact]
        public void CardAdvisorCompletesTheClickedMove()
        {
            const string Advisor = "nornerio.integrated-client.design.game.card.card-advisor";
            Require(Advisor);
            object moves = Read("[{:cards-type :match :cards-cond {:type :filter :filter [{:num :a} {:num :a}]}}]");
            object hand = Read("[{:card {:id 1 :suit :s :num :a}} {:card {:id 2 :suit :h :num :5}} {:card {:id 3 :suit :d :num :a}}]");
            // The default advisor configuration for gd.
            object cfg = RT.var(Advisor, "gd-default").deref();
            object ctx = RT.map(Keyword.intern("design", "card-selected-ids"), Read("#{1}"));
            // Card 1, an ace, is clicked and selected. The only move is a pair of aces, so the
            // link proposes selecting card 3, the other ace.
            object link = Fn(Advisor, "select-advise").invoke(cfg, moves, null, Read("{:card {:id 1}}"), hand, ctx);
            Assert.True(Util.equiv(Read("{:hyperlink/type :hyperlink.type/card-auto-selector :select (3)}"), link));
            // a click on a card no move takes gives no advice
            Assert.Null(Fn(Advisor, "select-advise").invoke(cfg, moves, null, Read("{:card {:id 2}}"), hand, RT.map(Keyword.intern("design", "card-selected-ids"), Read("#{2}"))));
        }

        [Fact]
        public void PreOutOfASelectionSendsTheAdvanceRequest()
        {
            const string PreOut = "nornerio.integrated-client.design.game.card.pre-out";
            Require(PreOut);
            // f-game-by-id returns its argument unchanged, and the start info is a fixed server
            // URL.
            object ctx = RT.map(Keyword.intern("card-game", "f-game-by-id"), Fn("clojure.core", "identity"), Keyword.intern("card-game", "f-game-start-info"), Core("constantly", "http://srv"));
            // The move is played at sn 4 of game 9.
            object link = Read("{:hyperlink/type :hyperlink.type/game-advancer :game-id 9 :sn 4 :move {:act :play :cards [{:id 1 :suit :s :num :a}]}}");
            object r = Fn("nornerio.hyperlink", "open-hyperlink").invoke(ctx, RT.map(K("hyperlink"), link));
            // The first entry of :data-sync is the request sent to the server.
            object request = RT.nth(RT.get(r, K("data-sync")), 0);
            Assert.Equal(Keyword.intern("op-id", "advance-game"), RT.get(request, K("op-id")));
            // The server URL is the one the start-info function returned.
            Assert.Equal("http://srv", RT.get(request, K("server-url")));
            Assert.Equal(K("play"), RT.get(request, K("act")));
            // until the server answers, the played card shows in the pre-out area, out of the hand
            object preOut = RT.nth(RT.nth(RT.get(r, K("db-tx")), 0), 2);
            object areas = Read("[{:area-id [:card-area-type/hand 0] :cards-entity [{:entity-id 1 :card {:id 1}} {:entity-id 2 :card {:id 2}}]}]");
            // The game is still at sn 3, one step before the move's sn 4, so the played card is
            // shown.
            object shown = Core("vec", Fn(PreOut, "areas-with-per-out-cards").invoke(RT.map(K("db-kv"), RT.map(K("pre-out-cards"), preOut)), Read("{:game-id 9 :sn 3}"), areas));
            // Maps each area id to the card ids it shows.
            object byArea = Core("zipmap", Core("map", K("area-id"), shown), Core("map", Core("comp", Core("partial", Fn("clojure.core", "mapv"), Core("comp", K("id"), K("card"))), K("cards-entity")), shown));
            // Card 1 leaves hand 0 for pre-out 0, and card 2 stays in the hand.
            Assert.True(Util.equiv(Read("{[:card-area-type/hand 0] [2] [:card-area-type/pre-out 0] [1]}"), byArea));
            // once the game has moved on to that sn the pre-out is no longer shown
            Assert.Equal(areas, Fn(PreOut, "areas-with-per-out-cards").invoke(RT.map(K("db-kv"), RT.map(K("pre-out-cards"), preOut)), Read("{:game-id 9 :sn 4}"), areas));
        }

        [Fact]
        public void CardAreasRenderTheTable()
        {
            const string Area = "nornerio.integrated-client.design.game.card.card-area";
            Require(Area);
            // The context fixes level :2, game time 1000, seat 0 as the first-person seat, seat 0
            // to play, no graying and no combinations.
            object ctx = RT.map(Keyword.intern("design", "f-sub-game-summary"), Core("constantly", Read("{:level-card-num :2}")), Keyword.intern("design", "f-poker-face-style"), Fn("clojure.core", "constantly").invoke(null),
                K("db-kv"), Read("{}"), K("f-game-time"), Core("constantly", 1000L), Keyword.intern("design", "showing-game-user-pos"), Read("{:first-person-pos 0}"),
                Keyword.intern("design", "f-next-acts"), Core("constantly", Read("{0 [:play]}")), Keyword.intern("design", "f-user-invalid-card-gray"), Core("constantly", false), Keyword.intern("design", "f-card-combis"), Fn("clojure.core", "constantly").invoke(null));
            object areas = Read("[{:area-id [:card-area-type/hand 0] :pos 0 :game-type :gd :cards-entity [{:entity-id 1 :card {:id 1 :suit :s :num :a}} {:entity-id 2 :card {:id 2 :suit :h :num :5}}]} {:area-id [:card-area-type/out 1] :pos 1 :game-type :gd :cards-entity [{:entity-id 3 :card {:id 3 :suit :d :num :a}}]}]");
            // The result is a pair: the render tree, then the entities by id.
            object r = Fn(Area, "card-areas->card-render").invoke(ctx, Read("{:state {}}"), areas);
            object tree = RT.nth(r, 0), entities = RT.nth(r, 1);
            Assert.Equal(RT.var(Area, "root-tree").deref(), RT.first(tree));
            // one subtree per area, one node per card
            Assert.Equal(3, RT.count(tree));
            // After its head, the hand's subtree holds one node for each of its two cards.
            Assert.Equal(2, RT.count(RT.next(RT.nth(tree, 1))));
            // The entities are keyed by entity id.
            Assert.True(Util.equiv(Read("#{1 2 3}"), Core("set", Core("keys", entities))));
            Assert.NotNull(RT.get(RT.get(entities, 1L), K("position")));
            // Cards get a position and a click handler.
            Assert.NotNull(RT.get(RT.get(entities, 1L), K("on-click")));
        }

        /// <summary>The table button ("出牌按钮" play, "不要按钮" pass) that the card UI's card-interact-response gives the seat for the game.</summary>
        static object TableButton(object game, object pos, string gameType, string id)
        {
            const string Ui = "nornerio.integrated-client.design.game.card.card-ui";
            Require(Ui);
            // -next-acts is the real game-protocol function, so the buttons follow the game's
            // actual acts. The pick-card assistant returns nil for any arguments.
            object ctx = RT.map(Keyword.intern("design", "f-next-acts"), Fn("norsavel.game-protocols.game", "-next-acts"), Keyword.intern("design", "f-user-pick-card-assistant"), Fn("clojure.core", "constantly").invoke(null));
            // The event carries the state with sn 1 and game id 1, followed by an empty map, the
            // seat and the game type as a keyword. The buttons come back under :hyperlink.
            object links = RT.get(Fn(Ui, "card-interact-response").invoke(ctx, RT.map(K("state"), game, K("sn"), 1L, K("game-id"), 1L), RT.map(), pos, K(gameType)), K("hyperlink"));
            // Returns the first link whose :id equals the button id, or null when there is none.
            return Core("first", Core("filter", Core("comp", Core("partial", Fn("clojure.core", "="), id), K("id")), links));
        }

        [Fact]
        public void TheTablesPassButtonIsArmedWithTheRulesPassMoveOnlyForASeatThatFollows()
        {
            const string G = "norsavel.game-protocols.game";
            Require("nornerio.gd-api");
            Require("nornerio.gd.robot");
            // The first seat key of the -next-acts map is the seat to act.
            object Next(object g) => RT.first(RT.first(Fn(G, "-next-acts").invoke(g)));
            // Guandan's seats all act :play: the leader (after the level and the deal) has no pass, the next seat passes with the rules' :pass move.
            object game = GuandanTests.Play(Fn(G, "setup-game").invoke(Read("{:game-type :gd :rules {:level-card-num :2}}")), "play");
            // The leader's pass button is not active.
            Assert.False(RT.booleanCast(RT.get(TableButton(game, Next(game), "gd", "不要按钮"), K("active"))));
            // A robot move for the leader gives the state in which the next seat follows.
            object led = Fn(G, "-advance").invoke(game, Fn(G, "-robot-move").invoke(game, Next(game), null));
            object pass = TableButton(led, Next(led), "gd", "不要按钮");
            Assert.True(RT.booleanCast(RT.get(pass, K("interactable"))));
            // The pass button's click carries a move whose combi type is :pass.
            Assert.Equal(K("pass"), Core("get-in", pass, Read("[:on-click :move :combi-type :combi-type]")));
        }

        [Fact]
        public void TheTablesButtonsHideOnceTheSeatHasPlayed()
        {
            const string G = "norsavel.game-protocols.game";
            Require("norsavel.big-two-api");
            // A four-seat shuffled deal, so the leader is whoever holds the start card.
            object game = Fn(G, "setup-game").invoke(Read("{:game-type :big-two :rules {:nb-players 4 :shuffle? true}}"));
            object leader = RT.first(RT.first(Fn(G, "-next-acts").invoke(game)));
            // Before the first play, the leader's play button is active.
            Assert.Equal<object>(true, RT.get(TableButton(game, leader, "big-two", "出牌按钮"), K("active")));
            // Big Two's leader has played: on the next seat's turn (as once the game is over) neither button shows, or the last one armed would stay
            object played = Fn(G, "-advance").invoke(game, Fn(G, "-robot-move").invoke(game, leader, null));
            Assert.Equal<object>(false, RT.get(TableButton(played, leader, "big-two", "出牌按钮"), K("active")));
            // Asked for the seat that has just played, both the play and the pass button are
            // inactive.
            Assert.Equal<object>(false, RT.get(TableButton(played, leader, "big-two", "不要按钮"), K("active")));
        }
    }
}
