using clojure.lang;
using Magic;
//design/game/card/card_logic.clj
public static class GameExpressionLoader {

/// <summary>
/// Evaluates the protocol expression first, then card-logic expressions zero to fourteen in order,
/// so that each var is interned and defined before later expressions refer to it.
/// </summary>
public static void Initialize(){
a.integrated_client.design.game_protocol_expr_1.eval();
a.integrated_client.design.game.card.card_logic_expr_0.eval();
a.integrated_client.design.game.card.card_logic_expr_1.eval();
a.integrated_client.design.game.card.card_logic_expr_2.eval();
a.integrated_client.design.game.card.card_logic_expr_3.eval();
a.integrated_client.design.game.card.card_logic_expr_4.eval();
a.integrated_client.design.game.card.card_logic_expr_5.eval();
a.integrated_client.design.game.card.card_logic_expr_6.eval();
a.integrated_client.design.game.card.card_logic_expr_7.eval();
a.integrated_client.design.game.card.card_logic_expr_8.eval();
a.integrated_client.design.game.card.card_logic_expr_9.eval();
a.integrated_client.design.game.card.card_logic_expr_10.eval();
a.integrated_client.design.game.card.card_logic_expr_11.eval();
a.integrated_client.design.game.card.card_logic_expr_12.eval();
a.integrated_client.design.game.card.card_logic_expr_13.eval();
a.integrated_client.design.game.card.card_logic_expr_14.eval();
}
}
