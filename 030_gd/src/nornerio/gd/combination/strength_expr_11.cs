/*
 * Binds the levels var in the strength namespace to a fixed map from category keyword to strength
 * level, then attaches doc and source metadata to that var. The strength methods read their level
 * from this map by calling a keyword on it, so these numbers set the order between categories.
 */
namespace nornerio.gd.combination {
    public static class strength_expr_11 {
        public static void eval() {
            clojure.lang.Var levels = clojure.lang.RT.var("nornerio.gd.combination.strength", "levels");
            // The map orders the categories from king-bomb at 11 down to unplayable at -1.
            // Straight-flush is the double 5.5, so it ranks above a 5-card ordinary bomb and below
            // a 6-card one, because BombStrength uses the card count as the level. Each key must
            // match the keyword a method looks up, or that method gets nil as its level.
            levels.bindRoot((clojure.lang.APersistentMap) clojure.lang.RT.mapUniqueKeys(new object[] { clojure.lang.Keyword.intern((string) null, "king-bomb"), 11L, clojure.lang.Keyword.intern((string) null, "straight-flush"), 5.5, clojure.lang.Keyword.intern((string) null, "non-bomb"), 1L, clojure.lang.Keyword.intern((string) null, "pass"), 0L, clojure.lang.Keyword.intern((string) null, "unplayable"), -1L }));
            // Only metadata changes here. The bound map is left as it is.
            levels.setMeta((clojure.lang.IPersistentMap) ((clojure.lang.APersistentMap) clojure.lang.RT.mapUniqueKeys(new object[] { clojure.lang.Keyword.intern((string) null, "doc"), "牌型的强度等级，另外普通炸弹的强度值取牌的张数，不是固定值，不在此罗列", clojure.lang.Keyword.intern((string) null, "source-span"), (clojure.lang.APersistentMap) clojure.lang.RT.mapUniqueKeys(new object[] { clojure.lang.Keyword.intern((string) null, "start-line"), 83, clojure.lang.Keyword.intern((string) null, "start-column"), 2, clojure.lang.Keyword.intern((string) null, "end-line"), 89, clojure.lang.Keyword.intern((string) null, "end-column"), 24 }), clojure.lang.Keyword.intern((string) null, "column"), 2, clojure.lang.Keyword.intern((string) null, "line"), 83, clojure.lang.Keyword.intern((string) null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/combination/strength.cljc" })));
        }
    }
}
