/*
 * Adds DefaultRobotMove as the :default method of the robot-move multimethod.
 */
using clojure.lang;

namespace nornerio.eqw
{
	public static class playing_expr_104
	{
		public static void Register()
		{
			((MultiFn)RT.var("nornerio.eqw.playing", "robot-move").getRawRoot()).addMethod(Keyword.intern((string)null, "default"), new DefaultRobotMove());
		}
	}
}
