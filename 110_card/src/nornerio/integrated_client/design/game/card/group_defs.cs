/*
 * Installs the root values and metadata of the card-area group vars: a gd hand ranking, an eqw
 * hand ranking, the area ranking that splits a hand into :card-groups, a table of frame colours
 * per combination type, the framing step, and the per-group and per-area regroup steps. Each eval
 * looks its var up by namespace and name, so it works whatever the current namespace is. Running
 * an eval again replaces that var's root and metadata. The functions themselves live in the bound
 * classes; these evals only choose the object each var holds and what its :arglists and :doc say.
 */
namespace nornerio.integrated_client.design.game.card.card_area {
    public static class group_expr_1 {
        /// <summary>
        /// Interns an unqualified keyword, so K("bomb") gives :bomb, and the same instance comes
        /// back on every call.
        /// </summary>
        static clojure.lang.Keyword K(string n) { return clojure.lang.Keyword.intern((string)null, n); }
        public static void eval() {
            // RT.var creates the namespace and the var when they do not exist yet, so no earlier
            // declaration is needed.
            clojure.lang.Var v = clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-area.group", "cards-with-gd-hand-group-rank");
            // bindRoot changes the value that every thread without its own binding sees, so
            // callers that deref the var on each call pick up this object at once.
            v.bindRoot(new SplitHeartLevelGroups());
            // The metadata is replaced whole, not merged. :arglists is a list holding one vector
            // per arity, so this var is documented as taking exactly ctx, event and cards.
            v.setMeta(clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create(new object[]{clojure.lang.RT.vector(clojure.lang.Symbol.intern((string)null, "ctx"), clojure.lang.Symbol.intern((string)null, "event"), clojure.lang.Symbol.intern((string)null, "cards"))}), clojure.lang.Keyword.intern((string)null, "doc"), "gd hand cards with :group-rank; heart level cards form their own group while there are few groups", clojure.lang.Keyword.intern((string)null, "file"), "nornerio/integrated_client/design/game/card/card_area/group.clj"}));
        }
    }
    public static class group_expr_2 {
        static clojure.lang.Keyword K(string n) { return clojure.lang.Keyword.intern((string)null, n); }
        public static void eval() {
            clojure.lang.Var v = clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-area.group", "cards-with-eqw-hand-group-rank");
            // The arglist names its first two arguments _. This documents that the eqw ranking
            // uses only the cards, while the gd ranking above also names ctx and event.
            v.bindRoot(new GroupRankMapper());
            v.setMeta(clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create(new object[]{clojure.lang.RT.vector(clojure.lang.Symbol.intern((string)null, "_"), clojure.lang.Symbol.intern((string)null, "_"), clojure.lang.Symbol.intern((string)null, "cards"))}), clojure.lang.Keyword.intern((string)null, "doc"), "eqw hand cards with :group-rank from :group-basic-rank", clojure.lang.Keyword.intern((string)null, "file"), "nornerio/integrated_client/design/game/card/card_area/group.clj"}));
        }
    }
    public static class group_expr_4 {
        static clojure.lang.Keyword K(string n) { return clojure.lang.Keyword.intern((string)null, n); }
        public static void eval() {
            clojure.lang.Var v = clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-area.group", "area-with-group-rank");
            // According to its doc, the result holds both :card-groups and :card-in-groups, the
            // latter keyed by entity id, so a caller gets both views from one call.
            v.bindRoot(new CardGroupSorter());
            v.setMeta(clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create(new object[]{clojure.lang.RT.vector(clojure.lang.Symbol.intern((string)null, "ctx"), clojure.lang.Symbol.intern((string)null, "event"), clojure.lang.Symbol.intern((string)null, "card-area"))}), clojure.lang.Keyword.intern((string)null, "doc"), "Hand area with its cards ranked and split into :card-groups, and :card-in-groups by entity id", clojure.lang.Keyword.intern((string)null, "file"), "nornerio/integrated_client/design/game/card/card_area/group.clj"}));
        }
    }
    public static class group_expr_5 {
        static clojure.lang.Keyword K(string n) { return clojure.lang.Keyword.intern((string)null, n); }
        public static void eval() {
            clojure.lang.Var v = clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-area.group", "combi-type->frame-color");
            // Several types share a colour string: bomb with king-bomb, connected-pairs with
            // connected-triples, and pair with single. A combination type that is not a key here
            // looks up as nil.
            v.bindRoot(clojure.lang.RT.map(K("straight-flush"), "#FF4040FF", K("bomb"), "#FF8000FF", K("king-bomb"), "#FF8000FF", K("straight"), "#40A0FFFF", K("connected-pairs"), "#40C060FF", K("connected-triples"), "#40C060FF", K("full-house"), "#C060FFFF", K("triple"), "#FFCB00FF", K("pair"), "#FFFFFFFF", K("single"), "#FFFFFFFF"));
            v.setMeta(clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "doc"), "Frame colour of a dragged group by its combination type", clojure.lang.Keyword.intern((string)null, "file"), "nornerio/integrated_client/design/game/card/card_area/group.clj"}));
        }
    }
    public static class group_expr_6 {
        static clojure.lang.Keyword K(string n) { return clojure.lang.Keyword.intern((string)null, n); }
        public static void eval() {
            clojure.lang.Var v = clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-area.group", "area-with-group-frame");
            v.bindRoot(new CardGroupRegrouper());
            v.setMeta(clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create(new object[]{clojure.lang.RT.vector(clojure.lang.Symbol.intern((string)null, "ctx"), clojure.lang.Symbol.intern((string)null, "event"), clojure.lang.Symbol.intern((string)null, "card-area"))}), clojure.lang.Keyword.intern((string)null, "doc"), "Card groups with their combi and frame; each card's frame in :card-in-groups", clojure.lang.Keyword.intern((string)null, "file"), "nornerio/integrated_client/design/game/card/card_area/group.clj"}));
        }
    }
    public static class group_expr_7 {
        static clojure.lang.Keyword K(string n) { return clojure.lang.Keyword.intern((string)null, n); }
        public static void eval() {
            clojure.lang.Var v = clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-area.group", "group-with-combi-regroup");
            // Unlike the other functions here, it takes a single group rather than ctx, event and
            // an area. Its doc limits :regroup to the parts of a full house or of connected pairs
            // or triples.
            v.bindRoot(new FullHouseRegrouper());
            v.setMeta(clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create(new object[]{clojure.lang.RT.vector(clojure.lang.Symbol.intern((string)null, "group"))}), clojure.lang.Keyword.intern((string)null, "doc"), "Group with :regroup, the parts of a full house or connected pairs/triples", clojure.lang.Keyword.intern((string)null, "file"), "nornerio/integrated_client/design/game/card/card_area/group.clj"}));
        }
    }
    public static class group_expr_8 {
        static clojure.lang.Keyword K(string n) { return clojure.lang.Keyword.intern((string)null, n); }
        public static void eval() {
            clojure.lang.Var v = clojure.lang.RT.var("nornerio.integrated-client.design.game.card.card-area.group", "area-with-combi-regroup");
            // It shares the ctx, event, card-area arglist of the other area steps and, per its
            // doc, returns the card area with each group's regroup attached.
            v.bindRoot(new GroupCombiRegroupHandler());
            v.setMeta(clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create(new object[]{clojure.lang.RT.vector(clojure.lang.Symbol.intern((string)null, "ctx"), clojure.lang.Symbol.intern((string)null, "event"), clojure.lang.Symbol.intern((string)null, "card-area"))}), clojure.lang.Keyword.intern((string)null, "doc"), "Card area whose groups carry their combi regroup", clojure.lang.Keyword.intern((string)null, "file"), "nornerio/integrated_client/design/game/card/card_area/group.clj"}));
        }
    }
}
