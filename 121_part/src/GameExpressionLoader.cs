/*
 * When Initialize is called, evaluates the game protocol expression and then the card-logic
 * expressions numbered 0 to 14. They run one after another in this fixed order.
 */
using clojure.lang;
using Magic;
//design/game/card/card_logic.clj
public static class GameExpressionLoader {

public static void Initialize(){
nornerio.integrated_client.design.game_protocol_expr_1.eval();
// Each eval runs to completion before the next starts, so an exception in one keeps the later ones
// from running.
nornerio.integrated_client.design.game.card.card_logic_expr_0.eval();
nornerio.integrated_client.design.game.card.card_logic_expr_1.eval();
nornerio.integrated_client.design.game.card.card_logic_expr_2.eval();
nornerio.integrated_client.design.game.card.card_logic_expr_3.eval();
nornerio.integrated_client.design.game.card.card_logic_expr_4.eval();
nornerio.integrated_client.design.game.card.card_logic_expr_5.eval();
nornerio.integrated_client.design.game.card.card_logic_expr_6.eval();
nornerio.integrated_client.design.game.card.card_logic_expr_7.eval();
nornerio.integrated_client.design.game.card.card_logic_expr_8.eval();
nornerio.integrated_client.design.game.card.card_logic_expr_9.eval();
nornerio.integrated_client.design.game.card.card_logic_expr_10.eval();
nornerio.integrated_client.design.game.card.card_logic_expr_11.eval();
nornerio.integrated_client.design.game.card.card_logic_expr_12.eval();
nornerio.integrated_client.design.game.card.card_logic_expr_13.eval();
nornerio.integrated_client.design.game.card.card_logic_expr_14.eval();
}
}
