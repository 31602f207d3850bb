/*
 * Initialize evaluates the generated expression classes one after another: one data_sync effect
 * expression, then sync_game expressions 2 through 14.
 */
using Magic;

public static class ExpressionLoader {
	/// <summary>
	/// Each eval runs immediately, and an exception thrown by one stops every eval after it, so
	/// keep the order when adding calls.
	/// </summary>
	public static void Initialize() {
		nornerio.data_sync.effect_expr_2.eval();
		nornerio.sync_game_expr_2.eval();
		nornerio.sync_game_expr_3.eval();
		nornerio.sync_game_expr_4.eval();
		nornerio.sync_game_expr_5.eval();
		nornerio.sync_game_expr_6.eval();
		nornerio.sync_game_expr_7.eval();
		nornerio.sync_game_expr_8.eval();
		nornerio.sync_game_expr_9.eval();
		nornerio.sync_game_expr_10.eval();
		nornerio.sync_game_expr_11.eval();
		nornerio.sync_game_expr_12.eval();
		nornerio.sync_game_expr_13.eval();
		nornerio.sync_game_expr_14.eval();
	}
}
