/*
 * Defines touch in zalnotia.fun-map: eval binds its var to a TouchFn with arglists [m] and a doc
 * string, and TouchFn passes its one argument to a per-thread call site for the touch member.
 */
using System;
using clojure.lang;

namespace zalnotia
{
    public static class fun_map_expr_9
    {
        /// <summary>
        /// Thread-static, so the retry call site is cached per thread, not shared.
        /// </summary>
        [ThreadStatic]
        internal static Magic.CallSiteZeroArityMember MapExprRetryCallSite;

        public static void eval() {
            Var v = RT.var("zalnotia.fun-map", "touch");
            v.bindRoot(new TouchFn());
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[]{RT.vector(Symbol.intern(null, "m"))}), Keyword.intern(null, "doc"), "Works out every value of a fun-map once and gives the map."));
        }
    }
}

public class TouchFn : AFunction {
    public override object invoke(object m) {
        // The ThreadStatic slot is null on any thread that has not called yet, so it is created
        // lazily here instead of once.
        if ((object)zalnotia.fun_map_expr_9.MapExprRetryCallSite == null) {
            zalnotia.fun_map_expr_9.MapExprRetryCallSite = new Magic.CallSiteZeroArityMember("touch");
        }
        return zalnotia.fun_map_expr_9.MapExprRetryCallSite.Invoke(m);
    }
    public override bool HasArity(int arity) {
        return arity == 1;
    }
}
