/*
 * Calls the stored Lookup function with :auth and returns the entry under the given key from the
 * map it returns, or nil when that entry is absent.
 */
using clojure.lang;

public class AuthKeyLookup : AFunction
{
    static AuthKeyLookup()
    {
        AuthKey = Keyword.intern(null, "auth");
    }
    internal static Keyword AuthKey;
    internal object Lookup;
    public override object invoke(object key)
    {
        return RT.get(((IFn)Lookup).invoke(AuthKey), key);
    }
    public override bool HasArity(int arity)
    {
        if (arity != 1)
            return false;
        return true;
    }
}
