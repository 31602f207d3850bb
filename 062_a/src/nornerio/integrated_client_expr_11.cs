/*
 * Makes game-sse the current namespace, loads the libraries it refers to and requires, then
 * records that namespace in *loaded-libs* inside a transaction.
 */
using System;
using clojure.lang;
namespace nornerio {
    [Serializable]
    public static class integrated_client_expr_11
        {
            
            public static void eval()
              {
                RT.var("clojure.core", "in-ns").invoke(Symbol.intern(null, "nornerio.data-sync.sync-source.game-sse"));
                new LibraryLoader().invoke();
                // The two symbols always differ, so the registration always runs.
                if (!(Symbol.intern(null, "nornerio.data-sync.sync-source.game-sse").Equals(Symbol.intern(null, "clojure.core"))))
                  LockingTransaction.runInTransaction(new RegisterLoadedLibs());
              }
        }
}
