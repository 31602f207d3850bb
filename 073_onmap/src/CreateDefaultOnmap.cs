/*
 * Builds an OnmapDefault from three values: -sorted partially applied to om, a new empty
 * sorted-map, and PersistentArrayMap.EMPTY. invokeTyped does the work and invoke forwards to it,
 * so typed and Clojure callers receive the same kind of object.
 */
using clojure.lang;
using Magic;

public class CreateDefaultOnmap : AFunction, Function<norsavel.poker_utils.combination.onmap.OnmapDefault, object>
{
    internal static Var SortedMapVar;
    internal static Var SortedOnmapVar;
    internal static Var PartialVar;
    
    static CreateDefaultOnmap()
    {
        SortedMapVar = RT.var("clojure.core", "sorted-map");
        SortedOnmapVar = RT.var("norsavel.poker-utils.combination.onmap", "-sorted");
        PartialVar = RT.var("clojure.core", "partial");
    }
    public CreateDefaultOnmap()
    {
    }
    public override norsavel.poker_utils.combination.onmap.OnmapDefault invokeTyped(object om)
    {
        // The partial closes over om, so later calls through this value run (-sorted om ...)
        // without om being passed again.
        return new norsavel.poker_utils.combination.onmap.OnmapDefault((object)((IFn)PartialVar.getRawRoot()).invoke(SortedOnmapVar.getRawRoot(), om), (object)((IFn)SortedMapVar.getRawRoot()).invoke(), PersistentArrayMap.EMPTY);
    }
    public override object invoke(object om)
    {
        return invokeTyped(om);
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
