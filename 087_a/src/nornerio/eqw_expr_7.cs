/*
 * Sets up the nornerio.eqw.rules namespace: switches to it, refers clojure.core into it, then
 * records it in *loaded-libs* inside a transaction.
 */
namespace nornerio
{
    public static class eqw_expr_7
    {
        public static void eval()
        {
            ((global::clojure.lang.IFn)global::clojure.lang.RT.var("clojure.core", "in-ns").getRawRoot()).invoke(global::clojure.lang.Symbol.intern(null, "nornerio.eqw.rules"));
            new global::CoreReferInvoker().invoke();
            // Both symbols are fixed and differ, so the branch always runs; the transaction is
            // needed because LoadedLibsUpdater uses commute.
            if (!global::clojure.lang.Symbol.intern(null, "nornerio.eqw.rules").Equals(global::clojure.lang.Symbol.intern(null, "clojure.core")))
            {
                global::clojure.lang.LockingTransaction.runInTransaction(new global::LoadedLibsUpdater());
            }
        }
    }
}
