public static class Bootstrap
{
	public static void Initialize()
	{
		// Runs first: enters the norsavel.meta-game.utils namespace and records it as loaded.
		norsavel.meta_game.core_expr_0.eval();
		norsavel.meta_game.utils_expr_0.eval();
	}
}
