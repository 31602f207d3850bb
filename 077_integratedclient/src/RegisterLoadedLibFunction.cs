/*
 * Marks the sync-after-queue namespace as loaded. It does this by adding the namespace's symbol,
 * with its doc string as metadata, to the *loaded-libs* ref.
 */
using Clojure = clojure.lang;

public class RegisterLoadedLibFunction : Clojure.AFunction {
    internal static Clojure.Var CommuteVar;
    internal static Clojure.Var ConjVar;
    internal static Clojure.Var DerefVar;
    
    static RegisterLoadedLibFunction() {
        
        CommuteVar = ((Clojure.Var)Clojure.RT.var("clojure.core", "commute"));
        ConjVar = ((Clojure.Var)Clojure.RT.var("clojure.core", "conj"));
        DerefVar = ((Clojure.Var)Clojure.RT.var("clojure.core", "deref"));
    }
    
    public RegisterLoadedLibFunction() {
    }
    
    public override object invoke() {
        
        // Dereferencing the var gives the ref, and commute conj's the symbol into the set that ref
        // holds. commute must run inside a transaction, so a call made outside one throws.
        // Metadata does not affect set equality, so registering twice keeps the set's existing
        // entry and adds no duplicate.
        return ((Clojure.IFn)(CommuteVar.getRawRoot())).invoke(((Clojure.IFn)(DerefVar.getRawRoot())).invoke(((Clojure.Var)Clojure.RT.var("clojure.core", "*loaded-libs*"))), ConjVar.getRawRoot(), ((Clojure.Symbol)(((Clojure.IObj)(Clojure.Symbol.intern(null, "nornerio.integrated-client.design.game.sync-after-queue"))).withMeta(((Clojure.IPersistentMap)(Clojure.APersistentMap)Clojure.RT.mapUniqueKeys(new object[] {
                                                                                         ((object)(Clojure.Keyword.intern(null, "doc"))),
                                                                                         "排队后，基于SSE消息传送到游戏，展示错误信息，游戏结束后再同步"}))))));
    }
    
    public override bool HasArity(int arity) {
        if (arity != 0) return false;
        return true;
    }
}
