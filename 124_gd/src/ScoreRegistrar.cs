/*
 * Evaluates the score namespace's top-level steps in a fixed order, including the registration of
 * the camp-finish-order and rounds-total methods.
 */
using clojure.lang;

public static class ScoreRegistrar
{
    /// <summary>
    /// Order matters, since Register casts the multimethod vars' roots to MultiFn.
    /// </summary>
    public static void Initialize() {
        nornerio.gd_expr_2.eval();
        nornerio.gd.score_expr_0.eval();
        nornerio.gd.score_expr_1.Register();
        nornerio.gd.score_expr_2.eval();
        nornerio.gd.score_expr_3.Register();
        nornerio.gd.score_expr_4.eval();
        nornerio.gd.score_expr_5.eval();
        nornerio.gd.score_expr_6.eval();
        nornerio.gd.score_expr_7.eval();
    }
}
