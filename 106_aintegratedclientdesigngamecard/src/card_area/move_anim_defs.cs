/*
 * Defines the move-animation settings of a card area in
 * nornerio.integrated-client.design.game.card.card-area.move-anim. It binds two keyword sets, one
 * classifying interact types and one classifying area-to-area moves, a move duration, and
 * area-with-move-anim, a handler taking ctx, event and card-area. Every var also records its
 * source .clj path under :file.
 */
using clojure.lang;
namespace nornerio.integrated_client.design.game.card.card_area {
    public static class move_anim_expr_1 {
        public static void eval() {
            Var v = RT.var("nornerio.integrated-client.design.game.card.card-area.move-anim", "select-interact-types");
            // A persistent set can be called as a function and returns the member or nil, so this
            // var works as a predicate on an interact type.
            v.bindRoot(PersistentHashSet.create(Keyword.intern("interact-type", "selector"), Keyword.intern("interact-type", "auto-selector"), Keyword.intern("interact-type", "selection"), Keyword.intern("interact-type", "swipe-selector")));
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "doc"), "Interact types that change the selection (cards rise or drop)", Keyword.intern(null, "file"), "nornerio/integrated_client/design/game/card/card_area/move_anim.clj"));
        }
    }
    public static class move_anim_expr_2 {
        public static void eval() {
            Var v = RT.var("nornerio.integrated-client.design.game.card.card-area.move-anim", "simple-moves");
            // Members are two-element [from to] vectors, so direction matters.
            // [:card-area-type/hand :card-area-type/pre-out] is a member, but
            // [:card-area-type/pre-out :card-area-type/hand] is not. A lookup must pass a vector
            // with exactly this order.
            v.bindRoot(PersistentHashSet.create(RT.vector(Keyword.intern("card-area-type", "hand"), Keyword.intern("card-area-type", "pre-out")), RT.vector(Keyword.intern("card-area-type", "pre-out"), Keyword.intern("card-area-type", "out")), RT.vector(Keyword.intern("card-area-type", "init-deck"), Keyword.intern("card-area-type", "deal-hand"))));
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "doc"), "[from to] area types whose moves go straight, without the move-out sub-move", Keyword.intern(null, "file"), "nornerio/integrated_client/design/game/card/card_area/move_anim.clj"));
        }
    }
    public static class move_anim_expr_3 {
        public static void eval() {
            Var v = RT.var("nornerio.integrated-client.design.game.card.card-area.move-anim", "card-move-duration");
            // A long count of milliseconds: 300 means each card's move to another area takes 0.3
            // seconds.
            v.bindRoot(300L);
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "doc"), "Duration (ms) of a card's move to another area", Keyword.intern(null, "file"), "nornerio/integrated_client/design/game/card/card_area/move_anim.clj"));
        }
    }
    public static class move_anim_expr_5 {
        public static void eval() {
            Var v = RT.var("nornerio.integrated-client.design.game.card.card-area.move-anim", "area-with-move-anim");
            v.bindRoot(new CardInteractHandler());
            // The handler is recorded with one arity of three arguments: ctx, event and card-area,
            // in that order.
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern(null, "ctx"), Symbol.intern(null, "event"), Symbol.intern(null, "card-area")) }), Keyword.intern(null, "doc"), "Card area whose cards carry their :move", Keyword.intern(null, "file"), "nornerio/integrated_client/design/game/card/card_area/move_anim.clj"));
        }
    }
}
