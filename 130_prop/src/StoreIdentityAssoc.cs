/*
 * Reducing step that indexes items by the identity of the store each one carries.
 */
using Keyword = clojure.lang.Keyword;
using Var = clojure.lang.Var;
using IFn = clojure.lang.IFn;

public class StoreIdentityAssoc : global::clojure.lang.AFunction
{
    internal static readonly Keyword StoreIdentityKey;
    internal static readonly Keyword RewardStoreKey;
    internal static readonly Var AssocVar;

    static StoreIdentityAssoc() {
        StoreIdentityKey = global::clojure.lang.Keyword.intern("store", "identity");
        RewardStoreKey = global::clojure.lang.Keyword.intern("reward", "store");
        AssocVar = clojure.lang.RT.var("clojure.core", "assoc");
    }

    public StoreIdentityAssoc() {}

    /// <summary>
    /// idx is the accumulated map. An item holding {:reward/store {:store/identity :a}} is stored
    /// under :a and replaces any earlier item there. An item with no :reward/store lands under the
    /// nil key.
    /// </summary>
    public override object invoke(object idx, object item) { return ((IFn)AssocVar.getRawRoot()).invoke(idx, (object)((IFn)StoreIdentityKey).invoke((object)((IFn)RewardStoreKey).invoke(item)), item); }

    public override bool HasArity(int k) {
        if(k != 2)
            return false;

        return true;
    }
}
