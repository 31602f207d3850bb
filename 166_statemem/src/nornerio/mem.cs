/// <summary>
/// Runs the top-level forms of nornerio.event.state.mem in order: the ns form, then its defs.
/// </summary>
public static class MemBootstrap {
    /// <summary>
    /// Runs the four forms in source order. mem_expr_0 must come first, because it switches to the
    /// namespace, sets its doc and refers clojure.core before the defs bind mk-store, get-state and
    /// set-state. Calling Initialize again rebinds each var root to a fresh function object.
    /// </summary>
    public static void Initialize() {
        nornerio.mem_expr_0.eval();
        nornerio.mem_expr_1.eval();
        nornerio.mem_expr_2.eval();
        nornerio.mem_expr_3.eval();
    }
}
/// <summary>
/// The ns form's refer of clojure.core and its :require clause.
/// </summary>
public class MemRequirer : clojure.lang.AFunction {
    internal static clojure.lang.Var ReferVar;
    internal static clojure.lang.Var RequireVar;
    /// <summary>
    /// Resolves both vars once, when the class is first used. invoke reads the root at call time,
    /// so a later rebinding of refer is still seen.
    /// </summary>
    static MemRequirer() {
        ReferVar = clojure.lang.RT.var("clojure.core", "refer");
        RequireVar = clojure.lang.RT.var("clojure.core", "require");
    }
    public override object invoke() {
        // An empty frame is pushed here and always popped in the finally block, so the thread's
        // binding stack ends as it began even when refer throws.
        clojure.lang.Var.pushThreadBindings((clojure.lang.Associative)clojure.lang.PersistentArrayMap.EMPTY);
        try {
            ((clojure.lang.IFn)ReferVar.getRawRoot()).invoke(clojure.lang.Symbol.intern(null, "clojure.core"));
            // The ns form's value is nil.
            return null;
        } finally {
            clojure.lang.Var.popThreadBindings();
        }
    }
    public override bool HasArity(int arity) {
        return arity == 0;
    }
}
/// <summary>
/// Adds the namespace to *loaded-libs*; run through LockingTransaction.runInTransaction, as commute needs.
/// </summary>
public class MemLibRegistrar : clojure.lang.AFunction {
    internal static clojure.lang.Var CommuteVar;
    internal static clojure.lang.Var ConjVar;
    internal static clojure.lang.Var DerefVar;
    static MemLibRegistrar() {
        CommuteVar = clojure.lang.RT.var("clojure.core", "commute");
        ConjVar = clojure.lang.RT.var("clojure.core", "conj");
        DerefVar = clojure.lang.RT.var("clojure.core", "deref");
    }
    public override object invoke() {
        // Derefs the *loaded-libs* var to reach the ref it holds, then commutes conj onto that
        // ref. Because the ref holds a set, a namespace already listed is listed only once. For
        // example, #{a} plus this symbol becomes #{a nornerio.event.state.mem}, and a second load
        // leaves the set the same.
        return ((clojure.lang.IFn)CommuteVar.getRawRoot()).invoke(((clojure.lang.IFn)DerefVar.getRawRoot()).invoke(clojure.lang.RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), clojure.lang.Symbol.intern(null, "nornerio.event.state.mem"));
    }
    public override bool HasArity(int arity) {
        return arity == 0;
    }
}
namespace nornerio {
    public static class mem_expr_0 {
        public static void eval() {
            ((clojure.lang.IFn)clojure.lang.RT.var("clojure.core", "in-ns").getRawRoot()).invoke(clojure.lang.Symbol.intern(null, "nornerio.event.state.mem"));
            ((clojure.lang.AReference)clojure.lang.Namespace.find(clojure.lang.Symbol.intern(null, "nornerio.event.state.mem"))).resetMeta(clojure.lang.RT.map(clojure.lang.Keyword.intern(null, "doc"), "App state kept in memory"));
            ((clojure.lang.IFn)new MemRequirer()).invoke();
            // commute throws when no transaction is running, so the registrar is passed to
            // runInTransaction rather than invoked directly.
            clojure.lang.LockingTransaction.runInTransaction((clojure.lang.IFn)new MemLibRegistrar());
        }
    }

public static class mem_expr_1 {
    public static void eval() {
        clojure.lang.Var v = clojure.lang.RT.var("nornerio.event.state.mem", "mk-store");
        // The root holds one shared MemStoreMaker instance, so every caller of mk-store gets that
        // same function object.
        v.bindRoot(new MemStoreMaker());
        // The :arglists list holds one vector, so tools show a single one-argument arity,
        // [config].
        v.setMeta((clojure.lang.IPersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)new object[] {clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "config"))}), clojure.lang.Keyword.intern(null, "doc"), "A store of an atom of {}"));
    }
}
public static class mem_expr_2 {
    public static void eval() {
        clojure.lang.Var v = clojure.lang.RT.var("nornerio.event.state.mem", "get-state");
        v.bindRoot(new MemGetState());
        // The metadata records the two-argument arity [store k] and the doc string.
        v.setMeta((clojure.lang.IPersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)new object[] {clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "store"), clojure.lang.Symbol.intern(null, "k"))}), clojure.lang.Keyword.intern(null, "doc"), "The value the store holds under k"));
    }
}
public static class mem_expr_3 {
    public static void eval() {
        clojure.lang.Var v = clojure.lang.RT.var("nornerio.event.state.mem", "set-state");
        v.bindRoot(new MemSetState());
        // Three arguments, [store k v]; the doc says the call gives back v.
        v.setMeta((clojure.lang.IPersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)new object[] {clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "store"), clojure.lang.Symbol.intern(null, "k"), clojure.lang.Symbol.intern(null, "v"))}), clojure.lang.Keyword.intern(null, "doc"), "Sets k to v; gives v"));
    }
}
}
