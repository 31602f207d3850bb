/// <summary>
/// Runs the namespace's ns setup as a zero-argument function and returns whatever require returns.
/// </summary>
public class NamespaceRequireFunction : clojure.lang.AFunction {
    internal static clojure.lang.Var ReferVar;
    internal static clojure.lang.Var RequireVar;
    static NamespaceRequireFunction() {
        ReferVar = clojure.lang.RT.@var("clojure.core", "refer");
        RequireVar = clojure.lang.RT.@var("clojure.core", "require");
    }
    public NamespaceRequireFunction() {
    }
    public override object invoke() {
        // The ns form refers clojure.core and requires the game protocols, whose setup-game the
        // namespace adds methods to.
        clojure.lang.Var.pushThreadBindings(clojure.lang.PersistentArrayMap.EMPTY);
        // The refer and require run inside the empty thread-binding frame pushed just above. The
        // finally pops that frame whether or not loading throws, so bindings made while loading
        // never outlive this call.
        try {
            ((clojure.lang.IFn)ReferVar.getRawRoot()).invoke(clojure.lang.Symbol.intern((string)null, "clojure.core"));
            // require loads the protocols namespace only if it is not loaded yet, and it adds the
            // alias g to the current namespace.
            return ((clojure.lang.IFn)RequireVar.getRawRoot()).invoke(clojure.lang.RT.vector(clojure.lang.Symbol.intern((string)null, "norsavel.game-protocols.game"), clojure.lang.Keyword.intern((string)null, "as"), clojure.lang.Symbol.intern((string)null, "g")));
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
