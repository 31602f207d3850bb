/*
 * Switches the current namespace to nornerio.integrated-client, runs its refers and requires, and
 * then registers it as loaded inside a transaction.
 */
using System;
using clojure.lang;

namespace nornerio
{
    public static class core_expr_27
    {
        public static void eval()
        {
            ((IFn)RT.var("clojure.core", "in-ns").getRawRoot()).invoke(Symbol.intern((string)null, "nornerio.integrated-client"));
            ((IFn)new ReferAndRequireFn()).invoke();
            // Registration is skipped only for clojure.core itself; for this namespace the two
            // symbols differ, so it always runs.
            if (!Symbol.intern((string)null, "nornerio.integrated-client").Equals(Symbol.intern((string)null, "clojure.core")))
            {
                LockingTransaction.runInTransaction(new RegisterLoadedLibFn());
            }
        }
    }
}
