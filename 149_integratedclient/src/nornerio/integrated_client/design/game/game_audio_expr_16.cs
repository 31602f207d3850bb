/*
 * Binds eqw-cards-combi->audio-tag to a new CombinationDescriptionFunction, along with its
 * arglists.
 */
namespace nornerio.integrated_client.design.game
{
	public static class game_audio_expr_16
	{
		/// <summary>
		/// Binds eqw-cards-combi-&gt;audio-tag (the voice description of an eqw play).
		/// </summary>
		public static void eval()
		{
			clojure.lang.Var v = clojure.lang.RT.var("nornerio.integrated-client.design.game.game-audio", "eqw-cards-combi->audio-tag");
			v.bindRoot(new CombinationDescriptionFunction());
			// The recorded arglist is [cards combi ctx state], two arguments more than
			// cards-combi->audio-tag, so callers of the eqw form also pass a context and a state.
			v.setMeta(clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create(new object[]{clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "cards"), clojure.lang.Symbol.intern(null, "combi"), clojure.lang.Symbol.intern(null, "ctx"), clojure.lang.Symbol.intern(null, "state"))})}));
		}
	}
}
