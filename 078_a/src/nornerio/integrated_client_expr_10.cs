/*
 * Makes nornerio.data-sync.sync-source.game-server the current namespace, refers every public
 * clojure.core var into it, and then records that namespace symbol in clojure.core's *loaded-libs*
 * set. Evaluate runs these steps in that order, and the refer and the set update are each wrapped
 * in their own function object.
 */
using System;
using clojure.lang;


public class ClojureReferFunction : AFunction {
    
    internal static Var ReferVar = RT.var("clojure.core", "refer");
    
    public ClojureReferFunction(){}
    
    public override bool HasArity(int m) {
        if ((m == 0)) {
            return true;
        }
        return false;
    }
    
    public override object invoke() {
        // An empty binding frame is pushed so that the popThreadBindings in finally stays balanced
        // even when refer throws.
        Var.pushThreadBindings(PersistentArrayMap.EMPTY);
        try {
            ((IFn)(ReferVar.getRawRoot())).invoke(((Symbol)(Symbol.intern(null, "clojure.core"))));
            return null;
        }
        finally {
            Var.popThreadBindings();
        }
    }
}

public class LoadedLibsUpdater : AFunction {
    
    internal static Var CommuteVar = RT.var("clojure.core", "commute");
    
    internal static Var ConjVar = RT.var("clojure.core", "conj");
    
    internal static Var DerefVar = RT.var("clojure.core", "deref");
    
    public LoadedLibsUpdater(){}
    
    public override bool HasArity(int m) {
        if ((m == 0)) {
            return true;
        }
        return false;
    }
    
    public override object invoke() {
        // Dereferencing the *loaded-libs* Var yields its ref, and commute with conj adds the
        // namespace symbol to the set held there.
        return ((IFn)(CommuteVar.getRawRoot())).invoke(((IFn)(DerefVar.getRawRoot())).invoke(RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), ((Symbol)(Symbol.intern(null, "nornerio.data-sync.sync-source.game-server"))));
    }
}

namespace nornerio {
    public static class integrated_client_expr_10 {
        
        public static void Evaluate() {
            ((IFn)(RT.var("clojure.core", "in-ns").getRawRoot())).invoke(Symbol.intern(null, "nornerio.data-sync.sync-source.game-server"));
            ((IFn)(new ClojureReferFunction())).invoke();
            if (!Symbol.intern(null, "nornerio.data-sync.sync-source.game-server").Equals(Symbol.intern(null, "clojure.core"))) {
                // commute only works inside a transaction, so the update runs through
                // runInTransaction.
                LockingTransaction.runInTransaction(new LoadedLibsUpdater());
            }
        }
    }
}
