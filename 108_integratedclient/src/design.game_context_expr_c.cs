/*
 * Holds the two zero-argument setup steps of the game-context namespace: one refers clojure.core
 * and requires its libraries with their aliases and referred names, the other adds the namespace
 * symbol to the loaded-libs set.
 */
using clojure.lang;


public class NamespaceRequirer : AFunction {
    
    internal static Var ReferVar;
    
    internal static Var RequireVar;
    
    static NamespaceRequirer() {
        ReferVar = RT.var("clojure.core", "refer");
        RequireVar = RT.var("clojure.core", "require");
    }
    
    public override object invoke() {
        // The empty binding frame is popped in the finally block, so the thread's binding stack
        // stays balanced even when refer or require throws.
        Var.pushThreadBindings(PersistentArrayMap.EMPTY);
        try {
            ((IFn)(ReferVar.getRawRoot())).invoke(Symbol.intern(null, "clojure.core"));
            return ((IFn)(RequireVar.getRawRoot())).invoke(RT.vector(new object[] {
                        Symbol.intern(null, "zalnotia.fun-map"), Keyword.intern(null, "refer"), RT.vector(new object[] {
                                Symbol.intern(null, "fnk"), Symbol.intern(null, "fw")})}), RT.vector(new object[] {
                        Symbol.intern(null, "norsavel.game-protocols.game"), Keyword.intern(null, "as"), Symbol.intern(null, "gp")}), RT.vector(new object[] {
                        Symbol.intern(null, "clojure.set"), Keyword.intern(null, "as"), Symbol.intern(null, "s")}));
        }
        finally {
            Var.popThreadBindings();
        }
    }
    
    /// <summary>
    /// Reports arity 0 only, matching the single invoke overload.
    /// </summary>
    public override bool HasArity(int arity) {
        if ((arity != 0)) {
            return false;
        }
        return true;
    }
}

public class LoadedLibRegistrar : AFunction {
    
    internal static Var CommuteVar;
    
    internal static Var ConjVar;
    
    internal static Var DerefVar;
    
    static LoadedLibRegistrar() {
        CommuteVar = RT.var("clojure.core", "commute");
        ConjVar = RT.var("clojure.core", "conj");
        DerefVar = RT.var("clojure.core", "deref");
    }
    
    public override object invoke() {
        // Derefs the *loaded-libs* var to get its ref and commutes conj onto it; commute only
        // works inside a running transaction, which the caller supplies.
        return ((IFn)(CommuteVar.getRawRoot())).invoke(((IFn)(DerefVar.getRawRoot())).invoke(RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), Symbol.intern(null, "nornerio.integrated-client.design.game-context"));
    }
    
    public override bool HasArity(int arity) {
        if ((arity != 0)) {
            return false;
        }
        return true;
    }
}
