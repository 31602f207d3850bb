/// <summary>
/// Calls eval on combination_expr_1, then on rank_expr_0 through rank_expr_4, in that fixed order;
/// it takes no input and returns nothing.
/// </summary>
public static class PokerEvaluatorInitializer
{
	public static void Initialize()
	{
norsavel.poker_utils.combination_expr_1.eval();
norsavel.poker_utils.combination.rank_expr_0.eval();
norsavel.poker_utils.combination.rank_expr_1.eval();
norsavel.poker_utils.combination.rank_expr_2.eval();
norsavel.poker_utils.combination.rank_expr_3.eval();
norsavel.poker_utils.combination.rank_expr_4.eval();

	}
}
