namespace editscript {

	/// <summary>
	/// Loader for the editscript.util.index namespace. It must run before any index_expr step,
	/// because those steps define vars into whatever namespace is current.
	/// </summary>
	public static class core_expr_2 {

		/// <summary>
		/// The namespace is switched first, so that the refer and the loaded-libs registration both
		/// apply to editscript.util.index.
		/// </summary>
		public static void Load() {
			// (do (clojure.core/in-ns (quote editscript.util.index)) (clojure.core/refer (quote clojure.core)) (when (not= (quote editscript.util.index) (quote clojure.core)) (clojure.core/dosync (clojure.core/commute clojure.core/*loaded-libs* clojure.core/conj (quote editscript.util.index)))))
			// (clojure.core/in-ns (quote editscript.util.index))
			((global::clojure.lang.IFn)global::clojure.lang.RT.var("clojure.core", "in-ns").getRawRoot()).invoke(global::clojure.lang.Symbol.intern((string)null, "editscript.util.index"));
			// (clojure.core/refer (quote clojure.core))
			((global::clojure.lang.IFn)(new global::ReferRequireFn())).invoke();
			// (when (not= (quote editscript.util.index) (quote clojure.core)) (clojure.core/dosync (clojure.core/commute clojure.core/*loaded-libs* clojure.core/conj (quote editscript.util.index))))
			// (not= (quote editscript.util.index) (quote clojure.core))
			object sameNamespace = global::clojure.lang.Symbol.intern((string)null, "editscript.util.index").Equals((object)global::clojure.lang.Symbol.intern((string)null, "clojure.core"));
			// Symbol.Equals returns a boxed bool. The non-bool branch follows the Clojure
			// truthiness rule, where any non-null value counts as true.
			bool isSame = false;
			if (sameNamespace is bool) {
				isSame = (bool)sameNamespace;
			} else {
				isSame = !(sameNamespace is null);
			}
			// The namespace is added to *loaded-libs* only when it differs from clojure.core. The
			// commute must run inside a transaction, or it throws.
			if (!isSame) {
				// (clojure.core/dosync (clojure.core/commute clojure.core/*loaded-libs* clojure.core/conj (quote editscript.util.index)))
				global::clojure.lang.LockingTransaction.runInTransaction((global::clojure.lang.IFn)new global::RegisterLoadedLibFn());
			}
		}

	}
}
