/*
 * Binds clear-all-status-view to the sub-game-result clearing steps followed by the sub-game-end
 * clearing steps, in that order.
 */
namespace nornerio.integrated_client.design.game
{
	
	
	
	public static class game_perform_expr_30
	{
		
		
		
		public static void Define()
		{
			// concat returns a lazy sequence, not a vector, over the two roots read right now.
			// Both vars must already be bound, which for the sub-game-end list means
			// game_perform_expr_29.Define runs first, as DesignLoader.Initialize does. If the
			// sub-game-result list were empty, the result would be just the 25 sub-game-end maps.
			System.Object temp1 = clojure.lang.RT.var("nornerio.integrated-client.design.game.game-perform", "clear-all-status-view");
			((clojure.lang.Var)temp1).bindRoot(((clojure.lang.IFn)clojure.lang.RT.var("clojure.core", "concat").getRawRoot()).invoke(clojure.lang.RT.var("nornerio.integrated-client.design.game.game-perform", "clear-status-view-on-sub-game-result").getRawRoot(), clojure.lang.RT.var("nornerio.integrated-client.design.game.game-perform", "clear-status-view-on-sub-game-end").getRawRoot()));
			((clojure.lang.Var)temp1).setMeta((clojure.lang.IPersistentMap)((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null, "source-span"), ((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null, "start-line"), 393, clojure.lang.Keyword.intern(null, "start-column"), 2, clojure.lang.Keyword.intern(null, "end-line"), 395, clojure.lang.Keyword.intern(null, "end-column"), 46)), clojure.lang.Keyword.intern(null, "column"), 2, clojure.lang.Keyword.intern(null, "line"), 393, clojure.lang.Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_perform.clj")));
		}
	}
}
