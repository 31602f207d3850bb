/*
 * Installs SuggestedPlaysFunction as the root of norsavel.big-two/robot-play and replaces the
 * var's metadata. The arglists declare a single map argument destructured by :keys into state and
 * pos, which is the shape RobotMoveFunction passes. The doc text and the source-span, line and
 * column entries travel with the var for tooling.
 */
using clojure.lang;

namespace norsavel
{
	public static class big_two_expr_25
	{
		public static void eval()
		{
			Var var = RT.var("norsavel.big-two", "robot-play");
			// RobotMoveFunction reads this root at call time, so it uses this instance from now
			// on.
			var.bindRoot(new SuggestedPlaysFunction());
			var.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(RT.mapUniqueKeys(Keyword.intern(null, "keys"), RT.vector(Symbol.intern(null, "state"), Symbol.intern(null, "pos")))) }), Keyword.intern(null, "doc"), "Makes a simple move automatically.\n  Returns cards given the:\n  - `state` of the game\n  - `pos` of the player the robot replaces.\n  When it is the first play of a turn, play the weakest single card first.", Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 246, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 263, Keyword.intern(null, "end-column"), 25), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 246, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/big-two-master/src/norsavel/big_two.cljc"));
		}
	}
}
