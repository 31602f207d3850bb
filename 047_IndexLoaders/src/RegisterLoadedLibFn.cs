public class RegisterLoadedLibFn : global::clojure.lang.AFunction {

	internal static global::clojure.lang.Var DerefVar = global::clojure.lang.RT.var("clojure.core", "deref");

	internal static global::clojure.lang.Var CommuteVar = global::clojure.lang.RT.var("clojure.core", "commute");

	internal static global::clojure.lang.Var ConjVar = global::clojure.lang.RT.var("clojure.core", "conj");

	public override object invoke() {
		// (clojure.core/commute clojure.core/*loaded-libs* clojure.core/conj (quote editscript.util.index))
		object loadedLibs = ((global::clojure.lang.IFn)DerefVar.getRawRoot()).invoke(global::clojure.lang.RT.var("clojure.core", "*loaded-libs*"));
		// loadedLibs is the ref held by the *loaded-libs* Var, obtained by dereferencing the Var
		// itself. commute then applies conj to that ref's value.
		return ((global::clojure.lang.IFn)CommuteVar.getRawRoot()).invoke(loadedLibs, ConjVar.getRawRoot(), global::clojure.lang.Symbol.intern((string)null, "editscript.util.index"));
	}

	public override bool HasArity(int arity) {
		return arity == 0;
	}

}
