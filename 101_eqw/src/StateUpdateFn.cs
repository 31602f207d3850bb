using clojure.lang;
/// <summary>
/// Holds deref, commute and conj vars for a zero-argument state update; commute needs a running
/// transaction.
/// </summary>
public class StateUpdateFn : AFunction {
  public override bool HasArity(int n) {
    if (n != 0) {
      return false;
    }
    return true;
  }
	internal static Var DerefVar;
	internal static Var CommuteVar;
	internal static Var ConjVar;
	static StateUpdateFn() {
		DerefVar = RT.var("clojure.core", "deref");
		CommuteVar = RT.var("clojure.core", "commute");
		ConjVar = RT.var("clojure.core", "conj");
	}
  public StateUpdateFn() {}
}
