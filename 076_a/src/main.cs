/// <summary>
/// Loads a Clojure namespace on the CLR and registers a handler on the hyperlink opener. Initialize
/// first switches into the namespace, refers clojure.core, requires nornerio.hyperlink aliased as
/// h, and adds the namespace to *loaded-libs* inside a transaction. It then adds a method to the
/// open-hyperlink multimethod for the :hyperlink.type/data-sync dispatch value. Register casts that
/// var's root to MultiFn, so it depends on the require in Evaluate having run first.
/// </summary>
public static class SyncBootstrap {
    public static void Initialize() {
        nornerio.integrated_client_expr_16.Evaluate();
        nornerio.data_sync.hyperlink_opener.data_sync_expr_0.Register();
    }
}
public class RequireLibsFn : clojure.lang.AFunction {
    internal static clojure.lang.Var ReferVar;
    internal static clojure.lang.Var RequireVar;
    static RequireLibsFn() {
        ReferVar = clojure.lang.RT.var("clojure.core", "refer");
        RequireVar = clojure.lang.RT.var("clojure.core", "require");
    }
    public RequireLibsFn() {
    }
    public override object invoke() {
        // The empty binding frame is popped in finally, so the thread's bindings stay balanced
        // even if refer or require throws.
        clojure.lang.Var.pushThreadBindings(clojure.lang.PersistentArrayMap.EMPTY);
        try {
            ((clojure.lang.IFn)ReferVar.getRawRoot()).invoke(clojure.lang.Symbol.intern(null, "clojure.core"));
            // This is the equivalent of (require '[nornerio.hyperlink :as h]), and require's
            // result is returned to the caller.
            return ((clojure.lang.IFn)RequireVar.getRawRoot()).invoke(clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "nornerio.hyperlink"), clojure.lang.Keyword.intern(null, "as"), clojure.lang.Symbol.intern(null, "h")));
        } finally {
            clojure.lang.Var.popThreadBindings();
        }
    }
    public override bool HasArity(int arity) {
        if (arity != 0) {
            return false;
        }
        return true;
    }
}
public class RegisterLibFn : clojure.lang.AFunction {
    internal static clojure.lang.Var DerefVar;
    internal static clojure.lang.Var CommuteVar;
    internal static clojure.lang.Var ConjVar;
    static RegisterLibFn() {
        DerefVar = clojure.lang.RT.var("clojure.core", "deref");
        CommuteVar = clojure.lang.RT.var("clojure.core", "commute");
        ConjVar = clojure.lang.RT.var("clojure.core", "conj");
    }
    public RegisterLibFn() {
    }
    public override object invoke() {
        return ((clojure.lang.IFn)CommuteVar.getRawRoot()).invoke(((clojure.lang.IFn)DerefVar.getRawRoot()).invoke(clojure.lang.RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), clojure.lang.Symbol.intern(null, "nornerio.data-sync.hyperlink-opener.data-sync"));
    }
    public override bool HasArity(int arity) {
        if (arity != 0) {
            return false;
        }
        return true;
    }
}
namespace nornerio {
    public static class integrated_client_expr_16 {
        public static void Evaluate() {
            ((clojure.lang.IFn)clojure.lang.RT.var("clojure.core", "in-ns").getRawRoot()).invoke(clojure.lang.Symbol.intern(null, "nornerio.data-sync.hyperlink-opener.data-sync"));
            ((clojure.lang.IFn)new RequireLibsFn()).invoke();
            // Registration is skipped only when the namespace is clojure.core. These two literal
            // symbols differ, so registration always runs.
            if (!clojure.lang.Symbol.intern(null, "nornerio.data-sync.hyperlink-opener.data-sync").Equals(clojure.lang.Symbol.intern(null, "clojure.core"))) {
                clojure.lang.LockingTransaction.runInTransaction(new RegisterLibFn());
            }
        }
    }
}
public class HyperlinkTypeDispatch : clojure.lang.AFunction {
    /// <summary>
    /// The keywords are interned once, in the static constructor, and shared by every call.
    /// </summary>
    internal static clojure.lang.Keyword DataSyncKeyword;
    internal static clojure.lang.Keyword HyperlinkKeyword;
    static HyperlinkTypeDispatch() {
        DataSyncKeyword = clojure.lang.Keyword.intern(null, "data-sync");
        HyperlinkKeyword = clojure.lang.Keyword.intern(null, "hyperlink");
    }
    public HyperlinkTypeDispatch() {
    }
    public override clojure.lang.APersistentMap invokeTyped(object context, object @event) {
        // Builds {:data-sync v} with v = (:data-sync (:hyperlink event)), and context is ignored.
        // For example, an event {:hyperlink {:data-sync 5}} yields {:data-sync 5}. If either key
        // is missing, the result is {:data-sync nil}.
        return (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[] {DataSyncKeyword, ((clojure.lang.IFn)DataSyncKeyword).invoke(((clojure.lang.IFn)HyperlinkKeyword).invoke(@event))});
    }
    public override object invoke(object context, object @event) {
        return invokeTyped(context, @event);
    }
    /// <summary>
    /// Only two-argument calls (context, event) are accepted.
    /// </summary>
    public override bool HasArity(int arity) {
        if (arity != 2) {
            return false;
        }
        return true;
    }
}
namespace nornerio.data_sync.hyperlink_opener {
    public static class data_sync_expr_0 {
        public static void Register() {
            ((clojure.lang.MultiFn)clojure.lang.RT.var("nornerio.hyperlink", "open-hyperlink").getRawRoot()).addMethod(clojure.lang.Keyword.intern("hyperlink.type", "data-sync"), new HyperlinkTypeDispatch());
        }
    }
}
