/*
 * Adds a GameOperationUpdate instance to the old+delta->new multimethod under the plain
 * game-operation keyword.
 */
using clojure.lang;

namespace nornerio
{
  public static class card_game_expr_12
  {
    public static void eval()
    {
      ((MultiFn) RT.var("nornerio.card-game", "old+delta->new").getRawRoot()).addMethod(Keyword.intern((string) null, "game-operation"), (IFn) new GameOperationUpdate());
    }
  }
}
