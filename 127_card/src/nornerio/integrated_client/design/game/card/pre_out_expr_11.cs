/*
 * Binds the root of the valid-sn var in the pre-out namespace to a new ValidSnFn and sets the
 * var's metadata: :private true, an arglist of [pre-out event], and line, column and file keys.
 */
using clojure.lang;

namespace nornerio.integrated_client.design.game.card {
    public static class pre_out_expr_11 {
        public static void eval() {
            Var var = RT.var("nornerio.integrated-client.design.game.card.pre-out", "valid-sn");
            // ValidPreOutFn and PreOutMissFn read this root through getRawRoot on every call, so
            // this binding must be in place before either of them runs.
            var.bindRoot((object)new ValidSnFn());
            var.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern((string)null, "private"), Magic.Constants.True, Keyword.intern((string)null, "arglists"), PersistentList.create((System.Collections.IList)new object[]{(APersistentVector)RT.vector(new object[]{Symbol.intern((string)null, "pre-out"), Symbol.intern((string)null, "event")})}), Keyword.intern((string)null, "source-span"), (APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern((string)null, "start-line"), (object)170, Keyword.intern((string)null, "start-column"), (object)2, Keyword.intern((string)null, "end-line"), (object)173, Keyword.intern((string)null, "end-column"), (object)20}), Keyword.intern((string)null, "column"), (object)2, Keyword.intern((string)null, "line"), (object)170, Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/pre_out.clj"}));
        }
    }
}
