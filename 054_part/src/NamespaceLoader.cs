/*
 * Refers clojure.core and then requires two poker-utils namespaces under the aliases p-rank and
 * om, returning whatever require returns.
 */
using clojure.lang;
public class NamespaceLoader : AFunction {
    internal static Var ReferVar;
    internal static Var RequireVar;
    static NamespaceLoader() {
        ReferVar = RT.var("clojure.core", "refer");
        RequireVar = RT.var("clojure.core", "require");
    }
    public NamespaceLoader() {
    }
    public override object invoke() {
        // An empty binding frame is pushed and then popped in finally. The frame is removed even
        // when refer or require throws, which keeps thread bindings balanced.
        Var.pushThreadBindings(PersistentArrayMap.EMPTY);
        try {
            ((IFn)ReferVar.getRawRoot()).invoke(Symbol.intern(null, "clojure.core"));
            return ((IFn)RequireVar.getRawRoot()).invoke(RT.vector(Symbol.intern(null, "norsavel.poker-utils.combination.rank"), Keyword.intern(null, "as"), Symbol.intern(null, "p-rank")), RT.vector(Symbol.intern(null, "norsavel.poker-utils.combination.onmap"), Keyword.intern(null, "as"), Symbol.intern(null, "om")));
        } finally {
            Var.popThreadBindings();
        }
    }
    public override bool HasArity(int arity) {
        switch (arity) {
        case 0:
            return true;
        default:
            return false;
        }
    }
}
