using clojure.lang;

/// <summary>
/// The body of :f-sync-source, read from the system map m: op-id -&gt; the first sync source that
/// supports it, as a fun-map over m with the source's own entries, so that a source entry written as
/// an fnk (servers kept in the db, say) is worked out against the system.
/// </summary>
public class SyncSourceOfSystem : AFunction
{
    static SyncSourceOfSystem()
    {
        MergeVar = RT.var("clojure.core", "merge");
        SelectKeysVar = RT.var("clojure.core", "select-keys");
        KeysVar = RT.var("clojure.core", "keys");
        FunMapVar = RT.var("zalnotia.fun-map", "fun-map");
    }
    internal static Var MergeVar, SelectKeysVar, KeysVar, FunMapVar;
    internal object FirstSource;
    public override object invoke(object m, object k)
    {
        SourceInSystem pick = new SourceInSystem();
        pick.FirstSource = FirstSource;
        pick.system = m;
        return pick;
    }
    public override bool HasArity(int arity)
    {
        if (arity != 2)
            return false;
        return true;
    }

    public class SourceInSystem : AFunction
    {
        internal object FirstSource;
        internal object system;
        public override object invoke(object opId)
        {
            object source = ((IFn)FirstSource).invoke(opId);
            if (source == null)
                return null;
            object inSystem = ((IFn)MergeVar.getRawRoot()).invoke(((IFn)FunMapVar.getRawRoot()).invoke(system), source);
            return ((IFn)SelectKeysVar.getRawRoot()).invoke(inSystem, ((IFn)KeysVar.getRawRoot()).invoke(source));
        }
        public override bool HasArity(int arity)
        {
            if (arity != 1)
                return false;
            return true;
        }
    }
}
