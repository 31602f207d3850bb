/*
 * Adds a NullPaiEffect instance to the message->effect multimethod under the dispatch value
 * "<sg_Null_Pai>".
 */
namespace nornerio.integrated_client
{
	
	
	using RT = global::clojure.lang.RT;
	
	
	public static class legacy_game_expr_34
	{
		
		public static void eval()
		{
			((global::clojure.lang.MultiFn)((object)RT.var("nornerio.integrated-client.legacy-game", "message->effect").getRawRoot())).addMethod("<sg_Null_Pai>", new NullPaiEffect());
		}
	}
}
