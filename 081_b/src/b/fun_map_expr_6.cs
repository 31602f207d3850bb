using System;

namespace b
{
    public static class fun_map_expr_6
    {
        /// <summary>
        /// Each thread keeps its own call-site slot, so threads never share a cached member lookup.
        /// </summary>
        [ThreadStatic]
        internal static Magic.CallSiteZeroArityMember MapExprCallSite;
    }
}
