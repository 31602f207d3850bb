/*
 * Per-pair worker for SplitAnyNCombos. It reads major and minor from a pair and calls any-n with
 * minor and the captured m. AddToMajor is mapped over the results, so each one becomes plus of
 * major and that result.
 */
using clojure.lang;

public class PlusAnyNGroups : clojure.lang.AFunction
{
    internal static Var NthVar;
    internal static Var AnyNVar;
    internal static Var MapVar;
    internal static Var PlusVar;
    
    /// <summary>
    /// Must be assigned before invoke. A null m is handed to any-n as is.
    /// </summary>
    internal object m;

    static PlusAnyNGroups()
    {
        NthVar = RT.var("clojure.core", "nth");
        AnyNVar = RT.var("norsavel.poker-utils.combination.onmap", "any-n");
        MapVar = RT.var("clojure.core", "map");
        PlusVar = RT.var("norsavel.poker-utils.combination.onmap", "plus");
    }
    public PlusAnyNGroups()
    {
    }
    public override object invoke(object pair)
    {
        // nth is given null as the default, so missing entries become null instead of an
        // exception.
        object major = ((IFn)NthVar.getRawRoot()).invoke(pair, (object)0L, (object)null);
        object minor = ((IFn)NthVar.getRawRoot()).invoke(pair, (object)1L, (object)null);
        IFn map = (IFn)MapVar.getRawRoot();
        AddToMajor addMajor = new AddToMajor();
        addMajor.major = major;
        return map.invoke((object)addMajor, (object)((IFn)AnyNVar.getRawRoot()).invoke(minor,m));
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
