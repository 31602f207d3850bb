/*
 * Registers a RefuseTributeAct instance as the :refuse-tribute method of the advance multimethod.
 */
using clojure.lang;

namespace nornerio
{
    public static class gd_expr_67
    {
        public static void eval()
        {
            ((MultiFn) RT.var("nornerio.gd", "advance").getRawRoot()).addMethod(Keyword.intern(null, "refuse-tribute"),
                new RefuseTributeAct());
        }
    }
}
