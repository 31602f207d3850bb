/*
 * Runs the namespace-setup steps in a fixed order: the card_area step that enters and registers
 * the utils namespace first, then utils expressions 0 through 4.
 */
using clojure.lang;
using Magic;

public static class ClientBootstrap
{
    public static void Initialize()
    {
        nornerio.integrated_client.design.game.card.card_area.utils_expr_0.eval();
        nornerio.integrated_client.utils_expr_0.eval();
        nornerio.integrated_client.utils_expr_1.eval();
        nornerio.integrated_client.utils_expr_2.eval();
        nornerio.integrated_client.utils_expr_3.eval();
        nornerio.integrated_client.utils_expr_4.eval();
    }
}
