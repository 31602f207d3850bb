/*
 * Adds DeclareTakeOverMovesFn under dispatch value :declare-take-over to act-available-moves;
 * registering the same value again replaces the earlier method.
 */
using System;
using clojure.lang;

namespace nornerio
{
    public static class gd_expr_38
    {
        public static void eval()
        {
            ((MultiFn)RT.var("nornerio.gd", "act-available-moves").getRawRoot()).addMethod((object)Keyword.intern((String)null, "declare-take-over"), (IFn)new DeclareTakeOverMovesFn());
        }
    }
}
