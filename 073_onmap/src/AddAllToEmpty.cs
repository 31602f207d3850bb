/*
 * Builds an onmap from a collection of nums. It starts from empty-of applied to the captured om
 * and adds each num with -add through reduce.
 */
using clojure.lang;

public class AddAllToEmpty : clojure.lang.AFunction
{
    internal static Var EmptyOfVar;
    internal static Var AddOnmapVar;
    internal static Var ReduceVar;
    
    /// <summary>
    /// Must be assigned before invoke. OccurrenceSets sets it to its own om.
    /// </summary>
    internal object om;

    static AddAllToEmpty()
    {
        EmptyOfVar = RT.var("norsavel.poker-utils.combination.onmap", "empty-of");
        AddOnmapVar = RT.var("norsavel.poker-utils.combination.onmap", "-add");
        ReduceVar = RT.var("clojure.core", "reduce");
    }
    public AddAllToEmpty()
    {
    }
    public override object invoke(object nums)
    {
        // The vars are looked up once, in the static constructor, but getRawRoot is read on every
        // call, so a redefined root takes effect at once.
        return ((IFn)ReduceVar.getRawRoot()).invoke(AddOnmapVar.getRawRoot(), (object)((IFn)EmptyOfVar.getRawRoot()).invoke(om),nums);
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
