/*
 * Registers PlayAvailableMovesFn as the :play method of the act-available-moves multimethod, whose
 * root must already be a MultiFn.
 */
using System;
using clojure.lang;

namespace nornerio
{
    public static class gd_expr_35
    {
        public static void eval()
        {
            ((MultiFn)RT.var("nornerio.gd", "act-available-moves").getRawRoot()).addMethod((object)Keyword.intern((String)null, "play"), (IFn)new PlayAvailableMovesFn());
        }
    }
}
