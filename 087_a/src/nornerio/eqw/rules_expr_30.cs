/*
 * Registers a new EdhRuleFunction as the :edh method of the ->base-rules multimethod.
 */
using System;
using clojure.lang;

namespace nornerio.eqw
{
    public static class rules_expr_30
    {
        public static void eval()
        {
            ((MultiFn)RT.var("nornerio.eqw.rules", "->base-rules").getRawRoot()).addMethod(Keyword.intern((String)null, "edh"), new EdhRuleFunction());
        }
    }
}
