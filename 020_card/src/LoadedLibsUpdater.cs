/// <summary>
/// Adds the interact namespace symbol to clojure.core's *loaded-libs* set with commute, so later
/// require calls treat that namespace as loaded. commute works only inside a transaction, so it is
/// run through LockingTransaction.runInTransaction.
/// </summary>
public class LoadedLibsUpdater : global::clojure.lang.AFunction {
	internal static global::clojure.lang.Var DerefVar;
	internal static global::clojure.lang.Var CommuteVar;
	internal static global::clojure.lang.Var ConjVar;
	static LoadedLibsUpdater() {
		DerefVar = global::clojure.lang.RT.var("clojure.core", "deref");
		CommuteVar = global::clojure.lang.RT.var("clojure.core", "commute");
		ConjVar = global::clojure.lang.RT.var("clojure.core", "conj");
	}
	
	public LoadedLibsUpdater() {
	}
	
	public override object invoke() {
		// Dereferencing the var gives the ref that holds the set, and commute applies conj to it.
		return ((global::clojure.lang.IFn)CommuteVar.getRawRoot()).invoke(((global::clojure.lang.IFn)DerefVar.getRawRoot()).invoke(global::clojure.lang.RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), global::clojure.lang.Symbol.intern(null, "nornerio.integrated-client.design.game.card.card-area.interact"));
	}
	
	public override bool HasArity(int arity) {
		if (arity != 0) {
			return false;
		}
		
		return true;
	}
}
