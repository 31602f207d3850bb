/*
 * Switches into nornerio.data-sync, loads its namespace dependencies, and records it in
 * *loaded-libs*.
 */
using System;
using clojure.lang;

namespace nornerio
{
    public static class integrated_client_expr_4
    {
        public static void Evaluate()
        {
            ((IFn)RT.var("clojure.core", "in-ns").getRawRoot()).invoke(Symbol.intern(null, "nornerio.data-sync"));
            // This has to follow in-ns, so that refer and require act on nornerio.data-sync.
            new LoadNamespaces().invoke();
            if (!Symbol.intern(null, "nornerio.data-sync").Equals(Symbol.intern(null, "clojure.core")))
            {
                // The transaction is required by the commute inside RegisterDataSyncLib.
                LockingTransaction.runInTransaction(new RegisterDataSyncLib());
            }

        }
    }
}
