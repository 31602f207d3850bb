public static class BigTwoBootstrap
{
    /// <summary>
    /// Evaluates each top-level expression once, in this fixed order. Reordering changes which
    /// definitions already exist when a later expression runs.
    /// </summary>
    public static void Initialize()
    {
        // The single expression from the outer namespace runs before any of the state namespace
        // expressions.
        a.big_two_expr_2.eval();
        a.big_two.state_expr_0.eval();
        a.big_two.state_expr_1.eval();
        a.big_two.state_expr_2.eval();
        a.big_two.state_expr_3.eval();
        a.big_two.state_expr_4.eval();
        a.big_two.state_expr_5.eval();
        a.big_two.state_expr_6.eval();
        a.big_two.state_expr_7.eval();
        a.big_two.state_expr_8.eval();
        a.big_two.state_expr_9.eval();
        a.big_two.state_expr_10.eval();
        a.big_two.state_expr_11.eval();
        a.big_two.state_expr_12.eval();
        a.big_two.state_expr_13.eval();
        a.big_two.state_expr_14.eval();
        a.big_two.state_expr_15.eval();
        a.big_two.state_expr_16.eval();
        a.big_two.state_expr_17.eval();
    }
}
