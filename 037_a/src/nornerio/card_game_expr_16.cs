/*
 * Registers GameMoneyChangeUpdate as the old+delta->new method for the :game-money-change dispatch
 * value.
 */
using clojure.lang;

namespace nornerio
{
  public static class card_game_expr_16
  {
    public static void eval()
    {
      ((MultiFn) RT.var("nornerio.card-game", "old+delta->new").getRawRoot()).addMethod(Keyword.intern((string) null, "game-money-change"), (IFn) new GameMoneyChangeUpdate());
    }
  }
}
