using clojure.lang;

public static class ScoreRegistrar
{
    /// <summary>
    /// Runs each top-level form of the score namespace in order; the Register steps add methods to
    /// multimethods, so the forms that define those multimethods must run before them.
    /// </summary>
    public static void Initialize() {
        a.gd_expr_2.eval();
        a.gd.score_expr_0.eval();
        a.gd.score_expr_1.Register();
        a.gd.score_expr_2.eval();
        a.gd.score_expr_3.Register();
        a.gd.score_expr_4.eval();
        a.gd.score_expr_5.eval();
        a.gd.score_expr_6.eval();
        a.gd.score_expr_7.eval();
    }
}
