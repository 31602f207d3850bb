namespace nornerio.integrated_client.design.game
{
	public static class game_audio_expr_15
	{
		/// <summary>
		/// Binds eqw-trump-card? (whether a card is trump in eqw: a joker, a 7, a 2 or of the main suit).
		/// </summary>
		public static void eval()
		{
			clojure.lang.Var v = clojure.lang.RT.var("nornerio.integrated-client.design.game.game-audio", "eqw-trump-card?");
			v.bindRoot(new SingleCardMatchFunction());
			v.setMeta(clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create(new object[]{clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "card"), clojure.lang.Symbol.intern(null, "main-suit"))})}));
		}
	}
}
