/*
 * Runs a fixed series of static eval() calls so a caller can trigger them all through one
 * Initialize() call. The calls run strictly in the written order: card_area_expr_8 first, then
 * pre_out_expr_1 through pre_out_expr_17.
 */
using clojure.lang;

public static class Bootstrap {
    /// <summary>
    /// Nothing stops repeat calls, so each call to Initialize runs every eval() again. If one
    /// eval() throws, the exception leaves Initialize and the calls after it do not run.
    /// </summary>
    public static void Initialize() {
        // card_area_expr_8 is evaluated before the whole pre_out_expr series, so reordering these
        // lines changes what has already run when each later call starts.
        nornerio.integrated_client.design.game.card.card_area_expr_8.eval();
        nornerio.integrated_client.design.game.card.pre_out_expr_1.eval();
        nornerio.integrated_client.design.game.card.pre_out_expr_2.eval();
        nornerio.integrated_client.design.game.card.pre_out_expr_3.eval();
        nornerio.integrated_client.design.game.card.pre_out_expr_4.eval();
        nornerio.integrated_client.design.game.card.pre_out_expr_5.eval();
        nornerio.integrated_client.design.game.card.pre_out_expr_6.eval();
        nornerio.integrated_client.design.game.card.pre_out_expr_7.eval();
        nornerio.integrated_client.design.game.card.pre_out_expr_8.eval();
        nornerio.integrated_client.design.game.card.pre_out_expr_9.eval();
        nornerio.integrated_client.design.game.card.pre_out_expr_10.eval();
        nornerio.integrated_client.design.game.card.pre_out_expr_11.eval();
        nornerio.integrated_client.design.game.card.pre_out_expr_12.eval();
        nornerio.integrated_client.design.game.card.pre_out_expr_13.eval();
        nornerio.integrated_client.design.game.card.pre_out_expr_14.eval();
        nornerio.integrated_client.design.game.card.pre_out_expr_15.eval();
        nornerio.integrated_client.design.game.card.pre_out_expr_16.eval();
        nornerio.integrated_client.design.game.card.pre_out_expr_17.eval();
    }
}
