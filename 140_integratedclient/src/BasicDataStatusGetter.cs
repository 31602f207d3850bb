/*
 * Calls the store function found under :db-kv in the first argument's map, passing the
 * basic-data-status keyword; the second argument is ignored.
 */
using clojure.lang;
public class BasicDataStatusGetter : AFunction {
    internal static Keyword DbKvKey;
    internal static Keyword BasicDataStatusKey;
    static BasicDataStatusGetter() {
        DbKvKey = Keyword.intern(null, "db-kv");
        BasicDataStatusKey = Keyword.intern("nornerio.integrated-client.design.sync-basic-data-after-auth", "basic-data-status");
    }
    public BasicDataStatusGetter() {
    }
    public override object invoke(object fnMap, object args) {
        object dbKv = RT.get(fnMap, DbKvKey);
        // The :db-kv value must be callable; if the key is missing, this call fails on null.
        return ((IFn)dbKv).invoke(BasicDataStatusKey);
    }
    public override bool HasArity(int arity) {
        if (arity != 2) {
            return false;
        }
        return true;
    }
}
