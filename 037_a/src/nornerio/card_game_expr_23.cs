/*
 * Registers ManagedUpdate as the old+delta->new method for the :managed dispatch value.
 */
using clojure.lang;

namespace nornerio
{
  public static class card_game_expr_23
  {
    public static void eval()
    {
      ((MultiFn) RT.var("nornerio.card-game", "old+delta->new").getRawRoot()).addMethod(Keyword.intern((string) null, "managed"), (IFn) new ManagedUpdate());
    }
  }
}
