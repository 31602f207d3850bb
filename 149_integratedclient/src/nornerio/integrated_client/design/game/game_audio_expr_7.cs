namespace nornerio.integrated_client.design.game
{
	public static class game_audio_expr_7
	{
		/// <summary>
		/// Binds player-voice-from-ctx (the voice of the player at pos, region and gender taken from the design context).
		/// </summary>
		public static void eval()
		{
			clojure.lang.Var v = clojure.lang.RT.var("nornerio.integrated-client.design.game.game-audio", "player-voice-from-ctx");
			v.bindRoot(new PlayerVoiceFunction());
			v.setMeta(clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create(new object[]{clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "ctx"), clojure.lang.Symbol.intern(null, "state"), clojure.lang.Symbol.intern(null, "pos"), clojure.lang.Symbol.intern(null, "description"))})}));
		}
	}
}
