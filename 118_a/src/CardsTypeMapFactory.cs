/*
 * Map factory bound to map->CardsType. Input that already implements MapEquivalence is used as it
 * is. Anything else is first poured into an empty array map with into, so a seq of map entries
 * also works. CardsType.create then splits out the three field keys.
 */
using clojure.lang;
using nornerio.eqw.core;

public class CardsTypeMapFactory : AFunction, Magic.Function<CardsType, object>
{
    internal static Var IntoVar;
    
    internal static Var InstanceVar;
    
    static CardsTypeMapFactory()
    {
        IntoVar = RT.var("clojure.core", "into");
        InstanceVar = RT.var("clojure.core", "instance?");
    }
    
    public CardsTypeMapFactory()
    {
    }
    
    public virtual CardsType invokeTyped(object map)
    {
        // CardsType itself does not list MapEquivalence among its interfaces, so a record passed
        // here is copied through into first. The cast fails if into returns something that is not
        // an IPersistentMap.
        return CardsType.create((IPersistentMap)(map is MapEquivalence ? map : ((IFn)IntoVar.getRawRoot()).invoke(PersistentArrayMap.EMPTY, map)));
    }
    
    public override object invoke(object map)
    {
        return this.invokeTyped(map);
    }
    
    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        else
        {
            return true;
        }
    }
}
