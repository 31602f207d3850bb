/*
 * Zero-argument function that, inside a fresh thread-binding frame, refers clojure.core into the
 * current namespace and then requires zalnotia.fun-map, referring its fnk and fw.
 * integrated_client_expr_3 calls it right after in-ns, so these referrals land in
 * nornerio.card-game.
 */
using clojure.lang;
public class FunMapLoader:AFunction{
internal static global::clojure.lang.Var ReferVar;
internal static global::clojure.lang.Var RequireVar;
static FunMapLoader(){
ReferVar = global::clojure.lang.RT.var("clojure.core", "refer");
RequireVar = global::clojure.lang.RT.var("clojure.core", "require");
}
public FunMapLoader(){
}
public override object invoke(){
global::clojure.lang.Var.pushThreadBindings(global::clojure.lang.PersistentArrayMap.EMPTY);
try {
((IFn)ReferVar.getRawRoot()).invoke(global::clojure.lang.Symbol.intern((string)null, "clojure.core"));
return ((IFn)RequireVar.getRawRoot()).invoke((APersistentVector)RT.vector(new object[]{global::clojure.lang.Symbol.intern((string)null, "zalnotia.fun-map"), global::clojure.lang.Keyword.intern((string)null, "refer"), (APersistentVector)RT.vector(new object[]{global::clojure.lang.Symbol.intern((string)null, "fnk"), global::clojure.lang.Symbol.intern((string)null, "fw")})}));
} finally {
// Popping in finally keeps the thread-binding stack balanced even when refer or require throws.
global::clojure.lang.Var.popThreadBindings();
}
}
public override bool HasArity(int f){
if (f != 0) { return false; } return true;
}
}
