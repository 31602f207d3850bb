/*
 * Subtracts one onmap from another by folding each element of -to-vec of om2 into om1 with
 * -remove.
 */
using clojure.lang;
using Magic;

public class RemoveOnmap : AFunction
{
    internal static Var RemoveOnmapVar;
    internal static Var ReduceVar;
    internal static Var ToVecVar;
    
    static RemoveOnmap()
    {
        RemoveOnmapVar = RT.var("norsavel.poker-utils.combination.onmap", "-remove");
        ReduceVar = RT.var("clojure.core", "reduce");
        ToVecVar = RT.var("norsavel.poker-utils.combination.onmap", "-to-vec");
    }
    public RemoveOnmap()
    {
    }
    public override object invoke(object om1, object om2)
    {
        // om1 seeds the reduce, so an empty om2 returns om1. If -to-vec of om2 is [4 4], -remove
        // is called twice with 4, in that order.
        return ((IFn)ReduceVar.getRawRoot()).invoke(RemoveOnmapVar.getRawRoot(), om1, (object)((IFn)ToVecVar.getRawRoot()).invoke(om2));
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
