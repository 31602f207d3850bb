/*
 * Adds DeclareAddBaseScoreMovesFn under dispatch value :declare-add-base-score to
 * act-available-moves; the cast throws unless that var's root is a MultiFn.
 */
using System;
using clojure.lang;

namespace nornerio
{
    public static class gd_expr_37
    {
        public static void eval()
        {
            ((MultiFn)RT.var("nornerio.gd", "act-available-moves").getRawRoot()).addMethod((object)Keyword.intern((String)null, "declare-add-base-score"), (IFn)new DeclareAddBaseScoreMovesFn());
        }
    }
}
