/*
 * Predicate on one om value, used by SourceSpanKeys as its filter. It is true when count-om of om
 * equals the number of items that -nums-equal returns for om and 1.
 */
using clojure.lang;

public class SingleNumberCountCheck : AFunction
{
    internal static Var Equals;

    internal static Var CountOnmap;

    internal static Var Count;

    internal static Var NumsEqual;

    static SingleNumberCountCheck()
    {
        Equals = RT.var("clojure.core", "=");
        CountOnmap = RT.var("norsavel.poker-utils.combination.onmap", "count-om");
        Count = RT.var("clojure.core", "count");
        NumsEqual = RT.var("norsavel.poker-utils.combination.onmap", "-nums-equal");
    }

    public override object invoke(object om)
    {
        // RT.count walks the -nums-equal result to count it and treats nil as 0. Clojure = then
        // compares the two counts by numeric value, so an int and a long of the same size are
        // equal.
        return ((IFn)Equals.getRawRoot()).invoke(((IFn)CountOnmap.getRawRoot()).invoke(om), RT.count(((IFn)NumsEqual.getRawRoot()).invoke(om, 1L)));
    }

    public override bool HasArity(int f)
    {
        if (f != 1)
        {
            return false;
        }
        return true;
    }
}
