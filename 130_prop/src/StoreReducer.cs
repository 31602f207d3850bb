/*
 * Reducing step that turns each store into a finished item keyed by the store's identity.
 * ApplyRewards fills the five instance fields and then reduces the stores through this step,
 * starting from an empty map. For each store the step picks a starting item and folds every key of
 * the store into it with aggregate-store, through AggregateStoreClosure. It then writes the result
 * back under the store's identity.
 */
using Keyword = clojure.lang.Keyword;
using Var = clojure.lang.Var;
using IFn = clojure.lang.IFn;
using ISeq = clojure.lang.ISeq;

public class StoreReducer : global::clojure.lang.AFunction
{
    internal static readonly Keyword StartLineKey;
    internal static readonly Keyword SourceSpanKey;
    internal static readonly Keyword ItemIdKey;
    internal static readonly Keyword EndColumnKey;
    internal static readonly Keyword StoreIdentityKey;
    internal static readonly Keyword OwnerKey;
    internal static readonly Keyword RewardStoreKey;
    internal static readonly Keyword ColumnKey;
    internal static readonly Keyword LineKey;
    internal static readonly Keyword EndLineKey;
    internal static readonly Keyword StartColumnKey;
    internal static readonly Keyword ExpiredAtKey;
    internal static readonly Var SelectKeysVar;
    internal static readonly Var InitItemVar;
    internal static readonly Var ReduceVar;
    internal static readonly Var AssocVar;
    internal static readonly Var SeqVar;
    internal static readonly Var IsSeqVar;
    internal static readonly Var AggregateStoreVar;
    internal static readonly Var KeysVar;
    /// <summary>
    /// The context map, passed unchanged to every aggregate-store call.
    /// </summary>
    internal object context;
    /// <summary>
    /// Index from store identity to an item, built by StoreIdentityAssoc. It is only read, and only
    /// when acc has no entry for the identity.
    /// </summary>
    internal object Accumulated;
    /// <summary>
    /// Owner, creation time and id generator are handed to init-item when no starting item exists.
    /// Uuid is invoked with no arguments.
    /// </summary>
    internal object username;
    internal object now;
    internal object Uuid;

    static StoreReducer() {
        StartLineKey = global::clojure.lang.Keyword.intern((string)null, "start-line");
        SourceSpanKey = global::clojure.lang.Keyword.intern((string)null, "source-span");
        ItemIdKey = global::clojure.lang.Keyword.intern("item", "id");
        EndColumnKey = global::clojure.lang.Keyword.intern((string)null, "end-column");
        StoreIdentityKey = global::clojure.lang.Keyword.intern("store", "identity");
        OwnerKey = global::clojure.lang.Keyword.intern("item", "owner");
        RewardStoreKey = global::clojure.lang.Keyword.intern("reward", "store");
        ColumnKey = global::clojure.lang.Keyword.intern((string)null, "column");
        LineKey = global::clojure.lang.Keyword.intern((string)null, "line");
        EndLineKey = global::clojure.lang.Keyword.intern((string)null, "end-line");
        StartColumnKey = global::clojure.lang.Keyword.intern((string)null, "start-column");
        ExpiredAtKey = global::clojure.lang.Keyword.intern("item", "expired-at");
        SelectKeysVar = clojure.lang.RT.var("clojure.core", "select-keys");
        InitItemVar = clojure.lang.RT.var("nornerio.prop.effect.impl", "init-item");
        ReduceVar = clojure.lang.RT.var("clojure.core", "reduce");
        AssocVar = clojure.lang.RT.var("clojure.core", "assoc");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
        IsSeqVar = clojure.lang.RT.var("clojure.core", "seq?");
        AggregateStoreVar = clojure.lang.RT.var("nornerio.prop.effect.impl", "aggregate-store");
        KeysVar = clojure.lang.RT.var("clojure.core", "keys");
    }

    public StoreReducer() {}

    /// <summary>
    /// Folds one store into the item of its :store/identity: an item already built in this reduce,
    /// else the user's existing item (its id, owner and expiry only), else a new one from init-item.
    /// Every key of the store then goes through aggregate-store, and the store is kept on the item
    /// under :reward/store so StoreIdentityAssoc can index it next time.
    /// </summary>
    public override object invoke(object acc, object store) {
        IFn assoc = (IFn)AssocVar.getRawRoot();
        object isStoreSeq = (((IFn)IsSeqVar.getRawRoot()).invoke(store));
        // A store given as a seq of alternating keys and values becomes a hash map here. That map,
        // not the original, is what aggregate-store sees and what ends up under :reward/store.
        object storeMap = ((isStoreSeq is bool ? (bool)isStoreSeq : isStoreSeq != null) ? (clojure.lang.PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)store))) : store);
        object identity = clojure.lang.RT.get(storeMap, (object)StoreIdentityKey);
        // acc is checked first, so stores that share an identity all build on one item, and
        // Accumulated is only a fallback. A nil identity works as a key like any other.
        object existing = clojure.lang.RT.get(acc, identity);
        if (existing == null)
            existing = clojure.lang.RT.get(Accumulated, identity);
        // select-keys trims a found item, from acc or Accumulated alike, to id, owner and expiry.
        // So when two stores share an identity, the second starts without the values the first
        // folded in. Example: {:item/id 1 :item/owner "u" :item/expired-at 100 :x 9} becomes
        // {:item/id 1 :item/owner "u" :item/expired-at 100}.
        object item = (existing != null) ? ((IFn)SelectKeysVar.getRawRoot()).invoke(existing, clojure.lang.RT.vector(new object[]{ItemIdKey, OwnerKey, ExpiredAtKey})) : ((IFn)InitItemVar.getRawRoot()).invoke(username, now, ((IFn)Uuid).invoke());
        AggregateStoreClosure step = new AggregateStoreClosure();
        step.context = context;
        step.store = storeMap;
        // This reduces over the store's keys, starting from item. Each step calls aggregate-store
        // with context, item, store and key, and its return becomes the next item. A store with no
        // keys leaves item unchanged, and the keys include :store/identity itself.
        object aggregated = ((IFn)ReduceVar.getRawRoot()).invoke((object)((clojure.lang.IObj)step).withMeta((clojure.lang.IPersistentMap)clojure.lang.RT.mapUniqueKeys((object)LineKey, (object)(58), (object)ColumnKey, (object)(32), (object)SourceSpanKey, (object)clojure.lang.RT.mapUniqueKeys((object)StartLineKey, (object)(58), (object)StartColumnKey, (object)(32), (object)EndLineKey, (object)(58), (object)EndColumnKey, (object)(81)))), item, ((IFn)KeysVar.getRawRoot()).invoke(storeMap));
        // The normalized store is attached after aggregation, so it overwrites anything
        // aggregate-store put under :reward/store.
        return assoc.invoke(acc, identity, assoc.invoke(aggregated, (object)RewardStoreKey, storeMap));
    }

    public override bool HasArity(int k) {
        if(k != 2)
            return false;

        return true;
    }
}
