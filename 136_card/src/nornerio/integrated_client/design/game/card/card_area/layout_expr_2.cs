/*
 * Binds the var v111 in the card-area layout namespace to the three-element vector [1 1 1] and
 * replaces its metadata with source location data.
 */
using System.Dynamic;
using clojure.lang;
using Magic;

namespace nornerio.integrated_client.design.game.card.card_area
{
	public static class layout_expr_2
	{
		public static void eval()
		{
			// RT.var creates the namespace and var if they are missing, so a later RT.var call
			// with the same two names returns this var and sees the new root.
			Var var = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "v111");
			// Unit vector passed as the card scale by the layered horizon layout.
			var.bindRoot(RT.vector(1L, 1L, 1L));
			var.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 9, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 9, Keyword.intern(null, "end-column"), 19), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 9, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/card_area/layout.clj"));
		}
	}
}
