/*
 * Builds a fresh item map from an owner, a start time and an id. The expiry starts equal to now,
 * so a duration added later counts from the moment of creation.
 */
using Keyword = clojure.lang.Keyword;
using APersistentMap = clojure.lang.APersistentMap;

public class MakeItem : global::clojure.lang.AFunction
{
    internal static readonly Keyword ItemIdKey;
    internal static readonly Keyword OwnerKey;
    internal static readonly Keyword ExpiredAtKey;

    static MakeItem() {
        ItemIdKey = global::clojure.lang.Keyword.intern("item", "id");
        OwnerKey = global::clojure.lang.Keyword.intern("item", "owner");
        ExpiredAtKey = global::clojure.lang.Keyword.intern("item", "expired-at");
    }

    public MakeItem() {}

    /// <summary>
    /// Example: the arguments ("u1", 100, id7) give {:item/id id7, :item/owner "u1",
    /// :item/expired-at 100}.
    /// </summary>
    public override APersistentMap invokeTyped(object username, object now, object idx) { return (APersistentMap)clojure.lang.RT.mapUniqueKeys((object)ItemIdKey, (object)idx, (object)OwnerKey, (object)username, (object)ExpiredAtKey, (object)now); }

    public override object invoke(object username, object now, object idx) { return invokeTyped(username, now, idx); }

    public override bool HasArity(int k) {
        if(k != 3)
            return false;

        return true;
    }
}
