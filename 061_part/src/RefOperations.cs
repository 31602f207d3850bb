using Magic;

public class RefOperations : clojure.lang.AFunction {
	internal static clojure.lang.Var DerefVar;
	internal static clojure.lang.Var CommuteVar;
	internal static clojure.lang.Var ConjVar;

	static RefOperations() {
		DerefVar = clojure.lang.RT.var("clojure.core", "deref");
		CommuteVar = clojure.lang.RT.var("clojure.core", "commute");
		ConjVar = clojure.lang.RT.var("clojure.core", "conj");
	}

	public RefOperations() {
	}

	public override object invoke() {
		// *loaded-libs* holds a ref to a set. commute applies conj to it, so adding a symbol that
		// is already present leaves the set as it was. commute must run inside a transaction.
		return ((clojure.lang.IFn)CommuteVar.getRawRoot()).invoke(((clojure.lang.IFn)DerefVar.getRawRoot()).invoke((object)clojure.lang.RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), (object)clojure.lang.Symbol.intern((string)null, "nornerio.sync-game"));
	}

	public override bool HasArity(int x) {
		if (x != 0) {
			return false;
		}
		return true;
	}
}
