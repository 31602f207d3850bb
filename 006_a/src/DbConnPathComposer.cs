/*
 * Builds (comp (partial apply db-kv) f-req->db-conn-path) from the map argument. Only the map
 * argument is read.
 */
using clojure.lang;

public class DbConnPathComposer : AFunction
{
    static DbConnPathComposer()
    {
        DbKvKey = Keyword.intern(null, "db-kv");
        FReqToDbConnPathKey = Keyword.intern(null, "f-req->db-conn-path");
        PartialVar = RT.var("clojure.core", "partial");
        ComposeVar = RT.var("clojure.core", "comp");
        ApplyVar = RT.var("clojure.core", "apply");
    }
    internal static Keyword DbKvKey, FReqToDbConnPathKey;
    internal static Var PartialVar, ComposeVar, ApplyVar;
    public override object invoke(object map, object key)
    {
        object toConnPath = RT.get(map, FReqToDbConnPathKey);
        object dbKv = RT.get(map, DbKvKey);
        // When the composed function is called with a request, f-req->db-conn-path runs first. If
        // it returns [:a :b], the call becomes (db-kv :a :b).
        return ((IFn)ComposeVar.getRawRoot()).invoke(((IFn)PartialVar.getRawRoot()).invoke(ApplyVar.getRawRoot(), dbKv), toConnPath);
    }
    public override bool HasArity(int arity)
    {
        if (arity != 2)
            return false;
        return true;
    }
}
