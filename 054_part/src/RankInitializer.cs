/*
 * Runs thirteen eval calls in a fixed sequence: one from combination_expr_2, then rank_expr_0
 * through rank_expr_11 in numeric order. The class holds no state, so calling Initialize again
 * repeats every eval.
 */
using clojure.lang;
public static class RankInitializer {
    public static void Initialize() {
        norsavel.big_two.combination_expr_2.eval();
        norsavel.big_two.combination.rank_expr_0.eval();
        norsavel.big_two.combination.rank_expr_1.eval();
        norsavel.big_two.combination.rank_expr_2.eval();
        norsavel.big_two.combination.rank_expr_3.eval();
        norsavel.big_two.combination.rank_expr_4.eval();
        norsavel.big_two.combination.rank_expr_5.eval();
        norsavel.big_two.combination.rank_expr_6.eval();
        norsavel.big_two.combination.rank_expr_7.eval();
        norsavel.big_two.combination.rank_expr_8.eval();
        norsavel.big_two.combination.rank_expr_9.eval();
        norsavel.big_two.combination.rank_expr_10.eval();
        norsavel.big_two.combination.rank_expr_11.eval();
    }
}
