/*
 * Binds op->game-operation in nornerio.card-game.core to an EventEnvelopeFn instance and attaches
 * metadata. The arglists show one map argument destructured as {:keys [timestamp] :as op}, so
 * callers pass an operation map whose :timestamp is read while the whole map stays available as
 * op. The doc text says it wraps an operation as game-operation event data, the same name
 * core_expr_17 registers as an update-game dispatch value.
 */
namespace nornerio.card_game {
    public static class core_expr_27 {
        public static void eval() {
            clojure.lang.Var fnVar = clojure.lang.RT.@var("nornerio.card-game.core", "op->game-operation");
            // Each evaluation binds a new instance, so callers that read the var afterward get the
            // replacement.
            fnVar.bindRoot((object)new EventEnvelopeFn());
            fnVar.setMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)(object)new object[]{(clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "keys"), (clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern((string)null, "timestamp")}), clojure.lang.Keyword.intern((string)null, "as"), clojure.lang.Symbol.intern((string)null, "op")})})}), clojure.lang.Keyword.intern((string)null, "doc"), "把 operation 封装成 game-operation 事件数据。", clojure.lang.Keyword.intern((string)null, "source-span"), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "start-line"), (object)155, clojure.lang.Keyword.intern((string)null, "start-column"), (object)2, clojure.lang.Keyword.intern((string)null, "end-line"), (object)158, clojure.lang.Keyword.intern((string)null, "end-column"), (object)68}), clojure.lang.Keyword.intern((string)null, "column"), (object)2, clojure.lang.Keyword.intern((string)null, "line"), (object)155, clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/card-game-master/src/nornerio/card_game/core.clj"}));
        }
    }
}
