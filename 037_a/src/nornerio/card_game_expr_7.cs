/*
 * Registers PassThroughInvalidQueue under the namespaced dispatch value :invalid-op/invalid-queue
 * in old+delta->new.
 */
using clojure.lang;

namespace nornerio
{
  public static class card_game_expr_7
  {
    public static void eval()
    {
      ((MultiFn) RT.var("nornerio.card-game", "old+delta->new").getRawRoot()).addMethod(Keyword.intern("invalid-op", "invalid-queue"), (IFn) new PassThroughInvalidQueue());
    }
  }
}
