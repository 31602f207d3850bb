/*
 * Registers CampScoreFunction as the :camp method of the single-rule-points multimethod, which
 * ApplyRuleFunction calls for each rule.
 */
using System.Runtime.Versioning;
using clojure.lang;
using System.Security;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;

namespace nornerio.eqw
{
    public static class score_expr_29
    {
        public static void eval()
        {
            ((MultiFn)(RT.var("nornerio.eqw.score", "single-rule-points").getRawRoot())).addMethod(Keyword.intern((string)null, "camp"), (IFn)new CampScoreFunction());
        }
    }
}
