/*
 * Adds GameOpsUpdate to old+delta->new under op-id/game-ops, a keyword distinct from
 * invalid-op/game-ops.
 */
using clojure.lang;

namespace nornerio
{
  public static class card_game_expr_13
  {
    public static void eval()
    {
      ((MultiFn) RT.var("nornerio.card-game", "old+delta->new").getRawRoot()).addMethod(Keyword.intern("op-id", "game-ops"), (IFn) new GameOpsUpdate());
    }
  }
}
