/*
 * Binds the var v000 in the card-area layout namespace to the vector [0 0 0] and sets its location
 * metadata; eval must run before any hidden card is built, since ZeroPositionCardFunction reads
 * this var's root.
 */
using System.Dynamic;
using clojure.lang;
using Magic;

namespace nornerio.integrated_client.design.game.card.card_area
{
	public static class layout_expr_1
	{
		public static void eval()
		{
			Var var = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "v000");
			// Zero vector used by the hide layout for both position and scale.
			var.bindRoot(RT.vector(0L, 0L, 0L));
			// setMeta replaces the var's whole metadata map rather than merging into it.
			var.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 8, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 8, Keyword.intern(null, "end-column"), 19), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 8, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/card_area/layout.clj"));
		}
	}
}
