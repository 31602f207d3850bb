/*
 * Turns each distinct result of vec-any-n into its own onmap. -to-vec flattens om, vec-any-n is
 * called with that vector and n, and set drops equal results. AddAllToEmpty then rebuilds each
 * remaining result from empty-of om.
 */
using clojure.lang;

public class OccurrenceSets : clojure.lang.AFunction
{
    internal static Var SetVar;
    internal static Var EmptyOfVar;
    internal static Var AddOnmapVar;
    internal static Var VecAnyNVar;
    internal static Var ReduceVar;
    internal static Var ToVecVar;
    internal static Var MapVar;
    
    static OccurrenceSets()
    {
        SetVar = RT.var("clojure.core", "set");
        EmptyOfVar = RT.var("norsavel.poker-utils.combination.onmap", "empty-of");
        AddOnmapVar = RT.var("norsavel.poker-utils.combination.onmap", "-add");
        VecAnyNVar = RT.var("norsavel.poker-utils.combination.onmap", "vec-any-n");
        ReduceVar = RT.var("clojure.core", "reduce");
        ToVecVar = RT.var("norsavel.poker-utils.combination.onmap", "-to-vec");
        MapVar = RT.var("clojure.core", "map");
    }
    public OccurrenceSets()
    {
    }
    public override object invoke(object om, object n)
    {
        IFn map = (IFn)MapVar.getRawRoot();
        AddAllToEmpty addAll = new AddAllToEmpty();
        addAll.om = om;
        // set yields a hash set, so the output does not follow vec-any-n's order. Equal results
        // taken from different positions collapse to a single onmap, and map stays lazy over the
        // set.
        return map.invoke((object)addAll, (object)((IFn)SetVar.getRawRoot()).invoke((object)((IFn)VecAnyNVar.getRawRoot()).invoke((object)((IFn)ToVecVar.getRawRoot()).invoke(om),n)));
    }
    public override bool HasArity(int arity)
    {
        if (arity != 2)
        {
            return false;
        }
        return true;
    }
}
