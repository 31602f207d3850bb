/*
 * Defines sorted-assoc, an assoc that starts from an empty sorted map when it is given nil.
 */
using clojure.lang;

namespace nornerio.card_game {
    public static class core_expr_4 {
        public static void eval() {
            Var sorted_assoc = RT.var("nornerio.card-game.core", "sorted-assoc");
            // fnil replaces only a nil first argument with the sorted map. For example,
            // (sorted-assoc nil :b 1) gives sorted {:b 1}, while a non-nil map is assoc'd as it is
            // and keeps its own map type.
            sorted_assoc.bindRoot((object)((IFn)RT.var("clojure.core", "fnil").getRawRoot()).invoke(RT.var("clojure.core", "assoc").getRawRoot(), ((IFn)RT.var("clojure.core", "sorted-map").getRawRoot()).invoke()));
            sorted_assoc.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "source-span"), (APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "start-line"), 26, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 26, Keyword.intern(null, "end-column"), 45}), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 26, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/card-game-master/src/nornerio/card_game/core.clj"}));

        }
    }
}
