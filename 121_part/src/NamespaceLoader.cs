using clojure.lang;
//design/game/card/card_logic.clj
public class NamespaceLoader : clojure.lang.AFunction{


/// <summary>
/// Reports only arity zero as supported; any other argument count is rejected here.
/// </summary>
public override bool HasArity(int __arity){
switch(__arity){
case 0:
return true;
default:
return false;
}
}
/// <summary>
/// Resolves the refer and require vars once, at class load, for use when the namespace is set up.
/// </summary>
internal static clojure.lang.Var ReferVar = ((Var)(RT.var("clojure.core", "refer")));
internal static clojure.lang.Var RequireVar = ((Var)(RT.var("clojure.core", "require")));
static NamespaceLoader(){}

}
