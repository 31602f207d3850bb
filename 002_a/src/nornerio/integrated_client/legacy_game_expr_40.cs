/*
 * Defines the private game-self-win? var, binding its root to a GameSelfWinPredicate and attaching
 * metadata, so eval must run before any caller reads it.
 */
namespace nornerio.integrated_client
{
	
	
	using RT = global::clojure.lang.RT;
	
	
	public static class legacy_game_expr_40
	{
		
		public static void eval()
		{
			// Defines the private game-self-win? predicate, taking a game map and the local seat
			// id.
			global::clojure.lang.Var definedVar = RT.var("nornerio.integrated-client.legacy-game", "game-self-win?");
			// The predicate is bound before the metadata is set, so the var holds its value even
			// while its arglists and flags are still being written.
			definedVar.bindRoot(new GameSelfWinPredicate());
			// :arglists here lists two parameters, a map destructured only for win-fan and then
			// the plain self-seat-id, and :private true limits referring to this namespace.
			definedVar.setMeta(RT.mapUniqueKeys(global::clojure.lang.Keyword.intern((string)null, "private"), (object)global::Magic.Constants.True, global::clojure.lang.Keyword.intern((string)null, "arglists"), global::clojure.lang.PersistentList.create((global::System.Collections.IList)new object[] { RT.vector(RT.mapUniqueKeys(global::clojure.lang.Keyword.intern((string)null, "keys"), RT.vector(global::clojure.lang.Symbol.intern((string)null, "win-fan"))), global::clojure.lang.Symbol.intern((string)null, "self-seat-id")) }), global::clojure.lang.Keyword.intern((string)null, "source-span"), RT.mapUniqueKeys(global::clojure.lang.Keyword.intern((string)null, "start-line"), (object)360L, global::clojure.lang.Keyword.intern((string)null, "start-column"), (object)2L, global::clojure.lang.Keyword.intern((string)null, "end-line"), (object)365L, global::clojure.lang.Keyword.intern((string)null, "end-column"), (object)27L), global::clojure.lang.Keyword.intern((string)null, "column"), (object)2L, global::clojure.lang.Keyword.intern((string)null, "line"), (object)360L, global::clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/legacy_game.clj"));
		}
	}
}
