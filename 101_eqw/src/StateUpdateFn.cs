using clojure.lang;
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
  public override object invoke() {
    // commute needs a running transaction, so this must be called inside dosync; otherwise Clojure
    // throws.
    return ((IFn)CommuteVar.getRawRoot()).invoke(((IFn)DerefVar.getRawRoot()).invoke(RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), Symbol.intern(null, "nornerio.eqw.starting"));
  }
}
