namespace nornerio.integrated_client.design.game
{
	public static class game_audio_expr_9
	{
		/// <summary>
		/// Binds system-voice (the audio hyperlink of a system voice, looked up by tags).
		/// </summary>
		public static void eval()
		{
			clojure.lang.Var v = clojure.lang.RT.var("nornerio.integrated-client.design.game.game-audio", "system-voice");
			v.bindRoot(new AudioHyperlinkFunction());
			v.setMeta(clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create(new object[]{clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "region"), clojure.lang.Symbol.intern(null, "description"))})}));
		}
	}
}
