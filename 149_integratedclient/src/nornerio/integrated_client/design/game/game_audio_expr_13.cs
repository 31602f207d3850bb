/*
 * Binds suit->trump-description, a map from the four suit keywords to a description plus a nil key
 * for the case with no suit. It gives the var a doc string as well as source metadata.
 */
namespace nornerio.integrated_client.design.game
{
	/// <summary>
	/// Only Define is here, and the map is built anew on each call.
	/// </summary>
	public static class game_audio_expr_13
	{
			
		/// <summary>
		/// Lookups of :s, :h, :d and :c give their texts, and a nil suit gives "无主" through the nil
		/// key. Any other keyword, such as :j, gives nil, not the nil-key text.
		/// </summary>
		public static void Define()
		{
			 (clojure.lang.RT.var("nornerio.integrated-client.design.game.game-audio", "suit->trump-description")).bindRoot( ((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "s"))), ((string)"黑桃"), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "h"))), ((string)"红桃"), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "d"))), ((string)"方片"), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "c"))), ((string)"梅花"), null, ((string)"无主")))) );
			 (clojure.lang.RT.var("nornerio.integrated-client.design.game.game-audio", "suit->trump-description")).setMeta( ((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "doc"))), ((string)"报主阶段花色描述（与 SDH CardColorClipName ChoosingHost 阶段一致）"), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "source-span"))), ((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "start-line"))), ((int?)(125L)), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "start-column"))), ((int?)(2L)), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "end-line"))), ((int?)(127L)), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "end-column"))), ((int?)(46L))))), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "column"))), ((int?)(2L)), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "line"))), ((int?)(125L)), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "file"))), ((string)"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_audio.clj")))) );
		}

	}

}
