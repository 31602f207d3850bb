/*
 * Registers CardCountHintEffect as the message->effect handler for messages tagged
 * "<sg_CardCount_Hint>".
 */
namespace nornerio.integrated_client
{
	
	
	using RT = global::clojure.lang.RT;
	
	
	public static class legacy_game_expr_35
	{
		
		/// <summary>
		/// The cast requires message-&gt;effect to already hold a MultiFn.
		/// </summary>
		public static void eval()
		{
			((global::clojure.lang.MultiFn)((object)RT.var("nornerio.integrated-client.legacy-game", "message->effect").getRawRoot())).addMethod("<sg_CardCount_Hint>", new CardCountHintEffect());
		}
	}
}
