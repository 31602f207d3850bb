/*
 * Defines update-status when the namespace loads. RT.var interns the var if it is absent, the root
 * is set to a new UpdateStatusFn, and the metadata records arglists [type game delta], a doc
 * string and the source position.
 */
using clojure.lang;

namespace nornerio.card_game {
    public static class core_expr_10 {
        public static void eval() {
            Var update_status = RT.var("nornerio.card-game.core", "update-status");
            // core_expr_11 to core_expr_14 read this root as they run to build their partials, so
            // this has to run before them.
            update_status.bindRoot((object)new UpdateStatusFn());
            // The doc says the status type is offline, managed or timeout.
            update_status.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[]{RT.vector(new object[]{Symbol.intern(null, "type"), Symbol.intern(null, "game"), Symbol.intern(null, "delta")})}), Keyword.intern(null, "doc"), "更新状态。\n  状态类型为 offline、managed 或 timeout。", Keyword.intern(null, "source-span"), (APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "start-line"), 59, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 64, Keyword.intern(null, "end-column"), 59}), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 59, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/card-game-master/src/nornerio/card_game/core.clj"}));

        }
    }
}
