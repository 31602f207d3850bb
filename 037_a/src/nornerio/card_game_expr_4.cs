/*
 * Registers DefaultNullUpdate under the :default dispatch value, the usual multimethod fallback.
 */
using clojure.lang;

namespace nornerio
{
  public static class card_game_expr_4
  {
    public static void eval()
    {
      ((MultiFn) RT.var("nornerio.card-game", "old+delta->new").getRawRoot()).addMethod(Keyword.intern((string) null, "default"), (IFn) new DefaultNullUpdate());
    }
  }
}
