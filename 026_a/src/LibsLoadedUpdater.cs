using Magic;
public class LibsLoadedUpdater : clojure.lang.AFunction {
    internal static clojure.lang.Var DerefVar;
    internal static clojure.lang.Var CommuteVar;
    internal static clojure.lang.Var ConjVar;
    static LibsLoadedUpdater () {
        DerefVar = clojure.lang.RT.var("clojure.core", "deref");
        CommuteVar = clojure.lang.RT.var("clojure.core", "commute");
        ConjVar = clojure.lang.RT.var("clojure.core", "conj");
    }
    public LibsLoadedUpdater () {
    }
    /// <summary>
    /// commute only works inside a running transaction, so this must be invoked within one. The
    /// *loaded-libs* var is resolved by name on each call rather than kept in a static field.
    /// </summary>
    public override object invoke () {
        return ((clojure.lang.IFn)CommuteVar.getRawRoot ()).invoke (((clojure.lang.IFn)DerefVar.getRawRoot ()).invoke (clojure.lang.RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot (), ((clojure.lang.IObj)clojure.lang.Symbol.intern (null, "nornerio.eqw.bidding")).withMeta ((clojure.lang.IPersistentMap)((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys (clojure.lang.Keyword.intern (null, "doc"), "叫分阶段的相关代码"))));
    }
    public override bool HasArity (int arity) {
        if (arity != 0) {
            return false;
        }
        return true;
    }
}
