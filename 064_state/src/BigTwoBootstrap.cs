/// <summary>
/// Runs nineteen eval calls in a fixed sequence: first big_two_expr_2, then state_expr_0 through
/// state_expr_17 in ascending order. Each eval finishes before the next one starts. If one of them
/// throws, none of the later ones run.
/// </summary>
public static class BigTwoBootstrap
{
    public static void Initialize()
    {
        norsavel.big_two_expr_2.eval();
        norsavel.big_two.state_expr_0.eval();
        norsavel.big_two.state_expr_1.eval();
        norsavel.big_two.state_expr_2.eval();
        norsavel.big_two.state_expr_3.eval();
        norsavel.big_two.state_expr_4.eval();
        norsavel.big_two.state_expr_5.eval();
        norsavel.big_two.state_expr_6.eval();
        norsavel.big_two.state_expr_7.eval();
        norsavel.big_two.state_expr_8.eval();
        norsavel.big_two.state_expr_9.eval();
        norsavel.big_two.state_expr_10.eval();
        norsavel.big_two.state_expr_11.eval();
        norsavel.big_two.state_expr_12.eval();
        norsavel.big_two.state_expr_13.eval();
        norsavel.big_two.state_expr_14.eval();
        norsavel.big_two.state_expr_15.eval();
        norsavel.big_two.state_expr_16.eval();
        norsavel.big_two.state_expr_17.eval();
    }
}
