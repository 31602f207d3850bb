/*
 * Binds the pre-out-miss? var to a new PreOutMissFn and sets metadata with the three-argument
 * arglist [pre-out event cards] and line, column and file keys. The bound function reads valid-sn
 * through its var on each call, so valid-sn must already be bound when it is invoked. Running this
 * again simply rebinds the root to a fresh instance.
 */
using clojure.lang;

namespace nornerio.integrated_client.design.game.card {
    public static class pre_out_expr_13 {
        public static void eval() {
            Var var = RT.var("nornerio.integrated-client.design.game.card.pre-out", "pre-out-miss?");
            var.bindRoot((object)new PreOutMissFn());
            var.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern((string)null, "arglists"), PersistentList.create((System.Collections.IList)new object[]{(APersistentVector)RT.vector(new object[]{Symbol.intern((string)null, "pre-out"), Symbol.intern((string)null, "event"), Symbol.intern((string)null, "cards")})}), Keyword.intern((string)null, "source-span"), (APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern((string)null, "start-line"), (object)181, Keyword.intern((string)null, "start-column"), (object)2, Keyword.intern((string)null, "end-line"), (object)186, Keyword.intern((string)null, "end-column"), (object)53}), Keyword.intern((string)null, "column"), (object)2, Keyword.intern((string)null, "line"), (object)181, Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/pre_out.clj"}));
        }
    }
}
