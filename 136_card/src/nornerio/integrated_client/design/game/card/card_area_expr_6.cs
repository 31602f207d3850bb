/*
 * Sets up the layout namespace. It switches to the namespace with in-ns, resets its doc metadata,
 * runs the refer and require step, then records the namespace in *loaded-libs* inside a
 * transaction. The order matters, because refer and require act on the namespace that in-ns has
 * just made current.
 */
using System;
using System.Dynamic;
using clojure.lang;
using Magic;

namespace nornerio.integrated_client.design.game.card
{
	public static class card_area_expr_6
	{
		public static void eval()
		{
			((IFn)RT.var("clojure.core", "in-ns").getRawRoot()).invoke(Symbol.intern(null, "nornerio.integrated-client.design.game.card.card-area.layout").withMeta(RT.mapUniqueKeys(Keyword.intern(null, "doc"), "牌区布局")));
			Namespace.find((Symbol)Symbol.intern(null, "nornerio.integrated-client.design.game.card.card-area.layout").withMeta(RT.mapUniqueKeys(Keyword.intern(null, "doc"), "牌区布局"))).resetMeta(RT.mapUniqueKeys(Keyword.intern(null, "doc"), "牌区布局"));
			new LayoutUtilsRequire().invoke();
			if (!Symbol.intern(null, "nornerio.integrated-client.design.game.card.card-area.layout").withMeta(RT.mapUniqueKeys(Keyword.intern(null, "doc"), "牌区布局")).Equals(Symbol.intern(null, "clojure.core"))) 
			{
				LockingTransaction.runInTransaction(new LayoutNamespaceRegistrar());
			}
		}
	}
}
