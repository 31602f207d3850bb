/*
 * A zero-argument function that refers clojure.core into the current namespace and then requires
 * the subscription namespace under the alias sub.
 */
using Clojure = clojure.lang;

public class RequireFunction : Clojure.AFunction {
    internal static readonly Clojure.Var ReferVar = Clojure.RT.var("clojure.core", "refer");
    internal static readonly Clojure.Var RequireVar = Clojure.RT.var("clojure.core", "require");

    public RequireFunction(){
    }

    public override object invoke() {
        // An empty binding frame is pushed so any thread bindings set during refer or require are
        // scoped to this call.
        Clojure.Var.pushThreadBindings(Clojure.PersistentArrayMap.EMPTY);
        try {
            ((Clojure.IFn)ReferVar.getRawRoot()).invoke(Clojure.Symbol.intern((string)null, "clojure.core"));
            // require's return value becomes the function's result.
            return ((Clojure.IFn)RequireVar.getRawRoot()).invoke(Clojure.RT.vector(Clojure.Symbol.intern((string)null, "nornerio.data-sync.sync-source.basic-ws.subscription"), Clojure.Keyword.intern((string)null, "as"), Clojure.Symbol.intern((string)null, "sub")));
        } finally {
            Clojure.Var.popThreadBindings();
        }
    }
    public override bool HasArity(int n) {
        if (n == 0)
            return true;
        return false;
    }
}
