/*
 * A zero-argument function that refers clojure.core into the current namespace and then requires
 * the namespaces it depends on. HasArity rejects any call with arguments.
 */
using clojure.lang;
public class RequireFn : AFunction {
  public override bool HasArity(int n) {
    if (n != 0) {
      return false;
    }
    return true;
  }
	internal static Var ReferVar;
	internal static Var RequireVar;
	static RequireFn() {
		ReferVar = RT.var("clojure.core", "refer");
		RequireVar = RT.var("clojure.core", "require");
	}
  public RequireFn() {}
  /// <summary>
  /// Refers clojure.core and loads the poker-utils generator and the eqw core.
  /// </summary>
  public override object invoke() {
    ((IFn)ReferVar.getRawRoot()).invoke(Symbol.intern(null, "clojure.core"));
    // One require call loads both libspecs in the listed order, so gen before core, and registers
    // the aliases gen and core; its result is returned.
    return ((IFn)RequireVar.getRawRoot()).invoke(RT.vector(Symbol.intern(null, "norsavel.poker-utils.gen"), Keyword.intern(null, "as"), Symbol.intern(null, "gen")), RT.vector(Symbol.intern(null, "nornerio.eqw.core"), Keyword.intern(null, "as"), Symbol.intern(null, "core")));
  }
}
