/// <summary>
/// Returns the lazy sequence of Items applied to each element of the given collection, so Items
/// must be a one-argument function; SmallerSingleFinder uses it to turn one hand into its ranks.
/// </summary>
public class MapWithFixedFunction : clojure.lang.AFunction
{
    internal static clojure.lang.Var MapVar;
    internal object Items;
    public override object invoke(object cards)
    {
	return ((clojure.lang.IFn)MapVar.getRawRoot()).invoke(Items, cards);
    }
    public override bool HasArity(int arity)
    {
	if(arity!=1)
	return false;
	return true;
    }
    static MapWithFixedFunction()
    {
	MapVar=(clojure.lang.RT.@var("clojure.core", "map"));
    }
}
