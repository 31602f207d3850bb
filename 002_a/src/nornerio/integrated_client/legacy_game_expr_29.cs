/*
 * Registers SdhDaPaiHandler under :sdh on parse-da-pai, and the dispatch function also routes
 * :edh, :eqw and :prisavio there.
 */
using RT = clojure.lang.RT;

namespace nornerio.integrated_client
{
	public static class legacy_game_expr_29
	{
		public static void eval()
		{
			((clojure.lang.MultiFn)RT.var("nornerio.integrated-client.legacy-game", "parse-da-pai").getRawRoot()).addMethod(
				clojure.lang.Keyword.intern(null, "sdh"),
				(clojure.lang.IFn)new SdhDaPaiHandler());
		}
	}
}
