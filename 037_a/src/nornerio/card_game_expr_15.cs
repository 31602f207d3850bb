/*
 * Adds PassThroughInvalidGameOps to old+delta->new under invalid-op/game-ops, separate from the
 * op-id/game-ops method.
 */
using clojure.lang;

namespace nornerio
{
  public static class card_game_expr_15
  {
    public static void eval()
    {
      ((MultiFn) RT.var("nornerio.card-game", "old+delta->new").getRawRoot()).addMethod(Keyword.intern("invalid-op", "game-ops"), (IFn) new PassThroughInvalidGameOps());
    }
  }
}
