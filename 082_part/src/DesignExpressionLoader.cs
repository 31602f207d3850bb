public static class DesignExpressionLoader {
    
    /// <summary>
    /// Evaluates each expression class once, in a fixed order; later expressions may depend on
    /// definitions made by earlier ones.
    /// </summary>
    public static void Initialize() {
        nornerio.integrated_client.design_expr_9.eval();
        nornerio.integrated_client.design.game.queue_length_expr_0.eval();
        nornerio.integrated_client.design.game.queue_length_expr_1.eval();
        nornerio.integrated_client.design.game.queue_length_expr_2.eval();
        nornerio.integrated_client.design.game.queue_length_expr_3.eval();
    }
}
