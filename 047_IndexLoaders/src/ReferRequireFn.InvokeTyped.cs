public partial class ReferRequireFn {

	/// <summary>
	/// (refer 'clojure.core) inside a fresh binding frame; no class is imported, so no type comes
	/// back.
	/// </summary>
	public global::System.Type invokeTyped() {
		global::clojure.lang.Var.pushThreadBindings(global::clojure.lang.PersistentArrayMap.EMPTY);
		try {
			((global::clojure.lang.IFn)ReferVar.getRawRoot()).invoke(global::clojure.lang.Symbol.intern((string)null, "clojure.core"));
			return null;
		}
		finally {
			global::clojure.lang.Var.popThreadBindings();
		}
	}

}
