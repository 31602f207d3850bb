/*
 * Binds the player-voice var to a new VoiceHyperlinkFunction when eval runs, then sets the var's
 * metadata so its arglists show one arity taking description, region and gender.
 */
namespace nornerio.integrated_client.design.game
{
	public static class game_audio_expr_5
	{
		/// <summary>
		/// Binds player-voice (the audio hyperlink of a player voice).
		/// </summary>
		public static void eval()
		{
			clojure.lang.Var v = clojure.lang.RT.var("nornerio.integrated-client.design.game.game-audio", "player-voice");
			v.bindRoot(new VoiceHyperlinkFunction());
			v.setMeta(clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create(new object[]{clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "description"), clojure.lang.Symbol.intern(null, "region"), clojure.lang.Symbol.intern(null, "gender"))})}));
		}
	}
}
