/*
 * Switches the current namespace to the game-context namespace, loads its dependencies, then
 * records it in *loaded-libs* inside a transaction.
 */
namespace nornerio.integrated_client {
    using System;
    using clojure.lang;
    
    
    public static class design_expr_0 {
        
        public static void Evaluate() {
            ((IFn)(RT.var("clojure.core", "in-ns").getRawRoot())).invoke(Symbol.intern(null, "nornerio.integrated-client.design.game-context"));
            ((IFn)(new NamespaceRequirer())).invoke();
            if (!(Symbol.intern(null, "nornerio.integrated-client.design.game-context").Equals(Symbol.intern(null, "clojure.core")))) {
                // commute needs a running transaction, so the registrar goes through
                // runInTransaction.
                LockingTransaction.runInTransaction(((IFn)(new LoadedLibRegistrar())));
            }
        }
    }
}
