/*
 * Returns the first of each element of the nth entry of any-of applied to v, or an empty vector
 * when v has no elements.
 */
using clojure.lang;

public class MapAnyNth : clojure.lang.AFunction
{
    internal static Var NthVar;
    internal static Var AnyOfVar;
    internal static Var FirstVar;
    internal static Var SeqVar;
    internal static Var MapVar;
    
    static MapAnyNth()
    {
        NthVar = RT.var("clojure.core", "nth");
        AnyOfVar = RT.var("norsavel.poker-utils.combination.onmap", "any-of");
        FirstVar = RT.var("clojure.core", "first");
        SeqVar = RT.var("clojure.core", "seq");
        MapVar = RT.var("clojure.core", "map");
    }
    public MapAnyNth()
    {
    }
    public override object invoke(object v, object n)
    {
        // seq returns null for both a null and an empty v, so either case skips any-of and yields
        // []. nth is given no default, so an n past the end of any-of's result throws rather than
        // returning null.
        return (object)(clojure.lang.ISeq)(object)((IFn)SeqVar.getRawRoot()).invoke(v) != null ? (object)((IFn)MapVar.getRawRoot()).invoke(FirstVar.getRawRoot(),(object)((IFn)NthVar.getRawRoot()).invoke((object)((IFn)AnyOfVar.getRawRoot()).invoke(v), n)) : PersistentVector.EMPTY;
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
