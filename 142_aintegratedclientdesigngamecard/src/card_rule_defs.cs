/*
 * Defines the vars of the card-area.card-rule namespace: two keyword sets, a rank table for eqw
 * card numbers, and five fn vars. Each fn var is bound to a new instance of a class and described
 * only by arglists, doc and file metadata. Each card_rule_expr_N.eval binds one var's root and
 * then sets its metadata. None of them reads another var, so they can run in any order, and
 * running one again just rebinds its var to a fresh value.
 */
using clojure.lang;
namespace nornerio.integrated_client.design.game.card.card_area {
    public static class card_rule_expr_0 {
        public static void eval() {
            // RT.var interns the var, creating it in the named namespace when it is absent, so
            // this eval does not depend on other code of that namespace having run first.
            Var v = RT.var("nornerio.integrated-client.design.game.card.card-area.card-rule", "need-rule");
            // Members are namespace-qualified keywords such as :card-area-type/hand. An area type
            // must be compared in that qualified form, because a bare :hand is a different keyword
            // and would not be found in the set.
            v.bindRoot(PersistentHashSet.create(Keyword.intern("card-area-type", "hand"), Keyword.intern("card-area-type", "deal-hand"), Keyword.intern("card-area-type", "out"), Keyword.intern("card-area-type", "pre-out")));
            // Unlike the fn vars below, this metadata has no arglists, only doc and file.
            v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "doc"), "Area types whose cards get the game's rank info", Keyword.intern(null, "file"), "nornerio/integrated_client/design/game/card/card_area/card_rule.clj"));
        }
    }
    public static class card_rule_expr_1 {
        public static void eval() {
            Var v = RT.var("nornerio.integrated-client.design.game.card.card-area.card-rule", "eqw-constant-main-nums");
            // These are plain unqualified keywords. The four of them are exactly the keys that
            // eqw-num-rank places at ranks 12 to 15, so adding or removing a constant main number
            // needs the matching change there.
            v.bindRoot(PersistentHashSet.create(Keyword.intern(null, "2"), Keyword.intern(null, "7"), Keyword.intern(null, "b"), Keyword.intern(null, "r")));
            v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "doc"), "Card numbers that are trump in eqw whatever the main suit: 2, 7 and the jokers", Keyword.intern(null, "file"), "nornerio/integrated_client/design/game/card/card_area/card_rule.clj"));
        }
    }
    public static class card_rule_expr_2 {
        public static void eval() {
            Var v = RT.var("nornerio.integrated-client.design.game.card.card-area.card-rule", "eqw-num-rank");
            // Ranks run without gaps from 1 to 15, with :7 left out of the ordinary run. So :6
            // gives 4 and :8 gives 5, :a gives 11, and :2, :7, :b and :r take 12 to 15. A num not
            // in the map gives nil from get rather than a rank.
            v.bindRoot(RT.map(Keyword.intern(null, "3"), 1L, Keyword.intern(null, "4"), 2L, Keyword.intern(null, "5"), 3L, Keyword.intern(null, "6"), 4L, Keyword.intern(null, "8"), 5L, Keyword.intern(null, "9"), 6L, Keyword.intern(null, "t"), 7L, Keyword.intern(null, "j"), 8L, Keyword.intern(null, "q"), 9L, Keyword.intern(null, "k"), 10L, Keyword.intern(null, "a"), 11L, Keyword.intern(null, "2"), 12L, Keyword.intern(null, "7"), 13L, Keyword.intern(null, "b"), 14L, Keyword.intern(null, "r"), 15L));
            v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "doc"), "Number rank in eqw, the rules' order: 3 lowest, the ace above the king, then the constant main numbers 2, 7 and the jokers", Keyword.intern(null, "file"), "nornerio/integrated_client/design/game/card/card_area/card_rule.clj"));
        }
    }
    public static class card_rule_expr_3 {
        public static void eval() {
            Var v = RT.var("nornerio.integrated-client.design.game.card.card-area.card-rule", "card-with-gd-info");
            // Bound to a new CardRankScorer. Its arglists record a level card num and a single
            // card, making it the per-card counterpart of cards-with-gd-info below.
            v.bindRoot(new CardRankScorer());
            v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern(null, "level-card-num"), Symbol.intern(null, "card")) }), Keyword.intern(null, "doc"), "Card entity with its gd :card-rank, group ranks and level-card face type", Keyword.intern(null, "file"), "nornerio/integrated_client/design/game/card/card_area/card_rule.clj"));
        }
    }
    public static class card_rule_expr_4 {
        public static void eval() {
            Var v = RT.var("nornerio.integrated-client.design.game.card.card-area.card-rule", "cards-with-gd-info");
            // Takes the ctx, the event and a card collection, where the per-card var above takes
            // the level card num directly.
            v.bindRoot(new GdInfoCardMapper());
            v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern(null, "ctx"), Symbol.intern(null, "event"), Symbol.intern(null, "cards")) }), Keyword.intern(null, "doc"), "Card entities with their gd info, for the level card of the sub game", Keyword.intern(null, "file"), "nornerio/integrated_client/design/game/card/card_area/card_rule.clj"));
        }
    }
    public static class card_rule_expr_5 {
        public static void eval() {
            Var v = RT.var("nornerio.integrated-client.design.game.card.card-area.card-rule", "card-with-eqw-info");
            // Same shape as card-with-gd-info, but the first argument is a main suit instead of a
            // level card num.
            v.bindRoot(new BasicRankCalculator());
            v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern(null, "main-suit"), Symbol.intern(null, "card")) }), Keyword.intern(null, "doc"), "Card entity with its eqw :card-rank, :group-basic-rank and :trump-card?", Keyword.intern(null, "file"), "nornerio/integrated_client/design/game/card/card_area/card_rule.clj"));
        }
    }
    public static class card_rule_expr_6 {
        public static void eval() {
            Var v = RT.var("nornerio.integrated-client.design.game.card.card-area.card-rule", "cards-with-eqw-info");
            // Collection counterpart of card-with-eqw-info, with the same ctx, event and cards
            // arglist as cards-with-gd-info.
            v.bindRoot(new EqwInfoCardMapper());
            v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern(null, "ctx"), Symbol.intern(null, "event"), Symbol.intern(null, "cards")) }), Keyword.intern(null, "doc"), "Card entities with their eqw info, for the main suit of the sub game", Keyword.intern(null, "file"), "nornerio/integrated_client/design/game/card/card_area/card_rule.clj"));
        }
    }
    public static class card_rule_expr_7 {
        public static void eval() {
            Var v = RT.var("nornerio.integrated-client.design.game.card.card-area.card-rule", "area-with-card-rule");
            // Takes a whole card area together with ctx and event, one level above the cards fns.
            v.bindRoot(new CardsRuleUpdater());
            v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern(null, "ctx"), Symbol.intern(null, "event"), Symbol.intern(null, "card-area")) }), Keyword.intern(null, "doc"), "Card area whose cards carry the game's rank info, when its area type needs it", Keyword.intern(null, "file"), "nornerio/integrated_client/design/game/card/card_area/card_rule.clj"));
        }
    }
}
