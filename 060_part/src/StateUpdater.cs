/*
 * Adds the integration namespace symbol to the set held in the ref of *loaded-libs*, through
 * commute, so that the namespace is recorded as loaded.
 */
using Magic;
using clojure.lang;

public class StateUpdater: AFunction {
internal static Var DerefVar = RT.var("clojure.core", "deref");
internal static Var CommuteVar = RT.var("clojure.core", "commute");
internal static Var ConjVar = RT.var("clojure.core", "conj");

public override object invoke() {
return ((IFn)CommuteVar.getRawRoot()).invoke(((IFn)DerefVar.getRawRoot()).invoke(RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), Symbol.intern(null, "norsavel.big-two-integration"));
}
public override bool HasArity(int arity) {
return arity == 0;
}
}
