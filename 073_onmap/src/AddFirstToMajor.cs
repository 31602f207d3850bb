/*
 * Combines the captured major with element 0 of each pair via plus, and ignores element 1.
 * SplitOnMapFn maps it over split-on results.
 */
using clojure.lang;

public class AddFirstToMajor : clojure.lang.AFunction
{
    internal static Var FirstVar;
    internal static Var PlusVar;
    
    /// <summary>
    /// Set by SplitOnMapFn before mapping. Until then it is null and is passed to plus as is.
    /// </summary>
    internal object major;

    static AddFirstToMajor()
    {
        FirstVar = RT.var("clojure.core", "first");
        PlusVar = RT.var("norsavel.poker-utils.combination.onmap", "plus");
    }
    public AddFirstToMajor()
    {
    }
    public override object invoke(object split)
    {
        return ((IFn)PlusVar.getRawRoot()).invoke(major, (object)((IFn)FirstVar.getRawRoot()).invoke(split));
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
