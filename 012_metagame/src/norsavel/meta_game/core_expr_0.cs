/*
 * Switches the current namespace to norsavel.meta-game.utils, loads its dependencies through
 * NamespaceLoader, then records it in *loaded-libs* inside a transaction, because commute needs
 * one.
 */
using System;


namespace norsavel.meta_game
{
	public static class core_expr_0
	{
		public static void eval()
		{
			((clojure.lang.IFn)clojure.lang.RT.var("clojure.core", "in-ns").getRawRoot()).invoke(clojure.lang.Symbol.intern(null, "norsavel.meta-game.utils"));
			((clojure.lang.IFn)new NamespaceLoader()).invoke();
			if (!clojure.lang.Symbol.intern(null, "norsavel.meta-game.utils").Equals(clojure.lang.Symbol.intern(null, "clojure.core")))
			{
				clojure.lang.LockingTransaction.runInTransaction((clojure.lang.IFn)new LoadedLibRegistrar());
			}
		}
	}
}
