/*
 * Registers FlopMovesFn for the dispatch value :flop; the cast needs the var's root to already be
 * the MultiFn bound in gd_expr_23.
 */
using Magic;
using clojure.lang;

namespace nornerio
{
    public static class gd_expr_24
    {
        #region Constants

        #endregion

        public static void eval()
        {
            ((MultiFn)RT.var("nornerio.gd", "act-available-moves").getRawRoot()).addMethod(Keyword.intern(null, "flop"), new FlopMovesFn());
        }
    }
}
