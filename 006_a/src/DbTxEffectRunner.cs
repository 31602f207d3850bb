/*
 * Returns the :db-tx entry of the map stored under :effect-fns. The result is nil if either level
 * is missing, and the second argument is not read.
 */
using clojure.lang;

public class DbTxEffectRunner : AFunction
{
    static DbTxEffectRunner()
    {
        EffectFnsKey = Keyword.intern(null, "effect-fns");
        DbTxKey = Keyword.intern(null, "db-tx");
    }
    internal static Keyword EffectFnsKey, DbTxKey;
    public override object invoke(object map, object key)
    {
        object effectFns = RT.get(map, EffectFnsKey);
        return DbTxKey.invoke(effectFns);
    }
    public override bool HasArity(int arity)
    {
        if (arity != 2)
            return false;
        return true;
    }
}
