using Keyword = clojure.lang.Keyword;
using Var = clojure.lang.Var;

/// <summary>
/// Reduce step over stores. It holds the prepared context, the items indexed by store identity, the
/// username, now and the uuid function, all set by ApplyRewards before use.
/// </summary>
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
    internal object context;
    internal object Accumulated;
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
        SelectKeysVar = (Var)clojure.lang.RT.var("clojure.core", "select-keys");
        InitItemVar = (Var)clojure.lang.RT.var("nornerio.prop.effect.impl", "init-item");
        ReduceVar = (Var)clojure.lang.RT.var("clojure.core", "reduce");
        AssocVar = (Var)clojure.lang.RT.var("clojure.core", "assoc");
        SeqVar = (Var)clojure.lang.RT.var("clojure.core", "seq");
        IsSeqVar = (Var)clojure.lang.RT.var("clojure.core", "seq?");
        AggregateStoreVar = (Var)clojure.lang.RT.var("nornerio.prop.effect.impl", "aggregate-store");
        KeysVar = (Var)clojure.lang.RT.var("clojure.core", "keys");
    }

    public StoreReducer() {}

    /// <summary>
    /// Called as a reduce step with the accumulator and one store.
    /// </summary>
    public override bool HasArity(int k) {
        if(k != 2)
            return false;

        return true;
    }
}
