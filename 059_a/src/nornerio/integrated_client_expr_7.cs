/*
 * Switches into the ws namespace, loads its dependencies, then records the namespace as loaded.
 */
using System;
using clojure.lang;

namespace nornerio {
    public static class integrated_client_expr_7 {
        public static void Evaluate() {
            ((IFn)RT.var("clojure.core", "in-ns").getRawRoot()).invoke(Symbol.intern(null, "nornerio.data-sync.effect.protocol.ws"));
            new RequireLibs().invoke();
            if (!Symbol.intern(null, "nornerio.data-sync.effect.protocol.ws").Equals(Symbol.intern(null, "clojure.core"))) {
                // A transaction is needed because commute throws outside one.
                LockingTransaction.runInTransaction(new MarkLibLoaded());
            }
        }
    }
}
