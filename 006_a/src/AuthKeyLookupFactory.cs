/*
 * A two-argument function object that casts its first argument to IObj and hands both arguments to
 * invokeTyped. The static constructor interns the keywords held in the static fields, including
 * :db-kv, :auth and the line, column and source-span keys.
 */
using clojure.lang;
using Magic;

public partial class AuthKeyLookupFactory : AFunction, Function<IObj, object, object>
{
    static AuthKeyLookupFactory()
    {
        DbKvKey = Keyword.intern(null, "db-kv");
        StartLineKey = Keyword.intern(null, "start-line");
        SourceSpanKey = Keyword.intern(null, "source-span");
        EndColumnKey = Keyword.intern(null, "end-column");
        AuthKey = Keyword.intern(null, "auth");
        ColumnKey = Keyword.intern(null, "column");
        LineKey = Keyword.intern(null, "line");
        EndLineKey = Keyword.intern(null, "end-line");
        StartColumnKey = Keyword.intern(null, "start-column");
    }
    internal static Keyword DbKvKey, StartLineKey, SourceSpanKey, EndColumnKey, AuthKey, ColumnKey, LineKey, EndLineKey, StartColumnKey;
    public override object invoke(object map, object key)
    {
        // A non-null map that does not implement IObj makes this cast throw InvalidCastException
        // before invokeTyped runs.
        return invokeTyped((IObj)map, (object)key);
    }
    public override bool HasArity(int arity)
    {
        if (arity != 2)
            return false;
        return true;
    }
}
