/*
 * Registers GameLatestReadyUpdate under the namespaced dispatch value
 * :nornerio.card-game/game-latest-ready in old+delta->new.
 */
using clojure.lang;

namespace nornerio
{
  public static class card_game_expr_21
  {
    public static void eval()
    {
      ((MultiFn) RT.var("nornerio.card-game", "old+delta->new").getRawRoot()).addMethod(Keyword.intern("nornerio.card-game", "game-latest-ready"), (IFn) new GameLatestReadyUpdate());
    }
  }
}
