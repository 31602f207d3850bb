/*
 * Binds merge-by-timestamp in nornerio.card-game.core to a MergeByTimestampFn and gives the var an
 * arglist of old and new, a doc string and source-position metadata; the doc says the map with the
 * larger timestamp is kept, and the new one when the timestamps can't decide.
 */
using clojure.lang;

namespace nornerio.card_game {
    public static class core_expr_5 {
        public static void eval() {
            // Must be bound before UpdateStatusFn runs; it reads this var's root on every call.
            Var merge_by_timestamp = RT.var("nornerio.card-game.core", "merge-by-timestamp");
            merge_by_timestamp.bindRoot((object)new MergeByTimestampFn());
            // setMeta replaces the var's metadata with this map plus :name and :ns, so any
            // metadata set on the var earlier is lost.
            merge_by_timestamp.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[]{RT.vector(new object[]{Symbol.intern(null, "old"), Symbol.intern(null, "new")})}), Keyword.intern(null, "doc"), "根据 timestamp 合并两个 map：\n  - 保留时间戳更大的 map。\n  - 如果时间戳无法判断，则保留新的 map。", Keyword.intern(null, "source-span"), (APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "start-line"), 28, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 38, Keyword.intern(null, "end-column"), 29}), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 28, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/card-game-master/src/nornerio/card_game/core.clj"}));

        }
    }
}
