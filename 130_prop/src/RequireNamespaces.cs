/*
 * Zero-argument setup step that effect_expr_0 runs right after in-ns. Both calls therefore act on
 * nornerio.prop.effect.impl, the namespace that is current at that moment.
 */
using System.Reflection.Emit;

using RT = clojure.lang.RT;
using Var = clojure.lang.Var;
using Namespace = clojure.lang.Namespace;
using Symbol = clojure.lang.Symbol;
using Keyword = clojure.lang.Keyword;
using APersistentMap = clojure.lang.APersistentMap;
using PersistentArrayMap = clojure.lang.PersistentArrayMap;
using LispReader = clojure.lang.LispReader;

public class RequireNamespaces : clojure.lang.AFunction {
    internal static readonly Var ReferVar;
    internal static readonly Var RequireVar;

    static RequireNamespaces() {
        ReferVar = RT.var("clojure.core", "refer");
        RequireVar = RT.var("clojure.core", "require");
    }

    public RequireNamespaces() {}

    /// <summary>
    /// Refers clojure.core and loads nornerio.prop.utils as utils, whose begin-of the duration
    /// handler calls.
    /// </summary>
    public override object invoke() {
        ((clojure.lang.IFn)ReferVar.getRawRoot()).invoke(Symbol.intern((string)null, "clojure.core"));
        // The vector [nornerio.prop.utils :as utils] is the same libspec a ns form would pass.
        // require loads the namespace only if it is not yet in *loaded-libs*, and it adds the
        // alias to the current namespace. Its return value becomes this function's result.
        return ((clojure.lang.IFn)RequireVar.getRawRoot()).invoke(clojure.lang.RT.vector(new object[]{Symbol.intern((string)null, "nornerio.prop.utils"), Keyword.intern((string)null, "as"), Symbol.intern((string)null, "utils")}));
    }

    public override bool HasArity(int k) {
        if(k != 0)
            return false;

        return true;
    }
}
