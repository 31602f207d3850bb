/// <summary>
/// A zero-argument function that event_expr_2 runs after in-ns. It refers all public clojure.core
/// vars into the current namespace and requires clojure.spec.alpha under the alias s. Both calls
/// run inside an empty thread-binding frame. That frame is popped in finally even if refer or
/// require throws, and the function returns require's result.
/// </summary>
public class ReferRequireFunction: clojure.lang.AFunction {
  internal static clojure.lang.Var ReferVar;
  internal static clojure.lang.Var RequireVar;
  
  static ReferRequireFunction() {
    ReferVar = clojure.lang.RT.var("clojure.core", "refer");
    RequireVar = clojure.lang.RT.var("clojure.core", "require");
  }
  
  public override object invoke() {
    clojure.lang.Var.pushThreadBindings((clojure.lang.Associative)clojure.lang.PersistentArrayMap.EMPTY);
    try {
      ((clojure.lang.IFn)(ReferVar.getRawRoot())).invoke(clojure.lang.Symbol.intern(null, "clojure.core"));
      return ((clojure.lang.IFn)(RequireVar.getRawRoot())).invoke(clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "clojure.spec.alpha"), clojure.lang.Keyword.intern(null, "as"), clojure.lang.Symbol.intern(null, "s")));
    } finally {
      clojure.lang.Var.popThreadBindings();
    }
  }
  
  public override bool HasArity(int arity)
  {
    if ((arity != 0)) return false;
    return true;
  }
}
