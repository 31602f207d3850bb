/// <summary>
/// Zero-argument setup function; only looks up clojure.core refer and require, so it accepts arity
/// 0 alone.
/// </summary>
public class ReferRequireFunction: clojure.lang.AFunction {
  internal static clojure.lang.Var ReferVar;
  internal static clojure.lang.Var RequireVar;
  
  static ReferRequireFunction() {
    ReferVar = clojure.lang.RT.var("clojure.core", "refer");
    RequireVar = clojure.lang.RT.var("clojure.core", "require");
  }
  
  public override bool HasArity(int arity)
  {
    if ((arity != 0)) return false;
    return true;
  }
}
