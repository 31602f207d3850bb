/*
 * Installs a one-argument function as a game-audio var's root, then records its argument list as
 * metadata.
 */
namespace nornerio.integrated_client.design.game
{
	public static class game_audio_expr_12
	{
		/// <summary>
		/// Binds bid-description (the spoken text of a bid point).
		/// </summary>
		public static void eval()
		{
			clojure.lang.Var v = clojure.lang.RT.var("nornerio.integrated-client.design.game.game-audio", "bid-description");
			// The function reads bid-skip-description and str only when invoked, so those vars
			// need roots by call time, not at this binding.
			v.bindRoot(new BidPointDescriptionFunction());
			v.setMeta(clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create(new object[]{clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "point"))})}));
		}
	}
}
