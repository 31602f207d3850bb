/*
 * Installs the hide-interact-ui? function in the pre-out namespace: eval finds or creates the var,
 * replaces its root with a new HideInteractUiFn, then attaches metadata giving its argument list
 * and source position.
 */
using clojure.lang;

namespace nornerio.integrated_client.design.game.card {
    public static class pre_out_expr_14 {
        /// <summary>
        /// Unlike valid-sn, the metadata set here carries no private flag, so this var stays
        /// public.
        /// </summary>
        public static void eval() {
            // Binds hide-interact-ui? to a new HideInteractUiFn, which depends on valid-pre-out?
            // being bound first.
            Var var = RT.var("nornerio.integrated-client.design.game.card.pre-out", "hide-interact-ui?");
            // bindRoot replaces the value seen by every thread that has no binding of its own, so
            // running eval again swaps in a fresh instance.
            var.bindRoot((object)new HideInteractUiFn());
            // The metadata records the two-argument form, pre-out then event, matching
            // HideInteractUiFn's arity of 2.
            var.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern((string)null, "arglists"), PersistentList.create((System.Collections.IList)new object[]{(APersistentVector)RT.vector(new object[]{Symbol.intern((string)null, "pre-out"), Symbol.intern((string)null, "event")})}), Keyword.intern((string)null, "source-span"), (APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern((string)null, "start-line"), (object)188, Keyword.intern((string)null, "start-column"), (object)2, Keyword.intern((string)null, "end-line"), (object)191, Keyword.intern((string)null, "end-column"), (object)33}), Keyword.intern((string)null, "column"), (object)2, Keyword.intern((string)null, "line"), (object)188, Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/pre_out.clj"}));
        }
    }
}
