using System;

namespace b
{
    public static class fun_map_expr_9
    {
        /// <summary>
        /// Thread-static, so the retry call site is cached per thread, not shared.
        /// </summary>
        [ThreadStatic]
        internal static Magic.CallSiteZeroArityMember MapExprRetryCallSite;
    }
}
