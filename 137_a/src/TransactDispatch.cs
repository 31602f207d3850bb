/*
 * Dispatch function for a three-argument call (db, entity, opts). It ignores db and opts and
 * returns whatever the entity-type var's current root gives for the entity.
 */
using clojure.lang;
public class TransactDispatch
    : AFunction
{
    internal static Var EntityTypeVar;
    static TransactDispatch()
    {
        TransactDispatch.EntityTypeVar = RT.var("nornerio.prop.db", "entity-type");
    }

    public TransactDispatch()
    {
    }

    public override object invoke(object db, object entity, object opts)
    {
        return ((IFn) TransactDispatch.EntityTypeVar.getRawRoot()).invoke(entity);
    }

    public override bool HasArity(int n)
    {
        if (n != 3)
            return false;
        else
            return true;
    }
}
