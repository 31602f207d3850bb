/*
 * Adds this namespace's symbol, with a doc string in its metadata, to the *loaded-libs* ref, so
 * require treats the namespace as already loaded.
 */
using clojure.lang;

public class LoadedLibsRegistrar : AFunction {
    internal static Var CommuteVar;
    internal static Var ConjVar;
    internal static Var DerefVar;
    static LoadedLibsRegistrar() {
        CommuteVar = RT.var("clojure.core", "commute");
        ConjVar = RT.var("clojure.core", "conj");
        DerefVar = RT.var("clojure.core", "deref");
    }
    public LoadedLibsRegistrar() {
    }
    public override object invoke() {
        // commute works only inside a running transaction, which is why this is invoked through
        // LockingTransaction.runInTransaction. *loaded-libs* holds a set, so repeated calls add no
        // duplicate.
        return ((IFn)CommuteVar.getRawRoot()).invoke(((IFn)DerefVar.getRawRoot()).invoke(RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), (Symbol)((IObj)Symbol.intern((string)null, "nornerio.integrated-client.design.sync-basic-data-after-auth")).withMeta((IPersistentMap)((APersistentMap)RT.mapUniqueKeys(new object[] {Keyword.intern((string)null, "doc"), "C#域授权后，更新auth数据，同步倍场列表等基础数据"}))));
    }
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
