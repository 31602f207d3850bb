using clojure.lang;

public partial class AuthKeyLookupFactory
{
    /// <summary>
    /// The body of :f-token, (fnk [db-kv] ..): a lookup of the given key in the db's :auth map,
    /// such as :oauth (the token) or :username.
    /// </summary>
    public override IObj invokeTyped(object map, object key)
    {
        AuthKeyLookup lookup = new AuthKeyLookup();
        lookup.Lookup = RT.get(map, DbKvKey);
        return lookup;
    }
}
