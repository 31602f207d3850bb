/*
 * Binds eqw-suit->audio-tag, a private map from the four suit keywords to voice text. It has the
 * same four entries as suit->trump-description but not that map's nil key.
 */
namespace nornerio.integrated_client.design.game
{
	/// <summary>
	/// Only Define is here; nothing is bound until it runs.
	/// </summary>
	public static class game_audio_expr_14
	{
			
		/// <summary>
		/// With no nil key, a nil suit gives nil here rather than a text. The :private flag only
		/// limits symbol resolution from other namespaces; fetching the var through RT.var, as
		/// these files do, still reaches it.
		/// </summary>
		public static void Define()
		{
			 (clojure.lang.RT.var("nornerio.integrated-client.design.game.game-audio", "eqw-suit->audio-tag")).bindRoot( ((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "s"))), ((string)"黑桃"), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "h"))), ((string)"红桃"), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "d"))), ((string)"方片"), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "c"))), ((string)"梅花")))) );
			 (clojure.lang.RT.var("nornerio.integrated-client.design.game.game-audio", "eqw-suit->audio-tag")).setMeta( ((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "private"))), Magic.Constants.True, ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "source-span"))), ((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "start-line"))), ((int?)(131L)), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "start-column"))), ((int?)(2L)), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "end-line"))), ((int?)(131L)), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "end-column"))), ((int?)(70L))))), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "column"))), ((int?)(2L)), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "line"))), ((int?)(131L)), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "file"))), ((string)"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_audio.clj")))) );
		}

	}

}
