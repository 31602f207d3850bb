public static class Bootstrap
{
	public static void Initialize()
	{
		// Runs first: enters the norsavel.meta-game.utils namespace and records it as loaded.
		a.meta_game.core_expr_0.eval();
		a.meta_game.utils_expr_0.eval();
	}
}
