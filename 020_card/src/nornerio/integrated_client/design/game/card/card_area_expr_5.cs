/*
 * Loads the interact namespace. It switches to it with in-ns, loads its dependencies through
 * ClojureNamespaceLoader, then records it in *loaded-libs* inside a transaction.
 */
namespace nornerio.integrated_client.design.game.card {
	public static class card_area_expr_5 {
		public static void eval() {
			((global::clojure.lang.IFn)global::clojure.lang.RT.var("clojure.core", "in-ns").getRawRoot()).invoke(global::clojure.lang.Symbol.intern(null, "nornerio.integrated-client.design.game.card.card-area.interact"));
			((global::clojure.lang.IFn)new ClojureNamespaceLoader()).invoke();
			// Both symbols are fixed and differ, so the transaction always runs.
			if (!global::clojure.lang.Symbol.intern(null, "nornerio.integrated-client.design.game.card.card-area.interact").Equals(global::clojure.lang.Symbol.intern(null, "clojure.core"))) {
				global::clojure.lang.LockingTransaction.runInTransaction((global::clojure.lang.IFn)new LoadedLibsUpdater());
			}
		}
	}
}
