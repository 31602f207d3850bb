/*
 * Binds default-region, a map from five game keywords to region code strings, with doc and source
 * metadata.
 */
namespace nornerio.integrated_client.design.game
{
	/// <summary>
	/// Only Define is here; the var is unbound until it runs.
	/// </summary>
	public static class game_audio_expr_4
	{
			
		/// <summary>
		/// The codes are strings with their leading zeros, so :gd gives "0000" and not a number,
		/// and comparisons must be made against strings. Several games share one code: :eqw and
		/// :prisavio both give "0801", and :sdh and :edh both give "0101". A game keyword that is
		/// not listed gives nil.
		/// </summary>
		public static void Define()
		{
			 (clojure.lang.RT.var("nornerio.integrated-client.design.game.game-audio", "default-region")).bindRoot( ((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "eqw"))), ((string)"0801"), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "prisavio"))), ((string)"0801"), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "sdh"))), ((string)"0101"), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "edh"))), ((string)"0101"), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "gd"))), ((string)"0000")))) );
			 (clojure.lang.RT.var("nornerio.integrated-client.design.game.game-audio", "default-region")).setMeta( ((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "doc"))), ((string)"各游戏的默认音频地区（与 C# VoiceResourceManager.GetDefaultRegion 对应）"), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "source-span"))), ((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "start-line"))), ((int?)(38L)), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "start-column"))), ((int?)(2L)), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "end-line"))), ((int?)(40L)), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "end-column"))), ((int?)(66L))))), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "column"))), ((int?)(2L)), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "line"))), ((int?)(38L)), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "file"))), ((string)"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_audio.clj")))) );
		}

	}

}
