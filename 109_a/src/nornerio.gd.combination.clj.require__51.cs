/// <summary>
/// Refers clojure.core into the current namespace. It then requires clojure.core.protocols as
/// proto, nornerio.gd.combination.type as ct and nornerio.gd.combination.strength as cs, and
/// returns require's result. refer acts on *ns*, so this must run after in-ns has made
/// nornerio.gd.combination current, as robot_expr_0 does. An empty thread-binding frame is pushed
/// and popped in finally, so the thread's binding stack is restored even when refer or require
/// throws.
/// </summary>
public class CoreRequireLoader : clojure.lang.AFunction {
    internal static clojure.lang.Var ReferVar;
    internal static clojure.lang.Var RequireVar;
    static CoreRequireLoader() {
        ReferVar = clojure.lang.RT.@var("clojure.core", "refer");
        RequireVar = clojure.lang.RT.@var("clojure.core", "require");
    }
    public CoreRequireLoader() {
    }
    public override object invoke() {
        clojure.lang.Var.pushThreadBindings((clojure.lang.Associative)(object)clojure.lang.PersistentArrayMap.EMPTY);
        try {
            ((clojure.lang.IFn)ReferVar.getRawRoot()).invoke((object)clojure.lang.Symbol.intern((string)null, "clojure.core"));
            return ((clojure.lang.IFn)RequireVar.getRawRoot()).invoke((object)(clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern((string)null, "clojure.core.protocols"), clojure.lang.Keyword.intern((string)null, "as"), clojure.lang.Symbol.intern((string)null, "proto")}), (object)(clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern((string)null, "nornerio.gd.combination.type"), clojure.lang.Keyword.intern((string)null, "as"), clojure.lang.Symbol.intern((string)null, "ct")}), (object)(clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern((string)null, "nornerio.gd.combination.strength"), clojure.lang.Keyword.intern((string)null, "as"), clojure.lang.Symbol.intern((string)null, "cs")}));
        } finally {
            clojure.lang.Var.popThreadBindings();
        }
    }
    public override bool HasArity(int arity) {
        if (arity != 0) {
            return false;
        }
        return true;
    }
}
