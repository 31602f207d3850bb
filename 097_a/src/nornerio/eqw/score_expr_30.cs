/*
 * Does nothing when run: eval has an empty body and changes no state.
 */
using System.Runtime.Versioning;
using clojure.lang;
using System.Security;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;

namespace nornerio.eqw
{
    public static class score_expr_30
    {
        public static void eval()
        {
        }
    }
}
