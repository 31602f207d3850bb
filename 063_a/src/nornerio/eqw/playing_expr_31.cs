/*
 * Empty eval step; calling it has no effect on any state.
 */
namespace nornerio.eqw
{
	public static class playing_expr_31
	{
		public static void eval(){
		}
	}
}
