/*
 * Registers PassThroughInGames under the namespaced dispatch value :op-id/in-games in
 * old+delta->new.
 */
using clojure.lang;

namespace nornerio
{
  public static class card_game_expr_6
  {
    public static void eval()
    {
      ((MultiFn) RT.var("nornerio.card-game", "old+delta->new").getRawRoot()).addMethod(Keyword.intern("op-id", "in-games"), (IFn) new PassThroughInGames());
    }
  }
}
