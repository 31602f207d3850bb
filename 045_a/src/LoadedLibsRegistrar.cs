using clojure.lang;

public class LoadedLibsRegistrar : AFunction
{
    static LoadedLibsRegistrar()
    {
        DerefVar = RT.var("clojure.core", "deref");
        CommuteVar = RT.var("clojure.core", "commute");
        ConjVar = RT.var("clojure.core", "conj");
    }

    public LoadedLibsRegistrar()
    {
    }

    static internal global::clojure.lang.Var DerefVar;

    static internal global::clojure.lang.Var CommuteVar;

    static internal global::clojure.lang.Var ConjVar;

    public override object invoke()
    {
        // commute works only inside a running STM transaction, so this must run as a transaction
        // body; conj is the commuted function.
        return ((IFn)(CommuteVar.getRawRoot())).invoke(((IFn)(DerefVar.getRawRoot())).invoke(RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), (object)(Symbol)((IObj)(Symbol.intern(null, "nornerio.eqw"))).withMeta(RT.mapUniqueKeys((object)Keyword.intern(null, "doc"), (object)"二七王类型游戏逻辑实现")));
    }

    public override bool HasArity(int c)
    {
        if (c != 0)
        {
            return false;
        }

        return true;
    }

}
