/*
 * Adds ReadyUpdate to old+delta->new for the plain ready keyword, apart from invalid-op/ready.
 */
using clojure.lang;

namespace nornerio
{
  public static class card_game_expr_20
  {
    public static void eval()
    {
      ((MultiFn) RT.var("nornerio.card-game", "old+delta->new").getRawRoot()).addMethod(Keyword.intern((string) null, "ready"), (IFn) new ReadyUpdate());
    }
  }
}
