/*
 * Binds bid-skip-description to the fixed string "不叫", with metadata giving only its source
 * position and file.
 */
namespace nornerio.integrated_client.design.game
{
	/// <summary>
	/// Only Define is here; the var stays unbound until Define is called.
	/// </summary>
	public static class game_audio_expr_11
	{
			
		/// <summary>
		/// The root is a plain string, not a fn or a map, so users read it directly and pass no
		/// arguments. Rerunning Define binds the same text again.
		/// </summary>
		public static void Define()
		{
			 (clojure.lang.RT.var("nornerio.integrated-client.design.game.game-audio", "bid-skip-description")).bindRoot(((string)"不叫"));
			 (clojure.lang.RT.var("nornerio.integrated-client.design.game.game-audio", "bid-skip-description")).setMeta( ((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "source-span"))), ((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "start-line"))), ((int?)(118L)), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "start-column"))), ((int?)(2L)), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "end-line"))), ((int?)(118L)), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "end-column"))), ((int?)(32L))))), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "column"))), ((int?)(2L)), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "line"))), ((int?)(118L)), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "file"))), ((string)"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_audio.clj")))) );
		}

	}

}
