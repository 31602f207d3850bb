/*
 * Registers a new JiaoZhuValidator as a message->effect method, so messages with that tag dispatch
 * to it.
 */
using RT = clojure.lang.RT;

namespace nornerio.integrated_client
{
	/// <summary>
	/// eval's cast throws unless message-&gt;effect already holds a MultiFn root.
	/// </summary>
	public static class legacy_game_expr_32
	{
		/// <summary>
		/// Bound to the "&lt;sg_JiaoZhu&gt;" tag.
		/// </summary>
		public static void eval()
		{
			((clojure.lang.MultiFn)RT.var("nornerio.integrated-client.legacy-game", "message->effect").getRawRoot()).addMethod(
				"<sg_JiaoZhu>",
				(clojure.lang.IFn)new JiaoZhuValidator());
		}
	}
}
