/*
 * Binds cards-combi->audio-tag to a new CardComboFunction.
 */
namespace nornerio.integrated_client.design.game
{
	public static class game_audio_expr_2
	{
		/// <summary>
		/// Binds cards-combi-&gt;audio-tag (the voice description of a played combination).
		/// </summary>
		public static void eval()
		{
			clojure.lang.Var v = clojure.lang.RT.var("nornerio.integrated-client.design.game.game-audio", "cards-combi->audio-tag");
			// Constructing the instance first runs CardComboFunction's static constructor, which
			// only resolves vars by name, so the audio tables may still be unbound at this point.
			v.bindRoot(new CardComboFunction());
			// The [cards combi] arglist matches the two-argument arity that HasArity accepts.
			v.setMeta(clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create(new object[]{clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "cards"), clojure.lang.Symbol.intern(null, "combi"))})}));
		}
	}
}
