public class LoadedLibsUpdate : clojure.lang.AFunction {
    internal static clojure.lang.Var CommuteVar;
    internal static clojure.lang.Var ConjVar;
    internal static clojure.lang.Var DerefVar;
    static LoadedLibsUpdate()
    {
        CommuteVar = clojure.lang.RT.var("clojure.core", "commute");
        ConjVar = clojure.lang.RT.var("clojure.core", "conj");
        DerefVar = clojure.lang.RT.var("clojure.core", "deref");
    }
    public LoadedLibsUpdate()
    {
    }
    public override object invoke()
    {
        // deref of the var yields the ref itself, not its set; commute then applies conj to the
        // ref's value inside the running transaction.
        return ((clojure.lang.IFn)CommuteVar.getRawRoot()).invoke((object)((clojure.lang.IFn)DerefVar.getRawRoot()).invoke((object)clojure.lang.RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), (object)(clojure.lang.Symbol)(object)((clojure.lang.IObj)(object)clojure.lang.Symbol.intern((string)null, "nornerio.gd.robot")).withMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[] {
            clojure.lang.Keyword.intern((string)null, "doc"), "机器人代打的逻辑"
        })));
    }
    public override bool HasArity(int arity)
    {
        if (arity != 0)
        {
            return false;
        }
        return true;
    }
}
