/*
 * Lifts a one-state step to a whole level: invoking it mapcats the captured step over coll and
 * joins the lazy results. IterateCombinations sets step before handing it to iterate.
 */
using clojure.lang;

public class MapcatStep : clojure.lang.AFunction
{
    internal static Var MapcatVar;
    
    internal object step;
    
    static MapcatStep()
    {
        MapcatVar = RT.var("clojure.core", "mapcat");
    }
    public MapcatStep()
    {
    }
    public override object invoke(object coll)
    {
        return ((IFn)MapcatVar.getRawRoot()).invoke(step,coll);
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
