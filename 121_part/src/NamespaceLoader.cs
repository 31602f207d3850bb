/*
 * When invoked with no arguments, refers clojure.core and requires clojure.set, returning
 * require's result.
 */
using clojure.lang;
//design/game/card/card_logic.clj
public class NamespaceLoader : clojure.lang.AFunction{


public override bool HasArity(int __arity){
switch(__arity){
case 0:
return true;
default:
return false;
}
}
/// <summary>
/// Refers clojure.core and requires clojure.set, under fresh thread bindings.
/// </summary>
public override object invoke() {
Var.pushThreadBindings(PersistentArrayMap.EMPTY);
try {
((IFn)ReferVar.getRawRoot()).invoke(Symbol.intern(null, "clojure.core"));
return ((IFn)RequireVar.getRawRoot()).invoke(RT.vector(Symbol.intern(null, "clojure.set")));
} finally {
// Popping in finally removes the empty binding frame pushed above, even when refer or require
// throws.
Var.popThreadBindings();
}
}
internal static clojure.lang.Var ReferVar = ((Var)(RT.var("clojure.core", "refer")));
internal static clojure.lang.Var RequireVar = ((Var)(RT.var("clojure.core", "require")));
static NamespaceLoader(){}

}
