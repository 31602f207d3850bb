/*
 * Four-argument handler that converts a gem amount into a :db transaction against the user named
 * in map. The key and l arguments are ignored.
 */
using Keyword = clojure.lang.Keyword;
using Var = clojure.lang.Var;

public partial class GemTransform : global::clojure.lang.AFunction
{
    internal static readonly Keyword GemKey;
    internal static readonly Keyword DbKey;
    internal static readonly Keyword NameKey;
    internal static readonly Keyword UpdateStoreKey;
    internal static readonly Var SeqVar;
    internal static readonly Var IsSeqVar;

    static GemTransform() {
        GemKey = global::clojure.lang.Keyword.intern("user", "gem");
        DbKey = global::clojure.lang.Keyword.intern((string)null, "db");
        NameKey = global::clojure.lang.Keyword.intern("user", "name");
        UpdateStoreKey = global::clojure.lang.Keyword.intern("user.fn", "update-accumulated-store");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
        IsSeqVar = clojure.lang.RT.var("clojure.core", "seq?");
    }

    public GemTransform() {}

    public override object invoke(object key, object value, object l, object map) {
        return invokeTyped(key, value, l, map);
    }

    /// <summary>
    /// Emits a :db transaction that adds value onto the user's field through the
    /// :user.fn/update-accumulated-store db function, so the amount accumulates instead of replacing.
    /// </summary>
    public override global::clojure.lang.APersistentMap invokeTyped(object key, object value, object l, object map) {
        object isUserSeq = ((global::clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(map);
        // Seq input becomes a hash map of its alternating keys and values. A map or nil passes
        // through, and nil gives a nil username.
        object userMap = ((isUserSeq is bool ? (bool)isUserSeq : isUserSeq != null) ? (global::clojure.lang.PersistentHashMap.create((global::clojure.lang.ISeq)((global::clojure.lang.IFn)SeqVar.getRawRoot()).invoke((global::clojure.lang.ISeq)map))) : map);
        object username = clojure.lang.RT.get(userMap, (object)NameKey);
        // With name "u1" and value 5 this returns {:db [[:user.fn/update-accumulated-store "u1"
        // :user/gem 5]]}, a single call inside one transaction vector. value is placed as given,
        // and a missing :user/name puts nil in second place.
        return (global::clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys((object)DbKey, (object)clojure.lang.RT.vector(new object[]{clojure.lang.RT.vector(new object[]{UpdateStoreKey, username, GemKey, value})}));
    }

    /// <summary>
    /// Only arity four is accepted, the same as invoke and invokeTyped.
    /// </summary>
    public override bool HasArity(int k) {
        if(k != 4)
            return false;

        return true;
    }
}
