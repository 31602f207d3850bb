/*
 * Per-pair worker for SplitOnSetVec. It takes a [major minor] pair and splits minor again with
 * split-on and m. AddFirstToMajor is mapped over those second splits, so each yields plus of major
 * and the first element of the second split.
 */
using clojure.lang;

public class SplitOnMapFn : clojure.lang.AFunction
{
    internal static Var NthVar;
    internal static Var FirstVar;
    internal static Var SplitOnVar;
    internal static Var MapVar;
    internal static Var PlusVar;
    
    /// <summary>
    /// Copied from SplitOnSetVec's m before the closure is mapped.
    /// </summary>
    internal object m;

    static SplitOnMapFn()
    {
        NthVar = RT.var("clojure.core", "nth");
        FirstVar = RT.var("clojure.core", "first");
        SplitOnVar = RT.var("norsavel.poker-utils.combination.onmap", "split-on");
        MapVar = RT.var("clojure.core", "map");
        PlusVar = RT.var("norsavel.poker-utils.combination.onmap", "plus");
    }
    public SplitOnMapFn()
    {
    }
    public override object invoke(object pair)
    {
        // nth gets a null default, so a short pair yields nulls instead of an exception.
        object major = ((IFn)NthVar.getRawRoot()).invoke(pair, (object)0L, (object)null);
        object minor = ((IFn)NthVar.getRawRoot()).invoke(pair, (object)1L, (object)null);
        IFn map = (IFn)MapVar.getRawRoot();
        AddFirstToMajor addFirst = new AddFirstToMajor();
        addFirst.major = major;
        return map.invoke((object)addFirst, (object)((IFn)SplitOnVar.getRawRoot()).invoke(minor,m));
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
