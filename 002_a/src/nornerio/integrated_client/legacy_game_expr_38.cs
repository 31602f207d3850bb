/*
 * Binds the legacy-game-message->effect var to a new LegacyGameMessageDispatch instance and then
 * gives the var its metadata, both during eval.
 */
namespace nornerio.integrated_client
{
	
	
	using RT = global::clojure.lang.RT;
	
	
	public static class legacy_game_expr_38
	{
		
		public static void eval()
		{
			// Defines legacy-game-message->effect as the entry point taking (system, {:keys
			// [message]}). The metadata only records arglists and the source position.
			global::clojure.lang.Var definedVar = RT.var("nornerio.integrated-client.legacy-game", "legacy-game-message->effect");
			// RT.var interns the var in its namespace when it is absent, so bindRoot replaces any
			// earlier root, and later readers of the var get this dispatcher.
			definedVar.bindRoot(new LegacyGameMessageDispatch());
			// mapUniqueKeys takes alternating keys and values and assumes each key appears once;
			// positions are boxed longs, matching the numbers the reader produces.
			definedVar.setMeta(RT.mapUniqueKeys(global::clojure.lang.Keyword.intern((string)null, "arglists"), global::clojure.lang.PersistentList.create((global::System.Collections.IList)new object[] { RT.vector(global::clojure.lang.Symbol.intern((string)null, "system"), RT.mapUniqueKeys(global::clojure.lang.Keyword.intern((string)null, "keys"), RT.vector(global::clojure.lang.Symbol.intern((string)null, "message")))) }), global::clojure.lang.Keyword.intern((string)null, "source-span"), RT.mapUniqueKeys(global::clojure.lang.Keyword.intern((string)null, "start-line"), (object)350L, global::clojure.lang.Keyword.intern((string)null, "start-column"), (object)2L, global::clojure.lang.Keyword.intern((string)null, "end-line"), (object)352L, global::clojure.lang.Keyword.intern((string)null, "end-column"), (object)36L), global::clojure.lang.Keyword.intern((string)null, "column"), (object)2L, global::clojure.lang.Keyword.intern((string)null, "line"), (object)350L, global::clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/legacy_game.clj"));
		}
	}
}
