/*
 * Per-pair worker for NAnyMSplitPlus. From a [major minor] pair it calls n-any-m with minor and
 * the captured m and p. Each result is then combined with major through AddMajor and plus.
 */
using clojure.lang;

public class NAnyMMapPlus : clojure.lang.AFunction
{
    internal static Var NAnyMVar;
    internal static Var NthVar;
    internal static Var MapVar;
    internal static Var PlusVar;
    
    /// <summary>
    /// m and p must be assigned before invoke. They are passed unchanged to n-any-m.
    /// </summary>
    internal object m;

    internal object p;
    
    static NAnyMMapPlus()
    {
        NAnyMVar = RT.var("norsavel.poker-utils.combination.onmap", "n-any-m");
        NthVar = RT.var("clojure.core", "nth");
        MapVar = RT.var("clojure.core", "map");
        PlusVar = RT.var("norsavel.poker-utils.combination.onmap", "plus");
    }
    public NAnyMMapPlus()
    {
    }
    public override object invoke(object pair)
    {
        // nth gets a null default, so a pair with fewer than two entries passes null for the
        // missing side instead of throwing.
        object major = ((IFn)NthVar.getRawRoot()).invoke(pair, (object)0L, (object)null);
        object minor = ((IFn)NthVar.getRawRoot()).invoke(pair, (object)1L, (object)null);
        IFn map = (IFn)MapVar.getRawRoot();
        AddMajor addMajor = new AddMajor();
        addMajor.major = major;
        return map.invoke((object)addMajor, (object)((IFn)NAnyMVar.getRawRoot()).invoke(minor, m, p));
    }
    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}
