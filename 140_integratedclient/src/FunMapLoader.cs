/*
 * Sets up the namespace's referrals: clojure.core is referred into the current namespace, then the
 * zalnotia.fun-map namespace is required with only fnk referred, and require's result is returned.
 */
using clojure.lang;

public class FunMapLoader : AFunction {
    internal static Var ReferVar;
    internal static Var RequireVar;
    static FunMapLoader() {
        ReferVar = RT.var("clojure.core", "refer");
        RequireVar = RT.var("clojure.core", "require");
    }
    public FunMapLoader() {
    }
    public override object invoke() {
        // Pairs with popThreadBindings in the finally block, so the thread binding stack is
        // restored even if refer or require throws.
        Var.pushThreadBindings((Associative)PersistentArrayMap.EMPTY);
        try {
            ((IFn)ReferVar.getRawRoot()).invoke(Symbol.intern((string)null, "clojure.core"));
            return ((IFn)RequireVar.getRawRoot()).invoke((APersistentVector)RT.vector(new object[] {Symbol.intern((string)null, "zalnotia.fun-map"), Keyword.intern((string)null, "refer"), (APersistentVector)RT.vector(new object[] {Symbol.intern((string)null, "fnk")})}));
        }
        finally {
            Var.popThreadBindings();
        }
    }
    /// <summary>
    /// Reports only the zero-argument form.
    /// </summary>
    public override bool HasArity(int arity) {
        switch (arity) {
            case 0 : {
                return true;
            }
            default : {
                return false;
            }
        }
    }
}
