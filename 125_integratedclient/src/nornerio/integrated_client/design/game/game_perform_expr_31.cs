/*
 * Binds the game-perform var result-common-hyperlinks to a vector of result-time hyperlinks, then
 * attaches its source-span metadata. DesignLoader.Initialize calls Define once, right after
 * game_perform_expr_30.Define, which reads the same result-time clears.
 */
namespace nornerio.integrated_client.design.game
{
	
	
	
	/// <summary>
	/// Keeps no state of its own and is only one step of the namespace's load sequence.
	/// </summary>
	public static class game_perform_expr_31
	{
		
		
		
		/// <summary>
		/// Both source roots are read once, here, so the steps defining them must already have run,
		/// and rebinding them later leaves this vector unchanged. If the clears var is nil, into
		/// returns the one-element vector.
		/// </summary>
		public static void Define()
		{
			// into builds a vector that starts with balance-status-hyperlink, followed by the
			// result-time clears in order. Because it is a vector, gd-result-triggers can conj the
			// final score link onto its end.
			System.Object temp1 = clojure.lang.RT.var("nornerio.integrated-client.design.game.game-perform", "result-common-hyperlinks");
			((clojure.lang.Var)temp1).bindRoot(((clojure.lang.IFn)clojure.lang.RT.var("clojure.core", "into").getRawRoot()).invoke(((clojure.lang.APersistentVector)clojure.lang.RT.vector(clojure.lang.RT.var("nornerio.integrated-client.design.game.game-perform", "balance-status-hyperlink").getRawRoot())), clojure.lang.RT.var("nornerio.integrated-client.design.game.game-perform", "clear-status-view-on-sub-game-result").getRawRoot()));
			((clojure.lang.Var)temp1).setMeta((clojure.lang.IPersistentMap)((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null, "source-span"), ((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null, "start-line"), 397, clojure.lang.Keyword.intern(null, "start-column"), 2, clojure.lang.Keyword.intern(null, "end-line"), 399, clojure.lang.Keyword.intern(null, "end-column"), 47)), clojure.lang.Keyword.intern(null, "column"), 2, clojure.lang.Keyword.intern(null, "line"), 397, clojure.lang.Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_perform.clj")));
		}
	}
}
