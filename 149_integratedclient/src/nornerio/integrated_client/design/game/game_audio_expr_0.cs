/*
 * Binds num->audio-name, the table CardComboFunction reads to voice a non-joker card. It maps each
 * of thirteen card num keywords to display text and sets the var's source metadata.
 */
namespace nornerio.integrated_client.design.game
{
	/// <summary>
	/// Holds a single Define. Nothing is bound until it is called, and each call rebinds the var to
	/// a new, equal map.
	/// </summary>
	public static class game_audio_expr_0
	{
			
		/// <summary>
		/// Keys are :2 to :9, :t, :j, :q, :k and :a; :t maps to "10", and the face cards map to
		/// capitals, for example :q to "Q". The jokers :b and :r are absent, so a joker looked up
		/// here gives nil; CardComboFunction names jokers from the suit :j instead. mapUniqueKeys
		/// takes the keys as distinct, so each num must appear only once.
		/// </summary>
		public static void Define()
		{
			 (clojure.lang.RT.var("nornerio.integrated-client.design.game.game-audio", "num->audio-name")).bindRoot( ((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "q"))), ((string)"Q"), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "4"))), ((string)"4"), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "7"))), ((string)"7"), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "k"))), ((string)"K"), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "8"))), ((string)"8"), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "9"))), ((string)"9"), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "j"))), ((string)"J"), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "2"))), ((string)"2"), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "5"))), ((string)"5"), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "t"))), ((string)"10"), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "3"))), ((string)"3"), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "6"))), ((string)"6"), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "a"))), ((string)"A")))) );
			 (clojure.lang.RT.var("nornerio.integrated-client.design.game.game-audio", "num->audio-name")).setMeta( ((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "source-span"))), ((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "start-line"))), ((int?)(3L)), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "start-column"))), ((int?)(2L)), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "end-line"))), ((int?)(4L)), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "end-column"))), ((int?)(60L))))), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "column"))), ((int?)(2L)), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "line"))), ((int?)(3L)), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "file"))), ((string)"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_audio.clj")))) );
		}

	}

}
