/*
 * A zero-argument function that refers clojure.core into the current namespace and then requires
 * zalnotia.fun-map, referring only fnk. Both vars are resolved once in the static constructor and
 * read through getRawRoot at call time.
 */
using clojure.lang;

public class FunMapRequireFunction:AFunction{
internal static Var ReferVar;
internal static Var RequireVar;
static FunMapRequireFunction(){
ReferVar = RT.var("clojure.core", "refer");
RequireVar = RT.var("clojure.core", "require");
}
public FunMapRequireFunction(){
}
public override object invoke(){
// An empty frame is pushed so the pop in finally restores the caller's bindings, even if refer or
// require throws.
Var.pushThreadBindings((Associative) PersistentArrayMap.EMPTY);
try{
((IFn)ReferVar.getRawRoot()).invoke(Symbol.intern((string)null, "clojure.core"));
return ((IFn)RequireVar.getRawRoot()).invoke((APersistentVector)RT.vector(Symbol.intern((string)null, "zalnotia.fun-map"), Keyword.intern((string)null, "refer"), (APersistentVector)RT.vector(Symbol.intern((string)null, "fnk"))));
}
finally{
Var.popThreadBindings();
}
}
public override bool HasArity(int @as){
if (@as != 0)
{
return false;
}
return true;
}
}
