public class LoadedLibsUpdater : global::clojure.lang.AFunction
{
    internal static global::clojure.lang.Var DerefVar;
    internal static global::clojure.lang.Var CommuteVar;
    internal static global::clojure.lang.Var ConjVar;
    static LoadedLibsUpdater()
    {
        DerefVar = global::clojure.lang.RT.var("clojure.core", "deref");
        CommuteVar = global::clojure.lang.RT.var("clojure.core", "commute");
        ConjVar = global::clojure.lang.RT.var("clojure.core", "conj");
    }
    public LoadedLibsUpdater()
    {
    }
    public override object invoke()
    {
        // The var is looked up on every call and dereferenced to get the ref itself, which commute
        // then updates.
        return ((global::clojure.lang.IFn)global::LoadedLibsUpdater.CommuteVar.getRawRoot()).invoke(((global::clojure.lang.IFn)global::LoadedLibsUpdater.DerefVar.getRawRoot()).invoke(global::clojure.lang.RT.var("clojure.core", "*loaded-libs*")), global::LoadedLibsUpdater.ConjVar.getRawRoot(), global::clojure.lang.Symbol.intern(null, "nornerio.eqw.rules"));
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
