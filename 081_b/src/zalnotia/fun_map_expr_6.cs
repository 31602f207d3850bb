/*
 * Defines halt! in zalnotia.fun-map: eval binds its var to a HaltFn with arglists [m] and a doc
 * string, and HaltFn sends its one argument to a cached call site for the halt_BANG_ member.
 */
using System;
using clojure.lang;

namespace zalnotia
{
    public static class fun_map_expr_6
    {
        /// <summary>
        /// Each thread keeps its own call-site slot, so threads never share a cached member lookup.
        /// </summary>
        [ThreadStatic]
        internal static Magic.CallSiteZeroArityMember MapExprCallSite;

        public static void eval() {
            Var v = RT.var("zalnotia.fun-map", "halt!");
            v.bindRoot(new HaltFn());
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[]{RT.vector(Symbol.intern(null, "m"))}), Keyword.intern(null, "doc"), "Halts the Haltable values a fun-map holds."));
        }
    }
}

public class HaltFn : AFunction {
    public override object invoke(object m) {
        // ThreadStatic fields start null on each thread, so every thread builds its own call site
        // on its first call here.
        if ((object)zalnotia.fun_map_expr_6.MapExprCallSite == null) {
            zalnotia.fun_map_expr_6.MapExprCallSite = new Magic.CallSiteZeroArityMember("halt_BANG_");
        }
        return zalnotia.fun_map_expr_6.MapExprCallSite.Invoke(m);
    }
    public override bool HasArity(int arity) {
        return arity == 1;
    }
}
