/*
 * Registers CountdownUpdate as the old+delta->new method for the :countdown dispatch value.
 */
using clojure.lang;

namespace nornerio
{
  public static class card_game_expr_18
  {
    public static void eval()
    {
      ((MultiFn) RT.var("nornerio.card-game", "old+delta->new").getRawRoot()).addMethod(Keyword.intern((string) null, "countdown"), (IFn) new CountdownUpdate());
    }
  }
}
