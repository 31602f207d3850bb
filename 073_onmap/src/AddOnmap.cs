/*
 * Merges two onmaps by folding every element of -to-vec of om2 into om1 with -add through reduce.
 */
using clojure.lang;
using Magic;

public class AddOnmap : AFunction
{
    internal static Var AddOnmapVar;
    internal static Var ReduceVar;
    internal static Var ToVecVar;
    
    static AddOnmap()
    {
        AddOnmapVar = RT.var("norsavel.poker-utils.combination.onmap", "-add");
        ReduceVar = RT.var("clojure.core", "reduce");
        ToVecVar = RT.var("norsavel.poker-utils.combination.onmap", "-to-vec");
    }
    public AddOnmap()
    {
    }
    public override object invoke(object om1, object om2)
    {
        // om1 seeds the reduce, so an om2 whose vector is empty returns om1 unchanged. Otherwise
        // -add is called as (-add acc x) once per element, in vector order.
        return ((IFn)ReduceVar.getRawRoot()).invoke(AddOnmapVar.getRawRoot(), om1, (object)((IFn)ToVecVar.getRawRoot()).invoke(om2));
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
