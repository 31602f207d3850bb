/*
 * Registers PassThroughGameLatest under the namespaced dispatch value :invalid-op/game-latest in
 * old+delta->new.
 */
using clojure.lang;

namespace nornerio
{
  public static class card_game_expr_8
  {
    public static void eval()
    {
      ((MultiFn) RT.var("nornerio.card-game", "old+delta->new").getRawRoot()).addMethod(Keyword.intern("invalid-op", "game-latest"), (IFn) new PassThroughGameLatest());
    }
  }
}
