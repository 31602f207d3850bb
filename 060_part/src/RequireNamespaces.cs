/*
 * Refers clojure.core and then loads the two game namespaces under the aliases bt and state, all
 * inside a fresh thread-binding frame.
 */
using Magic;
using clojure.lang;

public class RequireNamespaces: AFunction {
internal static Var ReferVar = RT.var("clojure.core", "refer");
internal static Var RequireVar = RT.var("clojure.core", "require");

public override object invoke() {
// The empty frame is pushed here and popped in finally, so it is removed even when refer or
// require throws.
Var.pushThreadBindings(PersistentArrayMap.EMPTY);
try {
((IFn)ReferVar.getRawRoot()).invoke(Symbol.intern(null, "clojure.core"));
return ((IFn)RequireVar.getRawRoot()).invoke(RT.vector(Symbol.intern(null, "norsavel.big-two"), Keyword.intern(null, "as"), Symbol.intern(null, "bt")), RT.vector(Symbol.intern(null, "norsavel.big-two.state"), Keyword.intern(null, "as"), Symbol.intern(null, "state")));
} finally {
Var.popThreadBindings();
}
}
public override bool HasArity(int arity) {
return arity == 0;
}
}
