/*
 * Registers GameMoneyChangesUpdate under the namespaced dispatch value :op-id/game-money-changes
 * in old+delta->new.
 */
using clojure.lang;

namespace nornerio
{
  public static class card_game_expr_17
  {
    public static void eval()
    {
      ((MultiFn) RT.var("nornerio.card-game", "old+delta->new").getRawRoot()).addMethod(Keyword.intern("op-id", "game-money-changes"), (IFn) new GameMoneyChangesUpdate());
    }
  }
}
