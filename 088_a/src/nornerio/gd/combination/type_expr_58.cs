/*
 * Registers PassMatch as the :pass method of find-type-matches; the MultiFn cast fails unless
 * type_expr_57.eval has run first.
 */
using clojure.lang;

namespace nornerio.gd.combination
{
    public static class type_expr_58
    {
        public static void eval()
        {
            ((MultiFn)RT.var("nornerio.gd.combination.type", "find-type-matches").getRawRoot()).addMethod(Keyword.intern(null, "pass"),
                new PassMatch());
        }
    }
}
