/*
 * Sets up the norsavel.big-two.ruleset namespace first, then runs three expression evaluators in
 * order.
 */
using clojure.lang;

public static class Bootstrap
{
    public static void Initialize()
    {
        norsavel.big_two_expr_1.EvaluateNamespace();
        norsavel.big_two.ruleset_expr_0.eval();
        norsavel.big_two.ruleset_expr_1.eval();
        norsavel.big_two.ruleset_expr_2.eval();
    }
}
