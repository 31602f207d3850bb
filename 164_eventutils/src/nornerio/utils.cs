/// <summary>
/// Runs the top-level forms of nornerio.event.utils in order: the ns form, then its defs.
/// </summary>
public static class UtilsBootstrap {
    /// <summary>
    /// The ns step runs first, so the namespace exists, carries its doc and refers clojure.core
    /// before either def is bound. Each def interns its Var by full name, so running Initialize
    /// again only rebinds the same Vars.
    /// </summary>
    public static void Initialize() {
        nornerio.utils_expr_0.eval();
        nornerio.utils_expr_1.eval();
        nornerio.utils_expr_2.eval();
    }
}
/// <summary>
/// The ns form's refer of clojure.core and its :require clause.
/// </summary>
public class UtilsRequirer : clojure.lang.AFunction {
    internal static clojure.lang.Var ReferVar;
    internal static clojure.lang.Var RequireVar;
    static UtilsRequirer() {
        // The Var handles are looked up once, when the class is first used; invoke reads their
        // roots at call time.
        ReferVar = clojure.lang.RT.var("clojure.core", "refer");
        RequireVar = clojure.lang.RT.var("clojure.core", "require");
    }
    public override object invoke() {
        // An empty binding frame is pushed and always popped in finally, so the stack stays
        // balanced even if refer throws.
        clojure.lang.Var.pushThreadBindings((clojure.lang.Associative)clojure.lang.PersistentArrayMap.EMPTY);
        try {
            ((clojure.lang.IFn)ReferVar.getRawRoot()).invoke(clojure.lang.Symbol.intern(null, "clojure.core"));
            // The ns step ignores the result, so invoke gives null.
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
public class UtilsLibRegistrar : clojure.lang.AFunction {
    internal static clojure.lang.Var CommuteVar;
    internal static clojure.lang.Var ConjVar;
    internal static clojure.lang.Var DerefVar;
    static UtilsLibRegistrar() {
        CommuteVar = clojure.lang.RT.var("clojure.core", "commute");
        ConjVar = clojure.lang.RT.var("clojure.core", "conj");
        DerefVar = clojure.lang.RT.var("clojure.core", "deref");
    }
    public override object invoke() {
        // Deref of the *loaded-libs* Var yields its ref; commute conjes the namespace symbol into
        // that set, so registering twice leaves one entry.
        return ((clojure.lang.IFn)CommuteVar.getRawRoot()).invoke(((clojure.lang.IFn)DerefVar.getRawRoot()).invoke(clojure.lang.RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), clojure.lang.Symbol.intern(null, "nornerio.event.utils"));
    }
    public override bool HasArity(int arity) {
        return arity == 0;
    }
}
namespace nornerio {
    public static class utils_expr_0 {
        /// <summary>
        /// in-ns must come before Namespace.find. Before it, find gives null and the resetMeta call
        /// throws.
        /// </summary>
        public static void eval() {
            ((clojure.lang.IFn)clojure.lang.RT.var("clojure.core", "in-ns").getRawRoot()).invoke(clojure.lang.Symbol.intern(null, "nornerio.event.utils"));
            ((clojure.lang.AReference)clojure.lang.Namespace.find(clojure.lang.Symbol.intern(null, "nornerio.event.utils"))).resetMeta(clojure.lang.RT.map(clojure.lang.Keyword.intern(null, "doc"), "Conversions of the local event system's stored records for their C# readers"));
            ((clojure.lang.IFn)new UtilsRequirer()).invoke();
            // Runs last, so the lib is marked loaded only after its namespace has its doc and
            // refers clojure.core.
            clojure.lang.LockingTransaction.runInTransaction((clojure.lang.IFn)new UtilsLibRegistrar());
        }
    }

public static class utils_expr_1 {
    public static void eval() {
        // RT.var creates the Var if it is absent; bindRoot replaces any earlier root with a fresh
        // PreEdnData.
        clojure.lang.Var v = clojure.lang.RT.var("nornerio.event.utils", "pre-edn-data");
        v.bindRoot(new PreEdnData());
        // The arglists hold a single vector, so the Var advertises one arity taking record; the
        // metadata does not change how calls behave.
        v.setMeta((clojure.lang.IPersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)new object[] {clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "record"))}), clojure.lang.Keyword.intern(null, "doc"), "A stored task record as the legacy task progress event reads it: :event/type as :event/name"));
    }
}
public static class utils_expr_2 {
    public static void eval() {
        // Bound the same way as pre-edn-data, with its own PreSseData instance as the root.
        clojure.lang.Var v = clojure.lang.RT.var("nornerio.event.utils", "pre-sse-data");
        v.bindRoot(new PreSseData());
        v.setMeta((clojure.lang.IPersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)new object[] {clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "record"))}), clojure.lang.Keyword.intern(null, "doc"), "A stored task record as SSE sends it: the :task/* keys, :event/app-name as :task/app-name and the :addition/* keys of :task/addition as :task/*, under :event/task"));
    }
}
}
