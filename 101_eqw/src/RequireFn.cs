using clojure.lang;
/// <summary>
/// Holds vars for clojure.core refer and require; only a zero-argument call is accepted.
/// </summary>
public class RequireFn : AFunction {
  public override bool HasArity(int n) {
    if (n != 0) {
      return false;
    }
    return true;
  }
	internal static Var ReferVar;
	internal static Var RequireVar;
	/// <summary>
	/// Resolves both vars once, when the class is first used.
	/// </summary>
	static RequireFn() {
		ReferVar = RT.var("clojure.core", "refer");
		RequireVar = RT.var("clojure.core", "require");
	}
  public RequireFn() {}
}
