/*
 * Wraps one value as the map {:cards value} by assoc onto an empty array map; setup maps it over
 * the sorted hands to build each player record.
 */
using Magic;
using clojure.lang;


public class CardsAssocFn : AFunction
{
    static Keyword CardsKey;

    static Var AssocVar;

    static CardsAssocFn()
    {
        CardsKey = Keyword.intern(null, "cards");
        AssocVar = RT.var("clojure.core", "assoc");
    }

    public CardsAssocFn()
    {
    }

    public override object invoke(object i)
    {
        return ((IFn)AssocVar.getRawRoot()).invoke(PersistentArrayMap.EMPTY, CardsKey, i);
    }

    public override bool HasArity(int i)
    {
        if (i != 1)
        {
            return false;
        }
        return true;
    }
}
