public static class PokerEvaluatorInitializer
{
	/// <summary>
	/// Nothing guards against repeats: each call re-runs every eval, in this order.
	/// </summary>
	public static void Initialize()
	{
Poker.poker_utils.combination_expr_1.eval();
Poker.poker_utils.combination.rank_expr_0.eval();
Poker.poker_utils.combination.rank_expr_1.eval();
Poker.poker_utils.combination.rank_expr_2.eval();
Poker.poker_utils.combination.rank_expr_3.eval();
Poker.poker_utils.combination.rank_expr_4.eval();

	}
}
