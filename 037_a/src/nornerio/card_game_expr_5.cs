/*
 * Registers PassThroughQueueSucc as the old+delta->new method for the :queue-succ dispatch value.
 */
using clojure.lang;

namespace nornerio
{
  public static class card_game_expr_5
  {
    public static void eval()
    {
      ((MultiFn) RT.var("nornerio.card-game", "old+delta->new").getRawRoot()).addMethod(Keyword.intern((string) null, "queue-succ"), (IFn) new PassThroughQueueSucc());
    }
  }
}
