/*
 * Brings the move-anim namespace into being at startup. Initialize first runs
 * card_area_expr_7.Evaluate, which makes move-anim the current namespace with in-ns. It then
 * invokes LibraryLoader to refer clojure.core and require the card-area utils namespace as u.
 * Last, it runs LoadedLibsRegistrar inside a transaction to add move-anim to *loaded-libs*.
 * Initialize then runs the move_anim_expr steps one after another. LibraryLoader and
 * LoadedLibsRegistrar resolve their clojure.core vars once in static constructors and read the
 * roots at call time.
 */
using System;
using System.Runtime.CompilerServices;
using clojure.lang;

public static class ClientBootstrap {
    
    /// <summary>
    /// Order matters: the namespace switch, the require of utils and the registration all happen
    /// before any move_anim_expr step runs.
    /// </summary>
    public static void Initialize() {
        nornerio.integrated_client.design.game.card.card_area_expr_7.Evaluate();
        nornerio.integrated_client.design.game.card.card_area.move_anim_expr_0.DefineMoveOutOther();
        nornerio.integrated_client.design.game.card.card_area.move_anim_expr_1.eval();
        nornerio.integrated_client.design.game.card.card_area.move_anim_expr_2.eval();
        nornerio.integrated_client.design.game.card.card_area.move_anim_expr_3.eval();
        nornerio.integrated_client.design.game.card.card_area.move_anim_expr_4.DefineSelectDuration();
        nornerio.integrated_client.design.game.card.card_area.move_anim_expr_5.eval();
    }
}

public class LibraryLoader : clojure.lang.AFunction {
    
    /// <summary>
    /// Var: #&apos;clojure.core/refer
    /// </summary>
    internal static clojure.lang.Var ReferVar;
    
    /// <summary>
    /// Var: #&apos;clojure.core/require
    /// </summary>
    internal static clojure.lang.Var RequireVar;
    
    static LibraryLoader() {
        ReferVar = RT.var("clojure.core", "refer");
        RequireVar = RT.var("clojure.core", "require");
    }
    
    public LibraryLoader() {
    }
    /// <summary>
    /// Refers clojure.core and requires the card-area utils as u.
    /// </summary>
    public override object invoke() {
        // An empty binding frame is pushed so refer and require run inside their own frame; the
        // finally pops it even when either call throws, keeping the thread's binding stack
        // balanced.
        Var.pushThreadBindings(PersistentArrayMap.EMPTY);
        try {
            ((IFn)ReferVar.getRawRoot()).invoke(Symbol.intern(null, "clojure.core"));
            // The vector [utils :as u] loads the utils namespace and aliases it as u in the
            // current namespace; the result of require is what invoke returns.
            return ((IFn)RequireVar.getRawRoot()).invoke(RT.vector(Symbol.intern(null, "nornerio.integrated-client.design.game.card.card-area.utils"), Keyword.intern(null, "as"), Symbol.intern(null, "u")));
        } finally {
            Var.popThreadBindings();
        }
    }
    
    public override bool HasArity(int arity) {
        if ((arity == 0)) {
            return true;
        }
        return false;
    }
}

public class LoadedLibsRegistrar : clojure.lang.AFunction {
    
    /// <summary>
    /// Var: #&apos;clojure.core/deref
    /// </summary>
    internal static clojure.lang.Var DerefVar;
    
    /// <summary>
    /// Var: #&apos;clojure.core/commute
    /// </summary>
    internal static clojure.lang.Var CommuteVar;
    
    /// <summary>
    /// Var: #&apos;clojure.core/conj
    /// </summary>
    internal static clojure.lang.Var ConjVar;
    
    static LoadedLibsRegistrar() {
        DerefVar = RT.var("clojure.core", "deref");
        CommuteVar = RT.var("clojure.core", "commute");
        ConjVar = RT.var("clojure.core", "conj");
    }
    
    public LoadedLibsRegistrar() {
    }
    
    public override object invoke() {
        // commute on the *loaded-libs* ref conjoins the move-anim symbol into the set of loaded
        // libraries; commute only works inside a running transaction, which is why Evaluate calls
        // this through LockingTransaction.runInTransaction.
        return ((IFn)CommuteVar.getRawRoot()).invoke(((IFn)DerefVar.getRawRoot()).invoke(RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), Symbol.intern(null, "nornerio.integrated-client.design.game.card.card-area.move-anim"));
    }
    
    public override bool HasArity(int arity) {
        if ((arity == 0)) {
            return true;
        }
        return false;
    }
}

namespace nornerio.integrated_client.design.game.card {
    public static class card_area_expr_7 {
        
        public static void Evaluate() {
            ((IFn)RT.var("clojure.core", "in-ns").getRawRoot()).invoke(Symbol.intern(null, "nornerio.integrated-client.design.game.card.card-area.move-anim"));
            new LibraryLoader().invoke();
            // Both symbols are constants and differ, so this test is always true and the
            // registration always runs.
            if (!Symbol.intern(null, "nornerio.integrated-client.design.game.card.card-area.move-anim").Equals(Symbol.intern(null, "clojure.core"))) {
                LockingTransaction.runInTransaction(new LoadedLibsRegistrar());
            }
        }
    }
}
