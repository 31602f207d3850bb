/*
 * Refers every public clojure.core var into the current namespace and returns nil. An empty
 * thread-binding frame is pushed first. It is popped in finally, so the binding stack stays
 * balanced even when refer throws.
 */
using Clojure = clojure.lang;

public class ReferCoreFunction : Clojure.AFunction {
    internal static Clojure.Var ReferVar;
    
    static ReferCoreFunction() {
        
        ReferVar = ((Clojure.Var)Clojure.RT.var("clojure.core", "refer"));
    }
    
    public ReferCoreFunction() {
    }
    
    public override object invoke() {
        
        Clojure.Var.pushThreadBindings(Clojure.PersistentArrayMap.EMPTY);
        try {
            ((Clojure.IFn)(ReferVar.getRawRoot())).invoke(Clojure.Symbol.intern(null, "clojure.core"));
            return null;
        }
        finally {
            
            Clojure.Var.popThreadBindings();
        }
    }
    
    public override bool HasArity(int arity) {
        if (arity != 0) return false;
        return true;
    }
}
