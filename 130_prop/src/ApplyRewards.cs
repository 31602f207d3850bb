/*
 * Merges a batch of reward stores into the user's items and returns one item per distinct store
 * identity. Context and user are first turned into maps. The given items are then indexed by the
 * :store/identity of their :reward/store. A second reduce folds each store through StoreReducer,
 * which reuses an indexed item or creates a new one. Only identities that appear in stores come
 * back: the index is only consulted by the reducer and is never returned itself.
 */
using Keyword = clojure.lang.Keyword;
using Var = clojure.lang.Var;
using IFn = clojure.lang.IFn;
using ISeq = clojure.lang.ISeq;
using IObj = clojure.lang.IObj;
using IPersistentMap = clojure.lang.IPersistentMap;

public class ApplyRewards : global::clojure.lang.AFunction
{
    internal static readonly Keyword StartLineKey;
    internal static readonly Keyword SourceSpanKey;
    internal static readonly Keyword NowKey;
    internal static readonly Keyword ItemIdKey;
    internal static readonly Keyword UuidFKey;
    internal static readonly Keyword EndColumnKey;
    internal static readonly Keyword StoreIdentityKey;
    internal static readonly Keyword OwnerKey;
    internal static readonly Keyword RewardStoreKey;
    internal static readonly Keyword ColumnKey;
    internal static readonly Keyword LineKey;
    internal static readonly Keyword UserNameKey;
    internal static readonly Keyword EndLineKey;
    internal static readonly Keyword StartColumnKey;
    internal static readonly Keyword ExpiredAtKey;
    internal static readonly Var SelectKeysVar;
    internal static readonly Var InitItemVar;
    internal static readonly Var ValsVar;
    internal static readonly Var ReduceVar;
    internal static readonly Var AssocVar;
    internal static readonly Var SeqVar;
    internal static readonly Var IsSeqVar;
    internal static readonly Var AggregateStoreVar;
    internal static readonly Var KeysVar;

    static ApplyRewards() {
        StartLineKey = global::clojure.lang.Keyword.intern((string)null, "start-line");
        SourceSpanKey = global::clojure.lang.Keyword.intern((string)null, "source-span");
        NowKey = global::clojure.lang.Keyword.intern((string)null, "now");
        ItemIdKey = global::clojure.lang.Keyword.intern("item", "id");
        UuidFKey = global::clojure.lang.Keyword.intern((string)null, "uuid-f");
        EndColumnKey = global::clojure.lang.Keyword.intern((string)null, "end-column");
        StoreIdentityKey = global::clojure.lang.Keyword.intern("store", "identity");
        OwnerKey = global::clojure.lang.Keyword.intern("item", "owner");
        RewardStoreKey = global::clojure.lang.Keyword.intern("reward", "store");
        ColumnKey = global::clojure.lang.Keyword.intern((string)null, "column");
        LineKey = global::clojure.lang.Keyword.intern((string)null, "line");
        UserNameKey = global::clojure.lang.Keyword.intern("user", "name");
        EndLineKey = global::clojure.lang.Keyword.intern((string)null, "end-line");
        StartColumnKey = global::clojure.lang.Keyword.intern((string)null, "start-column");
        ExpiredAtKey = global::clojure.lang.Keyword.intern("item", "expired-at");
        SelectKeysVar = clojure.lang.RT.var("clojure.core", "select-keys");
        InitItemVar = clojure.lang.RT.var("nornerio.prop.effect.impl", "init-item");
        ValsVar = clojure.lang.RT.var("clojure.core", "vals");
        ReduceVar = clojure.lang.RT.var("clojure.core", "reduce");
        AssocVar = clojure.lang.RT.var("clojure.core", "assoc");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
        IsSeqVar = clojure.lang.RT.var("clojure.core", "seq?");
        AggregateStoreVar = clojure.lang.RT.var("nornerio.prop.effect.impl", "aggregate-store");
        KeysVar = clojure.lang.RT.var("clojure.core", "keys");
    }

    public ApplyRewards() {}

    /// <summary>
    /// Context is read for :now and :uuid-f and user for :user/name. The items are maps that carry
    /// :reward/store, and stores is the sequence of stores to apply.
    /// </summary>
    public override object invoke(object context, object user, object items, object stores) {
        object isContextSeq = (((IFn)IsSeqVar.getRawRoot()).invoke(context));
        // A seq, such as an alternating key/value list, is turned into a hash map so RT.get can
        // look keys up. Any other value, a map or nil, is used as it is, and with nil every lookup
        // below yields nil.
        object contextMap = ((isContextSeq is bool ? (bool)isContextSeq : isContextSeq != null) ? (clojure.lang.PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)context))) : context);
        object now = clojure.lang.RT.get(contextMap, (object)NowKey);
        // uuid-f is called with no arguments, and only when StoreReducer has to create an item. It
        // is never called if every store matches an item that already exists.
        object uuidFn = clojure.lang.RT.get(contextMap, (object)UuidFKey);
        object isUserSeq = (((IFn)IsSeqVar.getRawRoot()).invoke(user));
        object userMap = ((isUserSeq is bool ? (bool)isUserSeq : isUserSeq != null) ? (clojure.lang.PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)user))) : user);
        object username = clojure.lang.RT.get(userMap, (object)UserNameKey);
        // Index step: for items i1 with identity :a and i2 with identity :b this yields {:a i1, :b
        // i2}. When two items share an identity, the later one replaces the earlier. The metadata
        // attached to the step function only carries source positions.
        object accumulated = ((IFn)ReduceVar.getRawRoot()).invoke((object)((IObj)new StoreIdentityAssoc().withMeta((IPersistentMap)clojure.lang.RT.mapUniqueKeys((object)LineKey, (object)(50), (object)ColumnKey, (object)(27), (object)SourceSpanKey, (object)clojure.lang.RT.mapUniqueKeys((object)StartLineKey, (object)(50), (object)StartColumnKey, (object)(27), (object)EndLineKey, (object)(50), (object)EndColumnKey, (object)(94)))))
            , (object)clojure.lang.PersistentArrayMap.EMPTY, items);
        IFn reduce = (IFn)ReduceVar.getRawRoot();
        // The reducer reads these fields on every call, so all five are set before reduce starts.
        StoreReducer reducer = new StoreReducer();
        reducer.context = contextMap;
        reducer.Accumulated = accumulated;
        reducer.username = username;
        reducer.now = now;
        reducer.Uuid = uuidFn;
        // The result maps each store identity to its finished item. With no stores it stays the
        // empty map.
        object byStore = reduce.invoke((object)((IObj)((IObj)reducer).withMeta((IPersistentMap)clojure.lang.RT.mapUniqueKeys((object)LineKey, (object)(53), (object)ColumnKey, (object)(27), (object)SourceSpanKey, (object)clojure.lang.RT.mapUniqueKeys((object)StartLineKey, (object)(53), (object)StartColumnKey, (object)(27), (object)EndLineKey, (object)(61), (object)EndColumnKey, (object)(59))))), (object)clojure.lang.PersistentArrayMap.EMPTY, stores);
        // vals drops the identity keys. For an empty map Clojure returns nil rather than an empty
        // sequence.
        return ((IFn)ValsVar.getRawRoot()).invoke(byStore);
    }

    /// <summary>
    /// Only the four-argument call is accepted.
    /// </summary>
    public override bool HasArity(int k) {
        if(k != 4)
            return false;

        return true;
    }
}
