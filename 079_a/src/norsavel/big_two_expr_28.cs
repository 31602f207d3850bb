/*
 * Binds norsavel.big-two/last-play? to a LastPlayCheckFunction and replaces the var's metadata
 * with the arglists, the doc text and the source position.
 */
using clojure.lang;

namespace norsavel
{
	public static class big_two_expr_28
	{
		public static void eval()
		{
			Var var = RT.var("norsavel.big-two", "last-play?");
			var.bindRoot(new LastPlayCheckFunction());
			// The arglists take two positional arguments [state pos], which matches HasArity 2.
			// Unlike robot-play, callers pass state and pos separately rather than in one map.
			var.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern(null, "state"), Symbol.intern(null, "pos")) }), Keyword.intern(null, "doc"), "Checks if the game can be ended.\n  Returns true if, given a `state`, there is the possibility for the player at `pos`\n  to play all its remaining cards.", Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 278, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 285, Keyword.intern(null, "end-column"), 53), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 278, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/big-two-master/src/norsavel/big_two.cljc"));
		}
	}
}
