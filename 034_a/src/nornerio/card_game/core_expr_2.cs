/*
 * Defines update-vals-ex by binding its root to a new UpdateValsExFn, with arglists [m f & args],
 * a doc string about updating map values with extra arguments, and source metadata.
 */
using clojure.lang;

namespace nornerio.card_game {
    public static class core_expr_2 {
        public static void eval() {
            Var update_vals_ex = RT.var("nornerio.card-game.core", "update-vals-ex");
            // GameLatestMethod calls this function in two shapes. For ready and managed it calls
            // (update-vals-ex m f), and through update it calls (update-vals-ex m
            // merge-by-timestamp snapshot-map) for offline and timeout, so both the plain form and
            // the extra-argument form are in use.
            update_vals_ex.bindRoot((object)new UpdateValsExFn());
            update_vals_ex.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[]{RT.vector(new object[]{Symbol.intern(null, "m"), Symbol.intern(null, "f"), Symbol.intern(null, "&"), Symbol.intern(null, "args")})}), Keyword.intern(null, "doc"), "更新 map 的值，支持传入额外参数。", Keyword.intern(null, "source-span"), (APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "start-line"), 11, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 18, Keyword.intern(null, "end-column"), 19}), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 11, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/card-game-master/src/nornerio/card_game/core.clj"}));

        }
    }
}
