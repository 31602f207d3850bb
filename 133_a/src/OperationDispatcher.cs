/// <summary>
/// Builds Clojure functions for two flows. OperationDispatcher finds an operation by :op/name in
/// the request's params, checks the params against the operation's spec and stores its function on
/// the request. OperationContextMerger then calls that function with the context and params and
/// merges the returned map, such as :response and :effects, back in, and EffectBuilder passes
/// single effect entries to an effect handler. For seed filtering, SelectorFactory,
/// SelectorPredicate, SeedEntryPredicate and CondSatisfyInvoker nest into one predicate that ends
/// in the cond-satisfy? multimethod, where VersionRangeSatisfies handles version ranges. Vars are
/// looked up by name once per type and read at each call.
/// </summary>
public class VersionRangeSatisfies : clojure.lang.AFunction {
    internal static clojure.lang.Var NthVar;
    internal static clojure.lang.Var VersionComparatorVar;
    internal static clojure.lang.Var IsStringVar;
    /// <summary>
    /// Keywords and Vars are resolved once here, and getRawRoot reads the current root at each
    /// call. Rebinding a var such as version-comparator therefore takes effect without rebuilding
    /// this function.
    /// </summary>
    static VersionRangeSatisfies() {
        NthVar = clojure.lang.RT.var("clojure.core", "nth");
        VersionComparatorVar = clojure.lang.RT.var("nornerio.prop.operations", "version-comparator");
        IsStringVar = clojure.lang.RT.var("clojure.core", "string?");
    }
    public VersionRangeSatisfies() {
    }
    /// <summary>
    /// Destructures range as [from to] using nth with a null default, so a one-element range leaves
    /// to null and the range open above. A non-string version returns the falsy result of string?
    /// directly. Otherwise both bounds are inclusive. Example: for range ["1.0" nil] and version
    /// "2.0", the result is true whenever version-comparator returns -1 or 0 for ("1.0", "2.0"),
    /// because the null upper bound skips the second comparison.
    /// </summary>
    public override object invoke(object conditionType, object range, object version)
    {
        object from = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(range, 0L, null);
        object to = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(range, 1L, null);
        object isString = ((clojure.lang.IFn)IsStringVar.getRawRoot()).invoke(version);
        // Clojure truthiness: only null and false count as false, and any other value, boolean or
        // not, counts as true. The same test recurs throughout this file.
        if (!(isString is bool ? (bool)isString : isString != null)) {
            return isString;
        }
        // The && short-circuits, so when the lower bound already fails, the comparator is not
        // called for the upper bound.
        bool satisfied = clojure.lang.Numbers.lte(((clojure.lang.IFn)VersionComparatorVar.getRawRoot()).invoke(from, version), 0L)
            && (clojure.lang.Util.identical(to, null) || clojure.lang.Numbers.lte(((clojure.lang.IFn)VersionComparatorVar.getRawRoot()).invoke(version, to), 0L));
        // Converts the C# bool back into a boxed object for the untyped IFn contract.
        return satisfied ? (object)Magic.Constants.True : (object)Magic.Constants.False;
    }
    public override bool HasArity(int arity) { if (!(arity == 3)) { return false; } return true; }
}
/// <summary>
/// Checks one condition against the single seed value held in Value. The creator sets Value through
/// an object initializer before the function is invoked.
/// </summary>
public class CondSatisfyInvoker : clojure.lang.AFunction {
    internal static clojure.lang.Var NthVar;
    internal static clojure.lang.Var CondSatisfyVar;
    internal object Value;
    static CondSatisfyInvoker() {
        NthVar = clojure.lang.RT.var("clojure.core", "nth");
        CondSatisfyVar = clojure.lang.RT.var("nornerio.prop.operations", "cond-satisfy?");
    }
    public CondSatisfyInvoker() {
    }
    /// <summary>
    /// condition is a [type arg] pair. Because nth defaults to null, a condition shorter than two
    /// elements passes null as its type or argument to cond-satisfy?.
    /// </summary>
    public override object invoke(object condition)
    {
        object conditionType = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(condition, 0L, null);
        object conditionArg = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(condition, 1L, null);
        try {
            return ((clojure.lang.IFn)CondSatisfyVar.getRawRoot()).invoke(conditionType, conditionArg, Value);
        } catch (System.Exception) {
            return (object)Magic.Constants.False;
        }
    }
    public override bool HasArity(int arity) { if (!(arity == 1)) { return false; } return true; }
}
/// <summary>
/// Tests one selector entry against the seed held in the seed field. invokeTyped returns a C# bool
/// and invoke boxes it, so the same test serves both typed and untyped callers.
/// </summary>
public class SeedEntryPredicate : clojure.lang.AFunction, Magic.Function<bool, object> {
    internal static clojure.lang.Keyword StartLineKey;
    internal static clojure.lang.Keyword SourceSpanKey;
    internal static clojure.lang.Keyword EndColumnKey;
    internal static clojure.lang.Keyword ColumnKey;
    internal static clojure.lang.Keyword LineKey;
    internal static clojure.lang.Keyword EndLineKey;
    internal static clojure.lang.Keyword StartColumnKey;
    internal static clojure.lang.Var NthVar;
    internal static clojure.lang.Var ContainsVar;
    internal static clojure.lang.Var CondSatisfyVar;
    internal static clojure.lang.Var EveryVar;
    internal object seed;
    static SeedEntryPredicate() {
        StartLineKey = clojure.lang.Keyword.intern(null, "start-line");
        SourceSpanKey = clojure.lang.Keyword.intern(null, "source-span");
        EndColumnKey = clojure.lang.Keyword.intern(null, "end-column");
        ColumnKey = clojure.lang.Keyword.intern(null, "column");
        LineKey = clojure.lang.Keyword.intern(null, "line");
        EndLineKey = clojure.lang.Keyword.intern(null, "end-line");
        StartColumnKey = clojure.lang.Keyword.intern(null, "start-column");
        NthVar = clojure.lang.RT.var("clojure.core", "nth");
        ContainsVar = clojure.lang.RT.var("clojure.core", "contains?");
        CondSatisfyVar = clojure.lang.RT.var("nornerio.prop.operations", "cond-satisfy?");
        EveryVar = clojure.lang.RT.var("clojure.core", "every?");
    }
    public SeedEntryPredicate() {
    }
    public bool invokeTyped(object entry)
    {
        // The entry is a [key conditions] pair, as produced when a selector map is walked by
        // every?.
        object key = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(entry, 0L, null);
        object conditions = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(entry, 1L, null);
        object hasKey = ((clojure.lang.IFn)ContainsVar.getRawRoot()).invoke(seed, key);
        // A key the seed lacks places no restriction, so the entry passes. A null seed also takes
        // this branch, since contains? on nil is false.
        if (!(hasKey is bool ? (bool)hasKey : hasKey != null)) {
            return true;
        }
        // A fresh CondSatisfyInvoker closes over the seed's value for this key. withMeta attaches
        // line, column and source-span metadata to it.
        clojure.lang.IObj predicate = ((clojure.lang.IObj)(new CondSatisfyInvoker() { Value = clojure.lang.RT.get(seed, key) })).withMeta(clojure.lang.RT.mapUniqueKeys(new object[]{LineKey, 228, ColumnKey, 28, SourceSpanKey, (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]{StartLineKey, 228, StartColumnKey, 28, EndLineKey, 230, EndColumnKey, 61})}));
        // every? over the condition list returns true for an empty or nil list and stops at the
        // first condition that fails.
        object all = ((clojure.lang.IFn)EveryVar.getRawRoot()).invoke(predicate, conditions);
        return all is bool ? (bool)all : all != null;
    }
    public override object invoke(object entry) { return invokeTyped(entry) ? (object)Magic.Constants.True : (object)Magic.Constants.False; }
    public override bool HasArity(int arity) { if (!(arity == 1)) { return false; } return true; }
}
/// <summary>
/// Predicate over one seed for a fixed selector, stored in the selector field by SelectorFactory
/// before use.
/// </summary>
public class SelectorPredicate : clojure.lang.AFunction, Magic.Function<bool, object> {
    internal static clojure.lang.Keyword StartLineKey;
    internal static clojure.lang.Keyword SourceSpanKey;
    internal static clojure.lang.Keyword EndColumnKey;
    internal static clojure.lang.Keyword ColumnKey;
    internal static clojure.lang.Keyword LineKey;
    internal static clojure.lang.Keyword EndLineKey;
    internal static clojure.lang.Keyword StartColumnKey;
    internal static clojure.lang.Var NthVar;
    internal static clojure.lang.Var ContainsVar;
    internal static clojure.lang.Var CondSatisfyVar;
    internal static clojure.lang.Var EveryVar;
    internal object selector;
    static SelectorPredicate() {
        StartLineKey = clojure.lang.Keyword.intern(null, "start-line");
        SourceSpanKey = clojure.lang.Keyword.intern(null, "source-span");
        EndColumnKey = clojure.lang.Keyword.intern(null, "end-column");
        ColumnKey = clojure.lang.Keyword.intern(null, "column");
        LineKey = clojure.lang.Keyword.intern(null, "line");
        EndLineKey = clojure.lang.Keyword.intern(null, "end-line");
        StartColumnKey = clojure.lang.Keyword.intern(null, "start-column");
        NthVar = clojure.lang.RT.var("clojure.core", "nth");
        ContainsVar = clojure.lang.RT.var("clojure.core", "contains?");
        CondSatisfyVar = clojure.lang.RT.var("nornerio.prop.operations", "cond-satisfy?");
        EveryVar = clojure.lang.RT.var("clojure.core", "every?");
    }
    public SelectorPredicate() {
    }
    /// <summary>
    /// Each selector entry is checked by a SeedEntryPredicate bound to this seed. The seed passes
    /// only if all entries do, and an empty selector accepts every seed. Example: with selector {:v
    /// [[:version-range ["1.0" nil]]]} and seed {:v "2.0"}, the single entry finds :v present and
    /// builds a CondSatisfyInvoker with Value "2.0". That invoker calls cond-satisfy? with
    /// :version-range, ["1.0" nil] and "2.0".
    /// </summary>
    public bool invokeTyped(object seed)
    {
        clojure.lang.IObj predicate = ((clojure.lang.IObj)(new SeedEntryPredicate() { seed = seed })).withMeta(clojure.lang.RT.mapUniqueKeys(new object[]{LineKey, 225, ColumnKey, 14, SourceSpanKey, (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]{StartLineKey, 225, StartColumnKey, 14, EndLineKey, 232, EndColumnKey, 23})}));
        object all = ((clojure.lang.IFn)EveryVar.getRawRoot()).invoke(predicate, selector);
        return all is bool ? (bool)all : all != null;
    }
    public override object invoke(object seed) { return invokeTyped(seed) ? (object)Magic.Constants.True : (object)Magic.Constants.False; }
    public override bool HasArity(int arity) { if (!(arity == 1)) { return false; } return true; }
}
/// <summary>
/// Turns a selector into a SelectorPredicate closed over it. Building the predicate checks nothing;
/// conditions run only when it is applied to a seed.
/// </summary>
public class SelectorFactory : clojure.lang.AFunction, Magic.Function<clojure.lang.IObj, object> {
    internal static clojure.lang.Keyword StartLineKey;
    internal static clojure.lang.Keyword SourceSpanKey;
    internal static clojure.lang.Keyword EndColumnKey;
    internal static clojure.lang.Keyword ColumnKey;
    internal static clojure.lang.Keyword LineKey;
    internal static clojure.lang.Keyword EndLineKey;
    internal static clojure.lang.Keyword StartColumnKey;
    internal static clojure.lang.Var NthVar;
    internal static clojure.lang.Var ContainsVar;
    internal static clojure.lang.Var CondSatisfyVar;
    internal static clojure.lang.Var EveryVar;
    static SelectorFactory() {
        StartLineKey = clojure.lang.Keyword.intern(null, "start-line");
        SourceSpanKey = clojure.lang.Keyword.intern(null, "source-span");
        EndColumnKey = clojure.lang.Keyword.intern(null, "end-column");
        ColumnKey = clojure.lang.Keyword.intern(null, "column");
        LineKey = clojure.lang.Keyword.intern(null, "line");
        EndLineKey = clojure.lang.Keyword.intern(null, "end-line");
        StartColumnKey = clojure.lang.Keyword.intern(null, "start-column");
        NthVar = clojure.lang.RT.var("clojure.core", "nth");
        ContainsVar = clojure.lang.RT.var("clojure.core", "contains?");
        CondSatisfyVar = clojure.lang.RT.var("nornerio.prop.operations", "cond-satisfy?");
        EveryVar = clojure.lang.RT.var("clojure.core", "every?");
    }
    public SelectorFactory() {
    }
    public clojure.lang.IObj invokeTyped(object selector)
    {
        return ((clojure.lang.IObj)(new SelectorPredicate() { selector = selector })).withMeta(clojure.lang.RT.mapUniqueKeys(new object[]{LineKey, 224, ColumnKey, 4, SourceSpanKey, (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]{StartLineKey, 224, StartColumnKey, 4, EndLineKey, 233, EndColumnKey, 23})}));
    }
    public override object invoke(object selector) { return invokeTyped(selector); }
    public override bool HasArity(int arity) { if (!(arity == 1)) { return false; } return true; }
}
/// <summary>
/// Asks the function at the root of seed-pred for a predicate over the selector, then filters seeds
/// with it. filter is lazy, so the conditions, and the exceptions CondSatisfyInvoker absorbs, run
/// only as the result is consumed.
/// </summary>
public class FilterSeedsByPredicate : clojure.lang.AFunction {
    internal static clojure.lang.Var SeedPredVar;
    internal static clojure.lang.Var FilterVar;
    static FilterSeedsByPredicate() {
        SeedPredVar = clojure.lang.RT.var("nornerio.prop.operations", "seed-pred");
        FilterVar = clojure.lang.RT.var("clojure.core", "filter");
    }
    public FilterSeedsByPredicate() {
    }
    public override object invoke(object selector, object seeds)
    {
        return ((clojure.lang.IFn)FilterVar.getRawRoot()).invoke(((clojure.lang.IFn)SeedPredVar.getRawRoot()).invoke(selector), seeds);
    }
    public override bool HasArity(int arity) { if (!(arity == 2)) { return false; } return true; }
}
public class FilterSeedsHandler : clojure.lang.AFunction {
    internal static clojure.lang.Keyword ResponseKey;
    internal static clojure.lang.Keyword SelectorKey;
    internal static clojure.lang.Keyword SeedsForSaleKey;
    internal static clojure.lang.Var FilterSeedsVar;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var IsSeqVar;
    static FilterSeedsHandler() {
        ResponseKey = clojure.lang.Keyword.intern(null, "response");
        SelectorKey = clojure.lang.Keyword.intern("seed", "selector");
        SeedsForSaleKey = clojure.lang.Keyword.intern(null, "seeds-for-sale");
        FilterSeedsVar = clojure.lang.RT.var("nornerio.prop.operations", "filter-seeds");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
        IsSeqVar = clojure.lang.RT.var("clojure.core", "seq?");
    }
    public FilterSeedsHandler() {
    }
    /// <summary>
    /// Takes (context, parameters) and returns a map holding :response, matching the call
    /// OperationContextMerger makes to a stored operation function.
    /// </summary>
    public clojure.lang.APersistentMap invokeTyped(object context, object parameters)
    {
        object contextIsSeq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(context);
        // Keyword-argument style: when context arrives as a seq of alternating keys and values, it
        // becomes a hash map. For example, the seq (:seeds-for-sale f) becomes {:seeds-for-sale
        // f}. A map or nil is used as it is.
        object contextMap = (contextIsSeq is bool ? (bool)contextIsSeq : contextIsSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke(context)) : context;
        object seedsForSale = clojure.lang.RT.get(contextMap, SeedsForSaleKey);
        object parametersIsSeq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(parameters);
        object parametersMap = (parametersIsSeq is bool ? (bool)parametersIsSeq : parametersIsSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke(parameters)) : parameters;
        object selector = clojure.lang.RT.get(parametersMap, SelectorKey);
        // seeds-for-sale must hold a zero-argument function, and it is called once per request to
        // produce the seeds.
        object seeds = ((clojure.lang.IFn)seedsForSale).invoke();
        // The response is whatever filter-seeds returns for the :seed/selector parameter, possibly
        // a lazy sequence.
        return (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]{ResponseKey, ((clojure.lang.IFn)FilterSeedsVar.getRawRoot()).invoke(selector, seeds)});
    }
    public override object invoke(object context, object parameters) { return invokeTyped(context, parameters); }
    public override bool HasArity(int arity) { if (!(arity == 2)) { return false; } return true; }
}
public class UserInfoHandler : clojure.lang.AFunction {
    internal static clojure.lang.Keyword ResponseKey;
    internal static clojure.lang.Keyword UserKey;
    internal static clojure.lang.Keyword UserInfoKey;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var IsSeqVar;
    static UserInfoHandler() {
        ResponseKey = clojure.lang.Keyword.intern(null, "response");
        UserKey = clojure.lang.Keyword.intern("target", "user");
        UserInfoKey = clojure.lang.Keyword.intern("user", "info");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
        IsSeqVar = clojure.lang.RT.var("clojure.core", "seq?");
    }
    public UserInfoHandler() {
    }
    /// <summary>
    /// Takes the :user/info function from the context and calls it with the :target/user parameter,
    /// wrapping its result under :response. Both arguments accept the seq form as well as a map.
    /// </summary>
    public clojure.lang.APersistentMap invokeTyped(object context, object parameters)
    {
        object contextIsSeq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(context);
        object contextMap = (contextIsSeq is bool ? (bool)contextIsSeq : contextIsSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke(context)) : context;
        object userInfo = clojure.lang.RT.get(contextMap, UserInfoKey);
        object parametersIsSeq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(parameters);
        object parametersMap = (parametersIsSeq is bool ? (bool)parametersIsSeq : parametersIsSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke(parameters)) : parameters;
        object targetUser = clojure.lang.RT.get(parametersMap, UserKey);
        return (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]{ResponseKey, ((clojure.lang.IFn)userInfo).invoke(targetUser)});
    }
    public override object invoke(object context, object parameters) { return invokeTyped(context, parameters); }
    public override bool HasArity(int arity) { if (!(arity == 2)) { return false; } return true; }
}
public class TransactionHandler : clojure.lang.AFunction {
    internal static clojure.lang.Keyword ResponseKey;
    internal static clojure.lang.Keyword DbKey;
    internal static clojure.lang.Keyword TxDataKey;
    internal static clojure.lang.Keyword EffectsKey;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var IsSeqVar;
    static TransactionHandler() {
        ResponseKey = clojure.lang.Keyword.intern(null, "response");
        DbKey = clojure.lang.Keyword.intern(null, "db");
        TxDataKey = clojure.lang.Keyword.intern(null, "tx-data");
        EffectsKey = clojure.lang.Keyword.intern(null, "effects");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
        IsSeqVar = clojure.lang.RT.var("clojure.core", "seq?");
    }
    public TransactionHandler() {
    }
    /// <summary>
    /// Returns :tx-data as the response and also as the payload of a :db effect. The :effects map
    /// therefore holds the entry [:db tx-data], which has the [type payload] shape that
    /// EffectBuilder reads.
    /// </summary>
    public clojure.lang.APersistentMap invokeTyped(object context, object parameters)
    {
        object isSeq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(parameters);
        object parametersMap = (isSeq is bool ? (bool)isSeq : isSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke(parameters)) : parameters;
        object txData = clojure.lang.RT.get(parametersMap, TxDataKey);
        return (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]{ResponseKey, txData, EffectsKey, (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]{DbKey, txData})});
    }
    public override object invoke(object context, object parameters) { return invokeTyped(context, parameters); }
    public override bool HasArity(int arity) { if (!(arity == 2)) { return false; } return true; }
}
public class EntityIdHandler : clojure.lang.AFunction {
    internal static clojure.lang.Keyword ResponseKey;
    internal static clojure.lang.Keyword DbEidKey;
    internal static clojure.lang.Keyword EntityIdKey;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var IsSeqVar;
    static EntityIdHandler() {
        ResponseKey = clojure.lang.Keyword.intern(null, "response");
        DbEidKey = clojure.lang.Keyword.intern("db", "eid");
        EntityIdKey = clojure.lang.Keyword.intern("entity", "id");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
        IsSeqVar = clojure.lang.RT.var("clojure.core", "seq?");
    }
    public EntityIdHandler() {
    }
    /// <summary>
    /// Renames the :entity/id parameter to :db/eid inside the response. For example, params
    /// {:entity/id 42} give {:response {:db/eid 42}}, and a missing id yields {:db/eid nil}.
    /// </summary>
    public clojure.lang.APersistentMap invokeTyped(object context, object parameters)
    {
        object isSeq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(parameters);
        object parametersMap = (isSeq is bool ? (bool)isSeq : isSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke(parameters)) : parameters;
        object entityId = clojure.lang.RT.get(parametersMap, EntityIdKey);
        return (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]{ResponseKey, (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]{DbEidKey, entityId})});
    }
    public override object invoke(object context, object parameters) { return invokeTyped(context, parameters); }
    public override bool HasArity(int arity) { if (!(arity == 2)) { return false; } return true; }
}
public class GameServersHandler : clojure.lang.AFunction {
    internal static clojure.lang.Keyword ResponseKey;
    internal static clojure.lang.Keyword SystemGameServersKey;
    internal static clojure.lang.Keyword NowKey;
    internal static clojure.lang.Keyword GameServersKey;
    internal static clojure.lang.Keyword SystemNowKey;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var IsSeqVar;
    static GameServersHandler() {
        ResponseKey = clojure.lang.Keyword.intern(null, "response");
        SystemGameServersKey = clojure.lang.Keyword.intern("system", "game-servers");
        NowKey = clojure.lang.Keyword.intern(null, "now");
        GameServersKey = clojure.lang.Keyword.intern(null, "game-servers");
        SystemNowKey = clojure.lang.Keyword.intern("system", "now");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
        IsSeqVar = clojure.lang.RT.var("clojure.core", "seq?");
    }
    public GameServersHandler() {
    }
    /// <summary>
    /// Copies :now and :game-servers from the context, unchanged, into the response under
    /// :system/now and :system/game-servers. Absent values become nil entries.
    /// </summary>
    public clojure.lang.APersistentMap invokeTyped(object context, object parameters)
    {
        object isSeq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(context);
        object contextMap = (isSeq is bool ? (bool)isSeq : isSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke(context)) : context;
        object now = clojure.lang.RT.get(contextMap, NowKey);
        object gameServers = clojure.lang.RT.get(contextMap, GameServersKey);
        return (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]{ResponseKey, (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]{SystemNowKey, now, SystemGameServersKey, gameServers})});
    }
    public override object invoke(object context, object parameters) { return invokeTyped(context, parameters); }
    public override bool HasArity(int arity) { if (!(arity == 2)) { return false; } return true; }
}
public class ErrorFactory : clojure.lang.AFunction {
    internal static clojure.lang.Keyword ReasonKey;
    internal static clojure.lang.Var ExInfoVar;
    internal static clojure.lang.Var AssocVar;
    static ErrorFactory() {
        ReasonKey = clojure.lang.Keyword.intern(null, "reason");
        ExInfoVar = clojure.lang.RT.var("clojure.core", "ex-info");
        AssocVar = clojure.lang.RT.var("clojure.core", "assoc");
    }
    public ErrorFactory() {
    }
    /// <summary>
    /// The two-argument form calls this function's own three-argument form with no extra data.
    /// </summary>
    public override object invoke(object reason, object msg)
    {
        return ((clojure.lang.IFn)this).invoke(reason, msg, null);
    }
    /// <summary>
    /// Builds an ExceptionInfo but does not throw it. assoc on a nil additional yields {:reason
    /// reason}; otherwise :reason is added to the given map. Example: (:missing-params, "No
    /// :op/name defined in params") gives ex-data {:reason :missing-params}.
    /// </summary>
    public override object invoke(object reason, object msg, object additional)
    {
        return ((clojure.lang.IFn)ExInfoVar.getRawRoot()).invoke(msg, ((clojure.lang.IFn)AssocVar.getRawRoot()).invoke(additional, ReasonKey, reason));
    }
    /// <summary>
    /// Accepts two or three arguments, matching the two invoke overloads.
    /// </summary>
    public override bool HasArity(int arity) { if (!(arity == 2 || arity == 3)) { return false; } return true; }
}
public class OperationDispatcher : clojure.lang.AFunction {
    internal static clojure.lang.Keyword OperationFnKey;
    internal static clojure.lang.Keyword WrongParamsKey;
    internal static clojure.lang.Keyword ParamsKey;
    internal static clojure.lang.Keyword OpNameKey;
    internal static clojure.lang.Keyword MissingParamsKey;
    internal static clojure.lang.Keyword ErrorOptionKey;
    internal static clojure.lang.Var NthVar;
    internal static clojure.lang.Var RecoverableVar;
    internal static clojure.lang.Var ValidVar;
    internal static clojure.lang.Var ExplainDataVar;
    internal static clojure.lang.Var AssocVar;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var IsSeqVar;
    static OperationDispatcher() {
        OperationFnKey = clojure.lang.Keyword.intern("nornerio.prop.operations", "operation-fn");
        WrongParamsKey = clojure.lang.Keyword.intern(null, "wrong-params");
        ParamsKey = clojure.lang.Keyword.intern(null, "params");
        OpNameKey = clojure.lang.Keyword.intern("op", "name");
        MissingParamsKey = clojure.lang.Keyword.intern(null, "missing-params");
        ErrorOptionKey = clojure.lang.Keyword.intern(null, "error-option");
        NthVar = clojure.lang.RT.var("clojure.core", "nth");
        RecoverableVar = clojure.lang.RT.var("nornerio.prop.operations", "recoverable");
        ValidVar = clojure.lang.RT.var("clojure.spec.alpha", "valid?");
        ExplainDataVar = clojure.lang.RT.var("clojure.spec.alpha", "explain-data");
        AssocVar = clojure.lang.RT.var("clojure.core", "assoc");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
        IsSeqVar = clojure.lang.RT.var("clojure.core", "seq?");
    }
    public OperationDispatcher() {
    }
    /// <summary>
    /// operations maps each op name to a [function spec] pair. Three failures are thrown as
    /// whatever recoverable returns, cast to Exception: no :op/name, an unknown name, or params
    /// that fail the spec. On success the request comes back with the function under
    /// :nornerio.prop.operations/operation-fn. OperationContextMerger reads that key, so this step
    /// must run first.
    /// </summary>
    public override object invoke(object request, object operations)
    {
        object isSeq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(request);
        object requestMap = (isSeq is bool ? (bool)isSeq : isSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke(request)) : request;
        object parameters = clojure.lang.RT.get(requestMap, ParamsKey);
        object opName = clojure.lang.RT.get(parameters, OpNameKey);
        // A false :op/name counts as missing, by the same truthiness rule as a null one.
        if (!(opName is bool ? (bool)opName : opName != null)) {
            throw (System.Exception)((clojure.lang.IFn)RecoverableVar.getRawRoot()).invoke(MissingParamsKey, "No :op/name defined in params");
        }
        object operation = clojure.lang.RT.get(operations, opName);
        if (!(operation is bool ? (bool)operation : operation != null)) {
            // The unknown name is passed along under :op/name as the error's extra data.
            throw (System.Exception)((clojure.lang.IFn)RecoverableVar.getRawRoot()).invoke(ErrorOptionKey, "No op implemented", (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]{OpNameKey, opName}));
        }
        object operationFn = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(operation, 0L, null);
        object spec = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(operation, 1L, null);
        // The whole params map, :op/name included, is checked against the spec. explain-data is
        // computed only on failure, to serve as the error's extra data.
        object valid = ((clojure.lang.IFn)ValidVar.getRawRoot()).invoke(spec, parameters);
        if (!(valid is bool ? (bool)valid : valid != null)) {
            throw (System.Exception)((clojure.lang.IFn)RecoverableVar.getRawRoot()).invoke(WrongParamsKey, "Params not confirm operation spec", ((clojure.lang.IFn)ExplainDataVar.getRawRoot()).invoke(spec, parameters));
        }
        // The function is stored, not called. All original request keys, including :context and
        // :params, stay in place.
        return ((clojure.lang.IFn)AssocVar.getRawRoot()).invoke(requestMap, OperationFnKey, operationFn);
    }
    public override bool HasArity(int arity) { if (!(arity == 2)) { return false; } return true; }
}
public class OperationContextMerger : clojure.lang.AFunction {
    internal static clojure.lang.Keyword OperationFnKey;
    internal static clojure.lang.Keyword ParamsKey;
    internal static clojure.lang.Keyword ContextKey;
    internal static clojure.lang.Var MergeVar;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var IsSeqVar;
    static OperationContextMerger() {
        OperationFnKey = clojure.lang.Keyword.intern("nornerio.prop.operations", "operation-fn");
        ParamsKey = clojure.lang.Keyword.intern(null, "params");
        ContextKey = clojure.lang.Keyword.intern(null, "context");
        MergeVar = clojure.lang.RT.var("clojure.core", "merge");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
        IsSeqVar = clojure.lang.RT.var("clojure.core", "seq?");
    }
    public OperationContextMerger() {
    }
    /// <summary>
    /// Calls the stored operation function with (context, params) and merges its result over the
    /// request, so keys such as :response and :effects become top-level and overwrite same-named
    /// keys. Example: TransactionHandler with params {:tx-data d} adds {:response d, :effects {:db
    /// d}}. A nil result leaves the request unchanged, since merge ignores nil.
    /// </summary>
    public override object invoke(object request)
    {
        object isSeq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(request);
        object requestMap = (isSeq is bool ? (bool)isSeq : isSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke(request)) : request;
        object operationFn = clojure.lang.RT.get(requestMap, OperationFnKey);
        object parameters = clojure.lang.RT.get(requestMap, ParamsKey);
        object context = clojure.lang.RT.get(requestMap, ContextKey);
        return ((clojure.lang.IFn)MergeVar.getRawRoot()).invoke(requestMap, ((clojure.lang.IFn)operationFn).invoke(context, parameters));
    }
    public override bool HasArity(int arity) { if (!(arity == 1)) { return false; } return true; }
}
public class EffectBuilder : clojure.lang.AFunction {
    internal static clojure.lang.Keyword EffectContextKey;
    internal static clojure.lang.Keyword EffectPayloadKey;
    internal static clojure.lang.Keyword EffectTypeKey;
    internal static clojure.lang.Var NthVar;
    internal static clojure.lang.Var MergeVar;
    /// <summary>
    /// Function that receives each built effect map. It is called unconditionally, so it must be
    /// set before invoke.
    /// </summary>
    internal object EffectHandler;
    static EffectBuilder() {
        EffectContextKey = clojure.lang.Keyword.intern("effect", "context");
        EffectPayloadKey = clojure.lang.Keyword.intern("effect", "payload");
        EffectTypeKey = clojure.lang.Keyword.intern("effect", "type");
        NthVar = clojure.lang.RT.var("clojure.core", "nth");
        MergeVar = clojure.lang.RT.var("clojure.core", "merge");
    }
    public EffectBuilder() {
    }
    /// <summary>
    /// effectEntry is a [type payload] pair, such as the entry [:db d] of an :effects map. The
    /// handler receives {:effect/context, :effect/type, :effect/payload}, and its returned map is
    /// merged over the context. Because it takes the context first and returns an updated context,
    /// it can serve as a reducing step in which each effect sees the previous one's changes.
    /// </summary>
    public override object invoke(object context, object effectEntry)
    {
        object effectType = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(effectEntry, 0L, null);
        object payload = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(effectEntry, 1L, null);
        clojure.lang.APersistentMap effect = (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]{EffectContextKey, context, EffectTypeKey, effectType, EffectPayloadKey, payload});
        return ((clojure.lang.IFn)MergeVar.getRawRoot()).invoke(context, ((clojure.lang.IFn)EffectHandler).invoke(effect));
    }
    public override bool HasArity(int arity) { if (!(arity == 2)) { return false; } return true; }
}
