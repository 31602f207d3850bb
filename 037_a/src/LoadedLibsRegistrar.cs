using clojure.lang;
public class LoadedLibsRegistrar:AFunction{
internal static global::clojure.lang.Var CommuteVar;
internal static global::clojure.lang.Var ConjVar;
internal static global::clojure.lang.Var DerefVar;
static LoadedLibsRegistrar(){
CommuteVar = global::clojure.lang.RT.var("clojure.core", "commute");
ConjVar = global::clojure.lang.RT.var("clojure.core", "conj");
DerefVar = global::clojure.lang.RT.var("clojure.core", "deref");
}
public LoadedLibsRegistrar(){
}
public override object invoke(){
object loadedLibs = ((IFn)DerefVar.getRawRoot()).invoke(global::clojure.lang.RT.var("clojure.core", "*loaded-libs*"));
global::clojure.lang.Symbol namespaceName = (global::clojure.lang.Symbol)((IObj)global::clojure.lang.Symbol.intern((string)null, "nornerio.card-game")).withMeta((IPersistentMap)RT.mapUniqueKeys(global::clojure.lang.Keyword.intern((string)null, "doc"), global::nornerio.integrated_client_expr_3.NamespaceDoc));
// conj on the loaded-libs set leaves it unchanged when the symbol is already present.
return ((IFn)CommuteVar.getRawRoot()).invoke(loadedLibs, ConjVar.getRawRoot(), namespaceName);
}
public override bool HasArity(int f){
if (f != 0) { return false; } return true;
}
}
