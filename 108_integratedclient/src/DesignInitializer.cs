/// <summary>
/// Initialize runs the namespace setup expression first, which switches to the game-context
/// namespace and loads its dependencies, and then runs game_context_expr_1 through
/// game_context_expr_8 in a fixed order.
/// </summary>
public static class DesignInitializer {
    
    public static void Initialize() {
        nornerio.integrated_client.design_expr_0.Evaluate();
        nornerio.integrated_client.design.game_context_expr_1.eval();
        nornerio.integrated_client.design.game_context_expr_2.eval();
        nornerio.integrated_client.design.game_context_expr_3.eval();
        nornerio.integrated_client.design.game_context_expr_4.eval();
        nornerio.integrated_client.design.game_context_expr_5.eval();
        nornerio.integrated_client.design.game_context_expr_6.eval();
        nornerio.integrated_client.design.game_context_expr_7.eval();
        nornerio.integrated_client.design.game_context_expr_8.eval();
    }
}
