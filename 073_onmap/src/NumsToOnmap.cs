/*
 * Builds an onmap from a collection of nums. It starts from the empty var called with no arguments
 * and folds every num in with -add via reduce.
 */
using clojure.lang;
using Magic;

public class NumsToOnmap : AFunction
{
    internal static Var EmptyOnmapVar;
    internal static Var AddOnmapVar;
    internal static Var ReduceVar;
    
    static NumsToOnmap()
    {
        EmptyOnmapVar = RT.var("norsavel.poker-utils.combination.onmap", "empty");
        AddOnmapVar = RT.var("norsavel.poker-utils.combination.onmap", "-add");
        ReduceVar = RT.var("clojure.core", "reduce");
    }
    public NumsToOnmap()
    {
    }
    public override object invoke(object nums)
    {
        // An empty or null nums returns the fresh empty onmap unchanged. Otherwise -add sees the
        // nums in the order the collection yields them.
        return ((IFn)ReduceVar.getRawRoot()).invoke(AddOnmapVar.getRawRoot(), (object)((IFn)EmptyOnmapVar.getRawRoot()).invoke(), nums);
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
