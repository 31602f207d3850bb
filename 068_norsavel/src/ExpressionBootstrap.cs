/// <summary>
/// Loading the tournament namespace takes one call to Initialize, which runs one expression from
/// another namespace and then eight tournament expressions, each through a static eval call, in a
/// fixed order.
/// </summary>
public static class ExpressionBootstrap {
    public static void Initialize() {
        nornerio.integrated_client_expr_36.eval();
        norsavel.meta_game.tournament_expr_0.eval();
        norsavel.meta_game.tournament_expr_1.eval();
        norsavel.meta_game.tournament_expr_2.eval();
        norsavel.meta_game.tournament_expr_3.eval();
        norsavel.meta_game.tournament_expr_4.eval();
        norsavel.meta_game.tournament_expr_5.eval();
        norsavel.meta_game.tournament_expr_6.eval();
        norsavel.meta_game.tournament_expr_7.eval();
    }
}
