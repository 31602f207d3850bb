/*
 * Binds the robot-move var in the norsavel.big-two namespace to a new RobotMoveFunction and then
 * attaches its arglist, doc and source-location metadata, so the function is reachable through the
 * var only after eval runs.
 */
using clojure.lang;

namespace norsavel
{
	public static class big_two_expr_26
	{
		/// <summary>
		/// Running eval again rebinds the root to a fresh instance and replaces the var's metadata
		/// map instead of merging into it.
		/// </summary>
		public static void eval()
		{
			// The arglist names the third parameter `_` because RobotMoveFunction ignores it.
			Var var = RT.var("norsavel.big-two", "robot-move");
			// bindRoot sets the root value that every thread sees unless that thread has its own
			// binding of this var.
			var.bindRoot(new RobotMoveFunction());
			// Callers pass three arguments; HasArity only accepts exactly three.
			var.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(Symbol.intern(null, "state"), Symbol.intern(null, "pos"), Symbol.intern(null, "_")) }), Keyword.intern(null, "doc"), "Returns auto move with given `ai-level` for player at `pos`.", Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 265, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 270, Keyword.intern(null, "end-column"), 49), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 265, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/big-two-master/src/norsavel/big_two.cljc"));
		}
	}
}
