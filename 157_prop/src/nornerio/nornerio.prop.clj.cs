/// <summary>
/// Runs every top-level form of the nornerio.prop namespace in order: the ns form first, then
/// system and request.
/// </summary>
public static class Bootstrap {
    /// <summary>
    /// Each form runs once, in this order, on the calling thread; expr_0 calls in-ns, which changes
    /// *ns* with set!, so Initialize needs a thread binding of *ns* in place, as a load provides,
    /// and later forms run with nornerio.prop current.
    /// </summary>
    public static void Initialize() {
        nornerio.prop_expr_0.eval();
        nornerio.prop_expr_1.eval();
        nornerio.prop_expr_2.eval();
    }
}
/// <summary>
/// Equivalent of the namespace's :require clause: refers clojure.core and loads nornerio.prop.db as
/// db and nornerio.prop.operations as ops.
/// </summary>
public class RequirePropDependencies : clojure.lang.AFunction {
    /// <summary>
    /// Both vars are resolved once here; invoke reads their root values with getRawRoot, which
    /// ignores thread-local rebinding of refer or require.
    /// </summary>
    internal static clojure.lang.Var ReferVar;
    internal static clojure.lang.Var RequireVar;
    static RequirePropDependencies() {
        ReferVar = clojure.lang.RT.var("clojure.core", "refer");
        RequireVar = clojure.lang.RT.var("clojure.core", "require");
    }
    public RequirePropDependencies() {
    }
    public override object invoke() {
        // The empty frame is popped in finally, keeping pushes and pops paired even when loading a
        // dependency throws.
        clojure.lang.Var.pushThreadBindings((clojure.lang.Associative)(object)clojure.lang.PersistentArrayMap.EMPTY);
        try {
            ((clojure.lang.IFn)ReferVar.getRawRoot()).invoke(clojure.lang.Symbol.intern((string)null, "clojure.core"));
            // require aliases into the current namespace, so this must run after in-ns; a library
            // already loaded is not loaded again, and the call returns whatever require returns.
            return ((clojure.lang.IFn)RequireVar.getRawRoot()).invoke((clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern((string)null, "nornerio.prop.db"), clojure.lang.Keyword.intern((string)null, "as"), clojure.lang.Symbol.intern((string)null, "db")}), (clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern((string)null, "nornerio.prop.operations"), clojure.lang.Keyword.intern((string)null, "as"), clojure.lang.Symbol.intern((string)null, "ops")}));
        } finally {
            clojure.lang.Var.popThreadBindings();
        }
    }
    public override bool HasArity(int arity) {
        return arity == 0;
    }
}
/// <summary>
/// Adds the namespace symbol to *loaded-libs*; run through LockingTransaction.runInTransaction,
/// because commute is legal only inside a transaction.
/// </summary>
public class RegisterPropLibrary : clojure.lang.AFunction {
    /// <summary>
    /// Resolved once, like the vars of RequirePropDependencies.
    /// </summary>
    internal static clojure.lang.Var CommuteVar;
    internal static clojure.lang.Var ConjVar;
    internal static clojure.lang.Var DerefVar;
    static RegisterPropLibrary() {
        CommuteVar = clojure.lang.RT.var("clojure.core", "commute");
        ConjVar = clojure.lang.RT.var("clojure.core", "conj");
        DerefVar = clojure.lang.RT.var("clojure.core", "deref");
    }
    public RegisterPropLibrary() {
    }
    public override object invoke() {
        // Dereferencing *loaded-libs* yields the ref, and commute conjoins the symbol into its set
        // within the transaction; symbols compare without metadata, so registering again leaves
        // the set unchanged.
        return ((clojure.lang.IFn)CommuteVar.getRawRoot()).invoke(((clojure.lang.IFn)DerefVar.getRawRoot()).invoke(clojure.lang.RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), (clojure.lang.Symbol)(object)((clojure.lang.IObj)(object)clojure.lang.Symbol.intern((string)null, "nornerio.prop")).withMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "doc"), (object)"Prop system entry: the system and its request handler"})));
    }
    public override bool HasArity(int arity) {
        return arity == 0;
    }
}
namespace nornerio {
    public static class prop_expr_0 {
        /// <summary>
        /// in-ns creates the namespace if needed and makes it current; resetMeta then replaces its
        /// whole metadata with the doc map; dependencies are required next, and only after they
        /// load is the library marked loaded.
        /// </summary>
        public static void eval() {
            ((clojure.lang.IFn)(object)clojure.lang.RT.var("clojure.core", "in-ns").getRawRoot()).invoke((clojure.lang.Symbol)(object)((clojure.lang.IObj)(object)clojure.lang.Symbol.intern((string)null, "nornerio.prop")).withMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "doc"), (object)"Prop system entry: the system and its request handler"})));
            ((clojure.lang.AReference)clojure.lang.Namespace.find(clojure.lang.Symbol.intern((string)null, "nornerio.prop"))).resetMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "doc"), (object)"Prop system entry: the system and its request handler"}));
            ((clojure.lang.IFn)(object)new RequirePropDependencies()).invoke();
            // Marking nornerio.prop in *loaded-libs* is what lets a later require of it skip
            // reloading; the transaction's result is discarded.
            clojure.lang.LockingTransaction.runInTransaction((clojure.lang.IFn)new RegisterPropLibrary());
        }
    }
}
