/// <summary>
/// Runs the load steps of the card-area interact namespace in a fixed order: card_area_expr_5
/// first, then interact_expr_1 through interact_expr_13 one after another. Each step is a static
/// eval call with no arguments, and this method passes nothing between them.
/// </summary>
public static class CardAreaInitializer {
	public static void Initialize() {
		// card_area_expr_5 switches the current namespace and loads the required namespaces, and
		// it runs before the interact_expr steps.
		nornerio.integrated_client.design.game.card.card_area_expr_5.eval();
		nornerio.integrated_client.design.game.card.card_area.interact_expr_1.eval();
		nornerio.integrated_client.design.game.card.card_area.interact_expr_2.eval();
		nornerio.integrated_client.design.game.card.card_area.interact_expr_3.eval();
		nornerio.integrated_client.design.game.card.card_area.interact_expr_4.eval();
		nornerio.integrated_client.design.game.card.card_area.interact_expr_5.eval();
		nornerio.integrated_client.design.game.card.card_area.interact_expr_6.eval();
		nornerio.integrated_client.design.game.card.card_area.interact_expr_7.eval();
		nornerio.integrated_client.design.game.card.card_area.interact_expr_8.eval();
		nornerio.integrated_client.design.game.card.card_area.interact_expr_9.eval();
		nornerio.integrated_client.design.game.card.card_area.interact_expr_10.eval();
		nornerio.integrated_client.design.game.card.card_area.interact_expr_11.eval();
		nornerio.integrated_client.design.game.card.card_area.interact_expr_12.eval();
		nornerio.integrated_client.design.game.card.card_area.interact_expr_13.eval();
	}
}
