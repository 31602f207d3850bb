/*
 * Binds simple-audio-name, the map from a combination type keyword to the voice text
 * CardComboFunction returns for any type other than single, pair and connected pairs.
 */
namespace nornerio.integrated_client.design.game
{
	/// <summary>
	/// Only Define is here. Calling it again replaces the var's root with a new map holding the
	/// same entries.
	/// </summary>
	public static class game_audio_expr_1
	{
			
		/// <summary>
		/// Ten types are listed, :pass among them, so a pass is voiced through this table too;
		/// :bomb, for example, maps to "炸弹". Any type that is neither listed here nor handled by
		/// CardComboFunction's own branches gives nil, meaning no voice.
		/// </summary>
		public static void Define()
		{
			 (clojure.lang.RT.var("nornerio.integrated-client.design.game.game-audio", "simple-audio-name")).bindRoot( ((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "flush"))), ((string)"同花"), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "full-house"))), ((string)"三带二"), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "king-bomb"))), ((string)"天王炸"), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "straight-flush"))), ((string)"同花顺"), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "straight"))), ((string)"顺子"), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "connected-triples"))), ((string)"钢板"), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "four-of-a-kind"))), ((string)"四条"), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "triple"))), ((string)"三张"), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "pass"))), ((string)"不要"), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "bomb"))), ((string)"炸弹")))) );
			 (clojure.lang.RT.var("nornerio.integrated-client.design.game.game-audio", "simple-audio-name")).setMeta( ((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "source-span"))), ((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "start-line"))), ((int?)(6L)), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "start-column"))), ((int?)(2L)), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "end-line"))), ((int?)(15L)), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "end-column"))), ((int?)(51L))))), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "column"))), ((int?)(2L)), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "line"))), ((int?)(6L)), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "file"))), ((string)"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_audio.clj")))) );
		}

	}

}
