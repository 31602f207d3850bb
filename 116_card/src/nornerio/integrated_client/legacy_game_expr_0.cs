namespace nornerio.integrated_client
{
	/// <summary>
	/// (ns norsavel.poker-utils.card (:require [clojure.string :as str])): first required by
	/// nornerio.integrated-client.legacy-game, hence the class name.
	/// </summary>
	static public class legacy_game_expr_0
	{
		public static void eval()
		{
			((clojure.lang.IFn)clojure.lang.RT.var("clojure.core", "in-ns").getRawRoot()).invoke(clojure.lang.Symbol.intern(null, "norsavel.poker-utils.card"));
			((clojure.lang.IFn)new ReferAndRequireFunction()).invoke();
			clojure.lang.LockingTransaction.runInTransaction(new RefOperationsFunction());
		}
	}
}
