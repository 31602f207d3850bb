/*
 * Makes nornerio.data-sync.sync-source.game the current namespace, loads its required libraries,
 * and then records the namespace in *loaded-libs* inside an STM transaction.
 */
using clojure.lang;

namespace nornerio
{
  public static class integrated_client_expr_13
  {
    public static void eval()
    {
      ((IFn)RT.var("clojure.core", "in-ns").getRawRoot()).invoke(Symbol.intern(null, "nornerio.data-sync.sync-source.game"));
      new EventNamespaceLoader().invoke();
      if (!Symbol.intern(null, "nornerio.data-sync.sync-source.game").Equals(Symbol.intern(null, "clojure.core")))
      {
        LockingTransaction.runInTransaction(new LoadedLibsRegistrar());
      }
    }
  }
}
