/*
 * Defines update-managed as update-status with the status type fixed to :managed, so a call with
 * game and delta becomes (UpdateStatusFn :managed game delta).
 */
using clojure.lang;

namespace nornerio.card_game {
    public static class core_expr_12 {
        public static void eval() {
            // The var is interned by namespace and name. Any caller that reads it through the var
            // sees the partial once this has run.
            Var update_managed = RT.var("nornerio.card-game.core", "update-managed");
            // Binds update-status's current root; redefining update-status later will not change
            // this partial.
            update_managed.bindRoot((object)((IFn)RT.var("clojure.core", "partial").getRawRoot()).invoke(RT.var("nornerio.card-game.core", "update-status").getRawRoot(), Keyword.intern(null, "managed")));
            // The metadata holds only a source span and position; there are no arglists, so tools
            // cannot show the two-argument call shape.
            update_managed.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "source-span"), (APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "start-line"), 67, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 67, Keyword.intern(null, "end-column"), 54}), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 67, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/card-game-master/src/nornerio/card_game/core.clj"}));

        }
    }
}
