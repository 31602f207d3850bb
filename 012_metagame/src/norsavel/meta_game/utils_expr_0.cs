/*
 * Defines the datafy var in norsavel.meta-game.utils by binding its root to a ClassDatafier
 * instance and attaching arglists and doc metadata.
 */
using System;


namespace norsavel.meta_game
{
	public static class utils_expr_0
	{
		public static void eval()
		{
			clojure.lang.Var datafyVar = clojure.lang.RT.var("norsavel.meta-game.utils", "datafy");
			datafyVar.bindRoot(new ClassDatafier());
			// The [x] arglist describes a one-argument call; this metadata does not change how the
			// bound function runs.
			datafyVar.setMeta((clojure.lang.IPersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)new object[] { clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "x")) }), clojure.lang.Keyword.intern(null, "doc"), "Attempts to return x as data. If the result is a new object that can hold metadata, tags it with ::obj (x) and ::class (a symbol of x's type name)."));
		}
	}
}
