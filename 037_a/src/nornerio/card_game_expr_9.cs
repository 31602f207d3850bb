/*
 * Registers PassThroughGameStart as the old+delta->new method for the :game-start dispatch value.
 */
using clojure.lang;

namespace nornerio
{
  public static class card_game_expr_9
  {
    public static void eval()
    {
      ((MultiFn) RT.var("nornerio.card-game", "old+delta->new").getRawRoot()).addMethod(Keyword.intern((string) null, "game-start"), (IFn) new PassThroughGameStart());
    }
  }
}
