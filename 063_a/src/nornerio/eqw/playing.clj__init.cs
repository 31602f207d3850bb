/*
 * A static class whose only method is empty and does nothing.
 */
using clojure.lang;

namespace nornerio.eqw
{
	public static class playing_expr_105
	{
		public static void NoOp()
		{
		}
	}
}
