/*
 * Define here is empty, so calling it binds and changes nothing.
 */
namespace nornerio.integrated_client.design.game
{
	public static class game_audio_expr_10
	{
			
		public static void Define()
		{
		}

	}

}
