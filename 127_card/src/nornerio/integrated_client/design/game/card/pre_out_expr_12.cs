/*
 * Binds the valid-pre-out? var in the pre-out namespace to a new ValidPreOutFn and sets its
 * metadata to an arglist of [pre-out event] plus line, column and file keys. HideInteractUiFn and
 * ShowPreOutCardFn look this var up on every call, so this must run before either is used. Unlike
 * valid-sn, this var gets no private flag.
 */
using clojure.lang;

namespace nornerio.integrated_client.design.game.card {
    public static class pre_out_expr_12 {
        public static void eval() {
            Var var = RT.var("nornerio.integrated-client.design.game.card.pre-out", "valid-pre-out?");
            var.bindRoot((object)new ValidPreOutFn());
            var.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern((string)null, "arglists"), PersistentList.create((System.Collections.IList)new object[]{(APersistentVector)RT.vector(new object[]{Symbol.intern((string)null, "pre-out"), Symbol.intern((string)null, "event")})}), Keyword.intern((string)null, "source-span"), (APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern((string)null, "start-line"), (object)175, Keyword.intern((string)null, "start-column"), (object)2, Keyword.intern((string)null, "end-line"), (object)179, Keyword.intern((string)null, "end-column"), (object)23}), Keyword.intern((string)null, "column"), (object)2, Keyword.intern((string)null, "line"), (object)175, Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/pre_out.clj"}));
        }
    }
}
