/*
 * Switches the current Clojure namespace to nornerio.integrated-client.design.sync-context,
 * invokes a FunMapLoader, then runs a SyncContextRegistrar inside an STM transaction.
 */
using System;
using clojure.lang;

namespace nornerio.integrated_client {
    public static class design_expr_16
    {
        public static void eval() {
            ((IFn)(Object)RT.var("clojure.core", "in-ns").getRawRoot()).invoke((Object)Symbol.intern((String)null, "nornerio.integrated-client.design.sync-context"));
            ((IFn)(Object)new FunMapLoader()).invoke();
            Object @as;
            // Both symbols are constants with different names, so the transaction branch is the
            // one taken.
            if (!Symbol.intern((String)null, "nornerio.integrated-client.design.sync-context").Equals((Object)Symbol.intern((String)null, "clojure.core"))) {
                // runInTransaction applies any ref changes the registrar makes all at once or not
                // at all.
                LockingTransaction.runInTransaction((IFn)new SyncContextRegistrar());
                @as = null;
            }
            else
            {
                @as = null;
            }
        }
    }
}
