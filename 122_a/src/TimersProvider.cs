/*
 * Looks up :db-kv in the given map and calls that value with the :timers keyword, returning its
 * result. The second argument is ignored, and HasArity accepts only two arguments.
 */
using System;
using clojure.lang;

[Serializable]
public class TimersProvider : AFunction {
    internal static Keyword DbKvKey;
    internal static Keyword TimersKey;

    static TimersProvider() {
        DbKvKey = Keyword.intern(null, "db-kv");
        TimersKey = Keyword.intern(null, "timers");
    }

    public TimersProvider() {
    }

    public override object invoke(object funMap, object key) {
        object dbKv = RT.get(funMap, DbKvKey);
        return ((IFn)dbKv).invoke(TimersKey);
    }

    public override bool HasArity(int arity) {
            if (arity != 2)
            return false;
        return true;
    }
}
