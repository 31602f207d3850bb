/*
 * Positional factory bound to ->CardsType. Its three arguments go into the constructor in the
 * order require-cnt, type-name, pred, giving a record with no metadata, no extra keys and both
 * hash caches at zero. invoke returns the typed result, and only arity 3 is accepted.
 */
using clojure.lang;
using nornerio.eqw.core;

public class CardsTypeFactory : AFunction, Magic.Function<CardsType, object, object, object>
{
    
    public CardsTypeFactory()
    {
    }
    
    public virtual CardsType invokeTyped(object require_cnt, object type_name, object pred)
    {
        return new CardsType(require_cnt, type_name, pred);
    }
    
    public override object invoke(object require_cnt, object type_name, object pred)
    {
        return this.invokeTyped(require_cnt, type_name, pred);
    }
    
    public override bool HasArity(int arity)
    {
        if (arity != 3)
        {
            return false;
        }
        else
        {
            return true;
        }
    }
}
