using Magic;
using clojure.lang;

/// <summary>
/// Zero-argument function holding the refer and require vars used to load namespaces.
/// </summary>
public class RequireNamespaces: AFunction {
internal static Var ReferVar = RT.var("clojure.core", "refer");
internal static Var RequireVar = RT.var("clojure.core", "require");

public override bool HasArity(int arity) {
return arity == 0;
}
}
