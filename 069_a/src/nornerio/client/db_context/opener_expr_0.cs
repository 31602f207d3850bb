/*
 * Makes nornerio.hyperlink the current namespace, creating it if needed, refers clojure.core into
 * it, and adds it to *loaded-libs*.
 */
using System;
using clojure.lang;

namespace nornerio.client.db_context
{
    public static class opener_expr_0
    {
        public static void eval()
        {
            ((IFn)RT.var("clojure.core", "in-ns").getRawRoot()).invoke(Symbol.intern((string)null, "nornerio.hyperlink"));
            new ReferCoreFunction().invoke();
            if (!Symbol.intern((string)null, "nornerio.hyperlink").Equals(Symbol.intern((string)null, "clojure.core")))
            {
                // commute works only inside a running transaction, so the conj runs through
                // runInTransaction.
                LockingTransaction.runInTransaction(new LoadedLibsCommute());
            }
        }
    }

}
