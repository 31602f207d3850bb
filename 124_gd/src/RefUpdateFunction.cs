/*
 * Marks nornerio.gd.score as loaded by commuting conj of its symbol onto the ref held in
 * clojure.core's *loaded-libs*. Because commute needs a running transaction, this must be called
 * inside dosync.
 */
using clojure.lang;

public class RefUpdateFunction : AFunction
{
	internal static Var CommuteVar;
	internal static Var ConjVar;
	internal static Var DerefVar;
		
	static RefUpdateFunction() {
		CommuteVar = RT.var("clojure.core", "commute");
		ConjVar = RT.var("clojure.core", "conj");
		DerefVar = RT.var("clojure.core", "deref");
	}
	
	public RefUpdateFunction() {
	}

	public override object invoke() {
		return ((IFn)CommuteVar.getRawRoot()).invoke(((IFn)DerefVar.getRawRoot()).invoke(RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), Symbol.intern(null, "nornerio.gd.score"));
	}
	
	public override bool HasArity(int arity) {
		if ((arity != 0)) {
			return false;
		}
		return true;
	}
}
