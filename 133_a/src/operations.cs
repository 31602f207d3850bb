/*
 * Implements a request-processing pipeline as ClojureCLR function objects: every class extends
 * AFunction and stands for one Clojure fn or closure, and most resolve their clojure.core and
 * nornerio.prop.operations vars once in a static constructor. Every var call goes through
 * getRawRoot, so it sees the var's current root value but ignores thread-local bindings. Requests
 * are maps, or seqs of alternating keys and values that get turned into hash maps, carrying
 * :params, :context, :effects and :response. The updaters fold effects into :context, resolve
 * :response against a merged context, pull a pattern out of the response and turn nested seqs into
 * vectors. OperationPipeline threads a request through a fixed chain of with-* steps, and
 * BatchOpsHandler fans an :op/batch request out into one call per op. Closures keep their captured
 * values in instance fields, which the creating code must fill before invoke.
 */
using RT = clojure.lang.RT;
using Var = clojure.lang.Var;
using AFunction = clojure.lang.AFunction;
using Keyword = clojure.lang.Keyword;
using IFn = clojure.lang.IFn;

#pragma warning disable 1591

/// <summary>
/// One-argument closure built by EffectContextUpdater: given a context, it folds the captured
/// effects into it, so Target and effects must both be set before invoke is called.
/// </summary>
public class SpanMetaReducer : AFunction {
    internal static Keyword StartLineKey;
    internal static Keyword SourceSpanKey;
    internal static Keyword EndColumnKey;
    internal static Keyword EffectContextKey;
    internal static Keyword EffectPayloadKey;
    internal static Keyword ColumnKey;
    internal static Keyword EffectTypeKey;
    internal static Keyword LineKey;
    internal static Keyword EndLineKey;
    internal static Keyword StartColumnKey;
    internal static Var NthVar;
    internal static Var MergeVar;
    internal static Var ReduceVar;
    /// <summary>
    /// The effect function handed to each new EffectBuilder as its EffectHandler.
    /// </summary>
    internal object Target;
    /// <summary>
    /// The collection the context is reduced over; nil or empty returns the context unchanged,
    /// because reduce with an initial value over nothing yields that value.
    /// </summary>
    internal object effects;

    /// <summary>
    /// Keywords are interned, so a given namespace and name give the identical instance in every
    /// class; each var is interned by namespace and name once, when the class is first used.
    /// </summary>
    static SpanMetaReducer(){
        StartLineKey = Keyword.intern(null, "start-line");
        SourceSpanKey = Keyword.intern(null, "source-span");
        EndColumnKey = Keyword.intern(null, "end-column");
        EffectContextKey = Keyword.intern("effect", "context");
        EffectPayloadKey = Keyword.intern("effect", "payload");
        ColumnKey = Keyword.intern(null, "column");
        EffectTypeKey = Keyword.intern("effect", "type");
        LineKey = Keyword.intern(null, "line");
        EndLineKey = Keyword.intern(null, "end-line");
        StartColumnKey = Keyword.intern(null, "start-column");
        NthVar = RT.var("clojure.core", "nth");
        MergeVar = RT.var("clojure.core", "merge");
        ReduceVar = RT.var("clojure.core", "reduce");
    }

    public SpanMetaReducer(){
    }

    /// <summary>
    /// A new EffectBuilder per call means no builder state carries over between calls; reduce calls
    /// it as (acc, effect) in order, so effects [e1 e2] give builder(builder(context, e1), e2).
    /// </summary>
    public override object invoke(object context){
        EffectBuilder builder = new EffectBuilder();
        builder.EffectHandler = Target;
        // withMeta hands reduce a copy carrying a line, column and source-span map; that map is
        // only attached here, and nothing in this class reads it.
        return ((clojure.lang.IFn)ReduceVar.getRawRoot()).invoke(((clojure.lang.IObj)((clojure.lang.IObj)builder)).withMeta((clojure.lang.IPersistentMap)((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(LineKey, 299, ColumnKey, 22, SourceSpanKey, ((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(StartLineKey, 299, StartColumnKey, 22, EndLineKey, 301, EndColumnKey, 55))))), context, effects);
    }

    /// <summary>
    /// Reports only arity 1 as supported, matching the single invoke overload.
    /// </summary>
    public override bool HasArity(int arity){
        if (arity != 1)
            return false;
        return true;
    }
}

/// <summary>
/// Two-argument function that rewrites a request's :context by folding the request's :effects
/// through effectFn.
/// </summary>
public class EffectContextUpdater : AFunction {
    internal static Keyword StartLineKey;
    internal static Keyword SourceSpanKey;
    internal static Keyword EndColumnKey;
    internal static Keyword EffectContextKey;
    internal static Keyword EffectPayloadKey;
    internal static Keyword ColumnKey;
    internal static Keyword EffectTypeKey;
    internal static Keyword LineKey;
    internal static Keyword EffectsKey;
    internal static Keyword EndLineKey;
    internal static Keyword StartColumnKey;
    internal static Keyword ContextKey;
    internal static Var NthVar;
    internal static Var MergeVar;
    internal static Var UpdateVar;
    internal static Var ReduceVar;
    internal static Var SeqVar;
    internal static Var SeqPredVar;

    static EffectContextUpdater(){
        StartLineKey = Keyword.intern(null, "start-line");
        SourceSpanKey = Keyword.intern(null, "source-span");
        EndColumnKey = Keyword.intern(null, "end-column");
        EffectContextKey = Keyword.intern("effect", "context");
        EffectPayloadKey = Keyword.intern("effect", "payload");
        ColumnKey = Keyword.intern(null, "column");
        EffectTypeKey = Keyword.intern("effect", "type");
        LineKey = Keyword.intern(null, "line");
        EffectsKey = Keyword.intern(null, "effects");
        EndLineKey = Keyword.intern(null, "end-line");
        StartColumnKey = Keyword.intern(null, "start-column");
        ContextKey = Keyword.intern(null, "context");
        NthVar = RT.var("clojure.core", "nth");
        MergeVar = RT.var("clojure.core", "merge");
        UpdateVar = RT.var("clojure.core", "update");
        ReduceVar = RT.var("clojure.core", "reduce");
        SeqVar = RT.var("clojure.core", "seq");
        SeqPredVar = RT.var("clojure.core", "seq?");
    }

    public EffectContextUpdater(){
    }

    public override object invoke(object request, object effectFn){
        // A request given as a seq of alternating keys and values, such as (:effects [e] :context
        // c), becomes the hash map {:effects [e] :context c}; a map passes through as it is.
        object t = ((IFn)SeqPredVar.getRawRoot()).invoke(request);
        object requestMap = (t != null && t is not false)?clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((IFn)SeqVar.getRawRoot()).invoke((clojure.lang.ISeq)request)):request;
        // :effects is read here, before the update, so the reducer folds the request's own
        // effects; a missing key gives nil, which leaves the context unchanged.
        object effects = clojure.lang.RT.get(requestMap,EffectsKey);
        SpanMetaReducer reducer = new SpanMetaReducer();
        reducer.Target = effectFn;
        reducer.effects = effects;
        // update calls the reducer with the current :context value (nil when absent) and stores
        // the folded result under :context; every other key stays as it is, and a new map is
        // returned.
        return ((clojure.lang.IFn)UpdateVar.getRawRoot()).invoke(requestMap, ContextKey, ((clojure.lang.IObj)((clojure.lang.IObj)reducer))
            .withMeta((clojure.lang.IPersistentMap)((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(LineKey, 298, ColumnKey, 12, SourceSpanKey, ((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(StartLineKey, 298, StartColumnKey, 12, EndLineKey, 302, EndColumnKey, 38))))));
    }

    /// <summary>
    /// Only arity 2 is reported as supported.
    /// </summary>
    public override bool HasArity(int arity){
        if (arity != 2)
            return false;
        return true;
    }
}

/// <summary>
/// Applies fn element by element to a sequential value, and otherwise to the value as a whole.
/// </summary>
public class SequentialMapper : AFunction {
    internal static Var SequentialPredVar;
    internal static Var MapVar;

    static SequentialMapper(){
        SequentialPredVar = RT.var("clojure.core", "sequential?");
        MapVar = RT.var("clojure.core", "map");
    }

    public SequentialMapper(){
    }

    public override object invoke(object fn, object value){
        object t = ((IFn)SequentialPredVar.getRawRoot()).invoke(value);
        // sequential? holds for vectors, lists and seqs but not for maps or sets, so [1 2] gives
        // the lazy seq ((fn 1) (fn 2)) while {:a 1} is passed to fn once; fn does not run on the
        // elements until that seq is consumed.
        return (t != null && t is not false)?((clojure.lang.IFn)MapVar.getRawRoot()).invoke(fn, value):((clojure.lang.IFn)fn).invoke(value);
    }

    public override bool HasArity(int arity){
        if (arity != 2)
            return false;
        return true;
    }
}

/// <summary>
/// Two-argument function that resolves a value's :db/eid either to a prop with its owner or to an
/// entity, using lookup functions supplied in handlers.
/// </summary>
public class PropOwnerResolver : AFunction {
    internal static Keyword DbEidKey;
    internal static Keyword PropIdKey;
    internal static Keyword ElseKey;
    internal static Keyword PropKey;
    internal static Keyword EntityKey;
    internal static Keyword UserInfoKey;
    internal static Var FirstVar;
    internal static Var SequentialPredVar;
    internal static Var SecondVar;
    internal static Var WithPropOwnerVar;
    internal static Var SeqVar;
    internal static Var EqualsVar;
    internal static Var SeqPredVar;

    static PropOwnerResolver(){
        DbEidKey = Keyword.intern("db", "eid");
        PropIdKey = Keyword.intern("prop", "id");
        ElseKey = Keyword.intern(null, "else");
        PropKey = Keyword.intern(null, "prop");
        EntityKey = Keyword.intern(null, "entity");
        UserInfoKey = Keyword.intern("user", "info");
        FirstVar = RT.var("clojure.core", "first");
        SequentialPredVar = RT.var("clojure.core", "sequential?");
        SecondVar = RT.var("clojure.core", "second");
        WithPropOwnerVar = RT.var("nornerio.prop.core", "with-prop-owner");
        SeqVar = RT.var("clojure.core", "seq");
        EqualsVar = RT.var("clojure.core", "=");
        SeqPredVar = RT.var("clojure.core", "seq?");
    }

    public PropOwnerResolver(){
    }

    public override object invoke(object handlers, object value){
        object t = ((IFn)SeqPredVar.getRawRoot()).invoke(handlers);
        // handlers may be a seq of alternating keys and values; it is read for :user/info, :entity
        // and :prop.
        object handlerMap = (t != null && t is not false)?clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((IFn)SeqVar.getRawRoot()).invoke((clojure.lang.ISeq)handlers)):handlers;
        object userInfo = clojure.lang.RT.get(handlerMap,UserInfoKey);
        object entity = clojure.lang.RT.get(handlerMap,EntityKey);
        object prop = clojure.lang.RT.get(handlerMap,PropKey);
        object valueIsSeq = ((IFn)SeqPredVar.getRawRoot()).invoke(value);
        // The value gets the same seq-to-map conversion, so a seq input is handed back as a map
        // when it has no eid.
        object valueMap = (valueIsSeq != null && valueIsSeq is not false)?clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((IFn)SeqVar.getRawRoot()).invoke((clojure.lang.ISeq)value)):value;
        object eid = clojure.lang.RT.get(valueMap,DbEidKey);
        // A missing, nil or false :db/eid returns the value map untouched, and none of the handler
        // functions is called.
        if (!(eid != null && eid is not false))
            return valueMap;
        object isSequential = ((IFn)SequentialPredVar.getRawRoot()).invoke(eid);
        // A prop reference is a sequential eid whose first element equals :prop/id; for a
        // non-sequential eid, isPropRef takes the falsy result of sequential? and the entity
        // branch runs.
        object isPropRef = (isSequential != null && isSequential is not false)?((clojure.lang.IFn)EqualsVar.getRawRoot()).invoke(PropIdKey,((IFn)FirstVar.getRawRoot()).invoke(eid)):isSequential;
        // {:db/eid [:prop/id 7]} calls prop with 7 and passes its result with userInfo to
        // with-prop-owner; {:db/eid 42} calls entity with 42, and {:db/eid [:user/id 3]} calls
        // entity with the whole vector.
        return (isPropRef != null && isPropRef is not false)?((IFn)WithPropOwnerVar.getRawRoot()).invoke(((IFn)prop).invoke(((IFn)SecondVar.getRawRoot()).invoke(eid)), userInfo):((IFn)entity).invoke(eid);
    }

    public override bool HasArity(int arity){
        if (arity != 2)
            return false;
        return true;
    }
}

/// <summary>
/// Closure that binds a context to resolve-resp; context must be set before invoke, and it is
/// passed as the first argument with resp second.
/// </summary>
public class ResolveRespWithContext : AFunction {
    internal static Var ResolveRespVar;
    internal object context;

    static ResolveRespWithContext(){
        ResolveRespVar = RT.var("nornerio.prop.operations", "resolve-resp");
    }

    public ResolveRespWithContext(){
    }

    public override object invoke(object resp){
        return ((IFn)ResolveRespVar.getRawRoot()).invoke(context, resp);
    }

    public override bool HasArity(int arity){
        if (arity != 1)
            return false;
        return true;
    }
}

/// <summary>
/// Closure holding a context; invoke hands apply-f a resolver bound to that context together with
/// the response.
/// </summary>
public class ApplyRespResolver : AFunction {
    internal static Var ResolveRespVar;
    internal static Var ApplyFVar;
    internal object context;

    static ApplyRespResolver(){
        ResolveRespVar = RT.var("nornerio.prop.operations", "resolve-resp");
        ApplyFVar = RT.var("nornerio.prop.operations", "apply-f");
    }

    public ApplyRespResolver(){
    }

    public override object invoke(object resp){
        // A fresh resolver per call carries the same context, and apply-f receives the function
        // first and the response second.
        ResolveRespWithContext resolver = new ResolveRespWithContext();
        resolver.context = context;
        return ((clojure.lang.IFn)ApplyFVar.getRawRoot()).invoke(resolver, resp);
    }

    public override bool HasArity(int arity){
        if (arity != 1)
            return false;
        return true;
    }
}

/// <summary>
/// Two-argument function that rewrites a request's :response by resolving it against the request's
/// :context merged with the map contextFn returns.
/// </summary>
public class ContextResponseUpdater : AFunction {
    internal static Keyword ResponseKey;
    internal static Keyword StartLineKey;
    internal static Keyword SourceSpanKey;
    internal static Keyword EndColumnKey;
    internal static Keyword ColumnKey;
    internal static Keyword LineKey;
    internal static Keyword EndLineKey;
    internal static Keyword StartColumnKey;
    internal static Keyword ContextKey;
    internal static Var ResolveRespVar;
    internal static Var ApplyFVar;
    internal static Var MergeVar;
    internal static Var UpdateVar;
    internal static Var SeqVar;
    internal static Var SeqPredVar;

    static ContextResponseUpdater(){
        ResponseKey = Keyword.intern(null, "response");
        StartLineKey = Keyword.intern(null, "start-line");
        SourceSpanKey = Keyword.intern(null, "source-span");
        EndColumnKey = Keyword.intern(null, "end-column");
        ColumnKey = Keyword.intern(null, "column");
        LineKey = Keyword.intern(null, "line");
        EndLineKey = Keyword.intern(null, "end-line");
        StartColumnKey = Keyword.intern(null, "start-column");
        ContextKey = Keyword.intern(null, "context");
        ResolveRespVar = RT.var("nornerio.prop.operations", "resolve-resp");
        ApplyFVar = RT.var("nornerio.prop.operations", "apply-f");
        MergeVar = RT.var("clojure.core", "merge");
        UpdateVar = RT.var("clojure.core", "update");
        SeqVar = RT.var("clojure.core", "seq");
        SeqPredVar = RT.var("clojure.core", "seq?");
    }

    public ContextResponseUpdater(){
    }

    public override object invoke(object request, object contextFn){
        object t = ((IFn)SeqPredVar.getRawRoot()).invoke(request);
        // A seq request is turned into a hash map first, the same way as in the other updaters.
        object requestMap = (t != null && t is not false)?clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((IFn)SeqVar.getRawRoot()).invoke((clojure.lang.ISeq)request)):request;
        object context = clojure.lang.RT.get(requestMap,ContextKey);
        // contextFn is called once, with no arguments, and must be callable; merge lets its keys
        // win, so context {:a 1 :b 2} and a result of {:b 3} give {:a 1 :b 3}, and a nil result
        // leaves context as it was.
        object mergedContext = ((clojure.lang.IFn)MergeVar.getRawRoot()).invoke(context, ((clojure.lang.IFn)contextFn).invoke());
        ApplyRespResolver resolver = new ApplyRespResolver();
        resolver.context = mergedContext;
        // Only :response is replaced; the merged context is used to resolve it and is not stored
        // back under :context.
        return ((clojure.lang.IFn)UpdateVar.getRawRoot()).invoke(requestMap, ResponseKey, ((clojure.lang.IObj)((clojure.lang.IObj)resolver))
            .withMeta((clojure.lang.IPersistentMap)((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(LineKey, 322, ColumnKey, 28, SourceSpanKey, ((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(StartLineKey, 322, StartColumnKey, 28, EndLineKey, 322, EndColumnKey, 79))))));
    }

    public override bool HasArity(int arity){
        if (arity != 2)
            return false;
        return true;
    }
}

/// <summary>
/// Closure that fixes a sub-pattern in Value and calls pull with the data first and that pattern
/// second; PullEvaluator sets both fields.
/// </summary>
public class PullBinder : AFunction {
    internal object pull;
    internal object Value;

    public PullBinder(){
    }

    public override object invoke(object data){
        return ((IFn)pull).invoke(data,Value);
    }

    public override bool HasArity(int arity){
        if (arity != 1)
            return false;
        return true;
    }
}

/// <summary>
/// Reducing function for PullInvoker: it adds each pattern element's share of data to the
/// accumulated map, so data and pull must be set before reduce runs.
/// </summary>
public class PullEvaluator : AFunction {
    internal static Keyword ElseKey;
    internal static Var NthVar;
    internal static Var SelectKeysVar;
    internal static Var ApplyFVar;
    internal static Var CollVar;
    internal static Var FirstVar;
    internal static Var MapPredVar;
    internal static Var ContainsVar;
    internal static Var MergeVar;
    internal static Var CountVar;
    internal static Var EqualsVar;
    internal static Var KeywordPredVar;
    internal static Var StringPredVar;
    internal object data;
    internal object pull;

    static PullEvaluator(){
        ElseKey = Keyword.intern(null, "else");
        NthVar = RT.var("clojure.core", "nth");
        SelectKeysVar = RT.var("clojure.core", "select-keys");
        ApplyFVar = RT.var("nornerio.prop.operations", "apply-f");
        CollVar = RT.var("clojure.core", "coll?");
        FirstVar = RT.var("clojure.core", "first");
        MapPredVar = RT.var("clojure.core", "map?");
        ContainsVar = RT.var("clojure.core", "contains?");
        MergeVar = RT.var("clojure.core", "merge");
        CountVar = RT.var("clojure.core", "count");
        EqualsVar = RT.var("clojure.core", "=");
        KeywordPredVar = RT.var("clojure.core", "keyword?");
        StringPredVar = RT.var("clojure.core", "string?");
    }

    public PullEvaluator(){
    }

    /// <summary>
    /// One pattern element: a keyword or string copies that key of data; a one-entry map {k sub}
    /// copies k with its value pulled by sub (each item when it is a collection); anything else adds
    /// nothing.
    /// </summary>
    public override object invoke(object acc, object element){
        object isKeyword = ((IFn)KeywordPredVar.getRawRoot()).invoke(element);
        // Works as an or: a keyword counts at once, and otherwise the string? test decides whether
        // the element is a plain key.
        object isKey = (isKeyword != null && isKeyword is not false)?isKeyword:((IFn)StringPredVar.getRawRoot()).invoke(element);
        if (isKey != null && isKey is not false)
            return ((IFn)MergeVar.getRawRoot()).invoke(acc,((IFn)SelectKeysVar.getRawRoot()).invoke(data,clojure.lang.RT.vector(element)));
        object isMap = ((IFn)MapPredVar.getRawRoot()).invoke(element);
        // Only a map with exactly one entry is a join; {:a [:x] :b [:y]} fails the count test and
        // falls through, leaving acc unchanged.
        object isJoin = (isMap != null && isMap is not false)?((IFn)EqualsVar.getRawRoot()).invoke(1L,((IFn)CountVar.getRawRoot()).invoke(element)):isMap;
        if (isJoin != null && isJoin is not false) {
            object entry = ((IFn)FirstVar.getRawRoot()).invoke(element);
            // The entry is a map entry, so nth 0 and 1 give the joined key and its sub-pattern.
            object key = ((IFn)NthVar.getRawRoot()).invoke(entry,0L,null);
            object subPattern = ((IFn)NthVar.getRawRoot()).invoke(entry,1L,null);
            // contains? is used rather than get, so a key that is present with a nil value is
            // still copied (as nil), while an absent key is skipped.
            object hasKey = ((IFn)ContainsVar.getRawRoot()).invoke(data,key);
            if (!(hasKey != null && hasKey is not false))
                return acc;
            object value = clojure.lang.RT.get(data,key);
            // coll? holds for vectors, lists, sets and maps, so a nested map or a list of maps
            // goes through apply-f with the binder; any other value is stored as it is, and the
            // sub-pattern is not used.
            object isColl = ((IFn)CollVar.getRawRoot()).invoke(value);
            // A new binder per join captures this join's own sub-pattern together with the same
            // pull function.
            PullBinder binder = new PullBinder();
            binder.pull = pull;
            binder.Value = subPattern;
            // Merging {key result} into acc means a later element naming the same key overwrites
            // an earlier one.
            return ((IFn)MergeVar.getRawRoot()).invoke(acc,clojure.lang.RT.mapUniqueKeys(key,(isColl != null && isColl is not false)?((IFn)ApplyFVar.getRawRoot()).invoke(binder,value):value));
        }
        return acc;
    }

    public override bool HasArity(int arity){
        if (arity != 2)
            return false;
        return true;
    }
}

/// <summary>
/// The pull function itself: it builds a map from data by walking pattern element by element,
/// starting from an empty map.
/// </summary>
public class PullInvoker : clojure.lang.AFunction {
    internal static Keyword StartLineKey;
    internal static Keyword SourceSpanKey;
    internal static Keyword ElseKey;
    internal static Keyword EndColumnKey;
    internal static Keyword ColumnKey;
    internal static Keyword LineKey;
    internal static Keyword EndLineKey;
    internal static Keyword StartColumnKey;
    internal static Var NthVar;
    internal static Var SelectKeysVar;
    internal static Var ApplyFVar;
    internal static Var CollVar;
    internal static Var FirstVar;
    internal static Var MapPredVar;
    internal static Var ContainsVar;
    internal static Var MergeVar;
    internal static Var ReduceVar;
    internal static Var CountVar;
    internal static Var EqualsVar;
    internal static Var KeywordPredVar;
    internal static Var StringPredVar;

    static PullInvoker(){
        StartLineKey = Keyword.intern(null, "start-line");
        SourceSpanKey = Keyword.intern(null, "source-span");
        ElseKey = Keyword.intern(null, "else");
        EndColumnKey = Keyword.intern(null, "end-column");
        ColumnKey = Keyword.intern(null, "column");
        LineKey = Keyword.intern(null, "line");
        EndLineKey = Keyword.intern(null, "end-line");
        StartColumnKey = Keyword.intern(null, "start-column");
        NthVar = RT.var("clojure.core", "nth");
        SelectKeysVar = RT.var("clojure.core", "select-keys");
        ApplyFVar = RT.var("nornerio.prop.operations", "apply-f");
        CollVar = RT.var("clojure.core", "coll?");
        FirstVar = RT.var("clojure.core", "first");
        MapPredVar = RT.var("clojure.core", "map?");
        ContainsVar = RT.var("clojure.core", "contains?");
        MergeVar = RT.var("clojure.core", "merge");
        ReduceVar = RT.var("clojure.core", "reduce");
        CountVar = RT.var("clojure.core", "count");
        EqualsVar = RT.var("clojure.core", "=");
        KeywordPredVar = RT.var("clojure.core", "keyword?");
        StringPredVar = RT.var("clojure.core", "string?");
    }

    public PullInvoker(){
    }

    /// <summary>
    /// data {:a 1 :b {:c 2 :d 3}} with pattern [:a :x {:b [:c]}] gives {:a 1}, stays {:a 1} because
    /// :x is absent, then adds :b holding apply-f's result for the binder over {:c 2 :d 3}; a nil
    /// or empty pattern gives {}.
    /// </summary>
    public override object invoke(object data, object pattern){
        PullEvaluator evaluator = new PullEvaluator();
        evaluator.data = data;
        // Nested joins call back into this same instance rather than through the pull var.
        evaluator.pull = this;
        return ((clojure.lang.IFn)ReduceVar.getRawRoot()).invoke(((clojure.lang.IObj)((clojure.lang.IObj)evaluator))
            .withMeta((clojure.lang.IPersistentMap)((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(LineKey, 327, ColumnKey, 12, SourceSpanKey, ((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(StartLineKey, 327, StartColumnKey, 12, EndLineKey, 339, EndColumnKey, 24))))), clojure.lang.PersistentArrayMap.EMPTY, pattern);
    }

    public override bool HasArity(int arity){
        if (arity != 2)
            return false;
        return true;
    }
}

/// <summary>
/// Closure that fixes a pattern and calls whatever the pull var's root is at call time, passing
/// data first.
/// </summary>
public class PatternPuller : AFunction {
    internal static Var PullVar;
    internal object pattern;

    static PatternPuller(){
        PullVar = RT.var("nornerio.prop.operations", "pull");
    }

    public PatternPuller(){
    }

    public override object invoke(object data){
        return ((IFn)PullVar.getRawRoot()).invoke(data, pattern);
    }

    public override bool HasArity(int arity){
        if (arity != 1)
            return false;
        return true;
    }
}

/// <summary>
/// Closure that applies a fixed pull pattern to a response through apply-f.
/// </summary>
public class PullRespApplier : AFunction {
    internal static Var ApplyFVar;
    internal static Var PullVar;
    internal object pattern;

    static PullRespApplier(){
        ApplyFVar = RT.var("nornerio.prop.operations", "apply-f");
        PullVar = RT.var("nornerio.prop.operations", "pull");
    }

    public PullRespApplier(){
    }

    public override object invoke(object resp){
        // A fresh puller per call carries the same pattern; apply-f receives it first and the
        // response second.
        PatternPuller puller = new PatternPuller();
        puller.pattern = pattern;
        return ((clojure.lang.IFn)ApplyFVar.getRawRoot()).invoke(puller, resp);
    }

    public override bool HasArity(int arity){
        if (arity != 1)
            return false;
        return true;
    }
}

public class ParamsUpdater : AFunction {
    internal static Keyword ResponseKey;
    internal static Keyword StartLineKey;
    internal static Keyword SourceSpanKey;
    internal static Keyword PullOpKey;
    internal static Keyword EndColumnKey;
    internal static Keyword ParamsKey;
    internal static Keyword ColumnKey;
    internal static Keyword LineKey;
    internal static Keyword EndLineKey;
    internal static Keyword StartColumnKey;
    internal static Var ApplyFVar;
    internal static Var UpdateVar;
    internal static Var VectorPredVar;
    internal static Var PullVar;
    internal static Var GetInVar;

    static ParamsUpdater(){
        ResponseKey = Keyword.intern(null, "response");
        StartLineKey = Keyword.intern(null, "start-line");
        SourceSpanKey = Keyword.intern(null, "source-span");
        PullOpKey = Keyword.intern("op", "pull");
        EndColumnKey = Keyword.intern(null, "end-column");
        ParamsKey = Keyword.intern(null, "params");
        ColumnKey = Keyword.intern(null, "column");
        LineKey = Keyword.intern(null, "line");
        EndLineKey = Keyword.intern(null, "end-line");
        StartColumnKey = Keyword.intern(null, "start-column");
        ApplyFVar = RT.var("nornerio.prop.operations", "apply-f");
        UpdateVar = RT.var("clojure.core", "update");
        VectorPredVar = RT.var("clojure.core", "vector?");
        PullVar = RT.var("nornerio.prop.operations", "pull");
        GetInVar = RT.var("clojure.core", "get-in");
    }

    public ParamsUpdater(){
    }

    /// <summary>
    /// Pulls the :op/pull pattern of the params out of the response; a request without a vector
    /// pattern keeps its response whole.
    /// </summary>
    public override object invoke(object req){
        // get-in yields nil when :params or :op/pull is missing.
        object pattern = ((IFn)GetInVar.getRawRoot()).invoke(req,clojure.lang.RT.vector(ParamsKey,PullOpKey));
        object isVector = ((IFn)VectorPredVar.getRawRoot()).invoke(pattern);
        // vector? is false for nil, lists and seqs, so only a vector pattern is applied and any
        // other request comes back identical.
        if (!(isVector != null && isVector is not false))
            return req;
        PullRespApplier applier = new PullRespApplier();
        applier.pattern = pattern;
        // Only :response changes; the pattern stays in the params.
        return ((IFn)UpdateVar.getRawRoot()).invoke(req,ResponseKey,((clojure.lang.IObj)((clojure.lang.IObj)applier))
            .withMeta((clojure.lang.IPersistentMap)((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(LineKey, 345, ColumnKey, 24, SourceSpanKey, ((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(StartLineKey, 345, StartColumnKey, 24, EndLineKey, 345, EndColumnKey, 60))))));
    }

    public override bool HasArity(int arity){
        if (arity != 1)
            return false;
        return true;
    }
}

/// <summary>
/// Turns a seq (a list or lazy seq) into a vector and returns anything else, vectors, maps and sets
/// included, unchanged.
/// </summary>
public class VectorizeSeqs : AFunction {
    internal static Var SeqPredVar;
    internal static Var VecVar;

    static VectorizeSeqs(){
        SeqPredVar = RT.var("clojure.core", "seq?");
        VecVar = RT.var("clojure.core", "vec");
    }

    public VectorizeSeqs(){
    }

    public override object invoke(object form){
        object t = ((IFn)SeqPredVar.getRawRoot()).invoke(form);
        return (t != null && t is not false)?((IFn)VecVar.getRawRoot()).invoke(form):form;
    }

    public override bool HasArity(int arity){
        if (arity != 1)
            return false;
        return true;
    }
}

/// <summary>
/// One-argument function that returns a request's :response with every nested seq turned into a
/// vector.
/// </summary>
public class PostwalkResponseVectorizer : AFunction {
    internal static Keyword ResponseKey;
    internal static Var PostwalkVar;
    internal static Var SeqPredVar;
    internal static Var VecVar;

    static PostwalkResponseVectorizer(){
        ResponseKey = Keyword.intern(null, "response");
        PostwalkVar = RT.var("clojure.walk", "postwalk");
        SeqPredVar = RT.var("clojure.core", "seq?");
        VecVar = RT.var("clojure.core", "vec");
    }

    public PostwalkResponseVectorizer(){
    }

    public override object invoke(object req){
        // The walked response is returned on its own, not the request; postwalk rebuilds the
        // children before their parent, so ({:a (1 2)}) becomes [{:a [1 2]}], and a missing
        // :response gives nil.
        return ((IFn)PostwalkVar.getRawRoot()).invoke(new VectorizeSeqs(), ((IFn)ResponseKey).invoke(req));
    }

    public override bool HasArity(int arity){
        if (arity != 1)
            return false;
        return true;
    }
}

/// <summary>
/// Calls handler on the request only for its side effects, then returns the request itself.
/// </summary>
public class RequestPassThrough : AFunction {
    public RequestPassThrough(){
    }

    public override object invoke(object req, object handler){
        object t;
        // A nil or false handler is skipped; otherwise its result goes into t and is never used,
        // so whatever the handler returns cannot change the request.
        if ((handler != null && handler is not false))
            t = ((IFn)handler).invoke(req);
        else
            t = null;
        return req;
    }

    public override bool HasArity(int arity){
        if (arity != 2)
            return false;
        return true;
    }
}

/// <summary>
/// Two-argument function that runs a request through the operation steps, configured by an options
/// map.
/// </summary>
public class OperationPipeline : AFunction {
    internal static Keyword ContextFnKey;
    internal static Keyword EffectFnKey;
    internal static Keyword OpMapKey;
    internal static Keyword LogHandlerKey;
    internal static Var WithApplyEffectsVar;
    internal static Var WithPullVar;
    internal static Var WithOperationVar;
    internal static Var WithOpMapVar;
    internal static Var WithOutputVar;
    internal static Var WithExtractEntityVar;
    internal static Var SeqVar;
    internal static Var SeqPredVar;
    internal static Var WithResponseVar;

    static OperationPipeline(){
        ContextFnKey = Keyword.intern(null, "context-fn");
        EffectFnKey = Keyword.intern(null, "effect-fn");
        OpMapKey = Keyword.intern(null, "op-map");
        LogHandlerKey = Keyword.intern(null, "log-handler");
        WithApplyEffectsVar = RT.var("nornerio.prop.operations", "with-apply-effects");
        WithPullVar = RT.var("nornerio.prop.operations", "with-pull");
        WithOperationVar = RT.var("nornerio.prop.operations", "with-operation");
        WithOpMapVar = RT.var("nornerio.prop.operations", "with-op-map");
        WithOutputVar = RT.var("nornerio.prop.operations", "with-output");
        WithExtractEntityVar = RT.var("nornerio.prop.operations", "with-extract-entity");
        SeqVar = RT.var("clojure.core", "seq");
        SeqPredVar = RT.var("clojure.core", "seq?");
        WithResponseVar = RT.var("nornerio.prop.operations", "with-response");
    }

    public OperationPipeline(){
    }

    public override object invoke(object options, object req){
        object t = ((IFn)SeqPredVar.getRawRoot()).invoke(options);
        // options may be a seq of alternating keys and values; any missing option is read as nil
        // and passed on as nil.
        object optionMap = (t != null && t is not false)?clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((IFn)SeqVar.getRawRoot()).invoke((clojure.lang.ISeq)options)):options;
        object opMap = clojure.lang.RT.get(optionMap,OpMapKey);
        object effectFn = clojure.lang.RT.get(optionMap,EffectFnKey);
        object contextFn = clojure.lang.RT.get(optionMap,ContextFnKey);
        object logHandler = clojure.lang.RT.get(optionMap,LogHandlerKey);
        // Read from the inside out: with-op-map(req, opMap), then with-operation,
        // with-apply-effects with effectFn, with-extract-entity with contextFn, with-output with
        // logHandler, with-pull, and finally with-response, each taking the previous result as its
        // first argument, so reordering changes what each step receives.
        return ((IFn)WithResponseVar.getRawRoot()).invoke(((IFn)WithPullVar.getRawRoot()).invoke(((IFn)WithOutputVar.getRawRoot()).invoke(((IFn)WithExtractEntityVar.getRawRoot()).invoke(((IFn)WithApplyEffectsVar.getRawRoot()).invoke(((IFn)WithOperationVar.getRawRoot()).invoke(((IFn)WithOpMapVar.getRawRoot()).invoke(req,opMap)),effectFn),contextFn),logHandler)));
    }

    public override bool HasArity(int arity){
        if (arity != 2)
            return false;
        return true;
    }
}

/// <summary>
/// Two-argument function that stores a fresh context in the request.
/// </summary>
public class ContextAssociator : AFunction {
    internal static Keyword ContextKey;
    internal static Var AssocVar;

    static ContextAssociator(){
        ContextKey = Keyword.intern(null, "context");
        AssocVar = RT.var("clojure.core", "assoc");
    }

    public ContextAssociator(){
    }

    public override object invoke(object req, object contextFn){
        // Unlike ContextResponseUpdater, this replaces :context outright with the result of
        // contextFn, which is called once with no arguments.
        return ((IFn)AssocVar.getRawRoot()).invoke(req,ContextKey,((IFn)contextFn).invoke());
    }

    public override bool HasArity(int arity){
        if (arity != 2)
            return false;
        return true;
    }
}

/// <summary>
/// Per-op closure built by BatchOpsHandler; Handler, req and Context must all be set before mapv
/// calls invoke.
/// </summary>
public class ParamsMerger : AFunction {
    internal static Keyword ParamsKey;
    internal static Var MergeVar;
    internal static Var UpdateVar;
    internal static Var WithContextVar;
    internal object Handler;
    internal object req;
    internal object Context;

    static ParamsMerger(){
        ParamsKey = Keyword.intern(null, "params");
        MergeVar = RT.var("clojure.core", "merge");
        UpdateVar = RT.var("clojure.core", "update");
        WithContextVar = RT.var("nornerio.prop.operations", "with-context");
    }

    public ParamsMerger(){
    }

    public override object invoke(object parameters){
        // The steps run in a fixed order: with-context(req, Context), then :params merged with
        // this op's parameters, which win, then Handler; batch params {:op/name :op/batch :a 1}
        // and op params {:op/name :get :b 2} give {:op/name :get :a 1 :b 2}, and batch keys the op
        // does not set, :batch/ops included, stay in.
        return ((IFn)Handler).invoke(((IFn)UpdateVar.getRawRoot()).invoke(((IFn)WithContextVar.getRawRoot()).invoke(req,Context),ParamsKey,MergeVar.getRawRoot(),parameters));
    }

    public override bool HasArity(int arity){
        if (arity != 1)
            return false;
        return true;
    }
}

/// <summary>
/// One-argument request handler that splits an :op/batch request into its ops; Request and opts
/// must be set before invoke is called.
/// </summary>
public class BatchOpsHandler : AFunction {
    internal static Keyword ParamsKey;
    internal static Keyword BatchOpsKey;
    internal static Keyword OpBatchKey;
    internal static Keyword OpNameKey;
    internal static Var CommonHandlerVar;
    internal static Var MergeVar;
    internal static Var MapvVar;
    internal static Var UpdateVar;
    internal static Var PartialVar;
    internal static Var SeqVar;
    internal static Var GetInVar;
    internal static Var SeqPredVar;
    internal static Var WithContextVar;
    internal object Request;
    internal object opts;

    static BatchOpsHandler(){
        ParamsKey = Keyword.intern(null, "params");
        BatchOpsKey = Keyword.intern("batch", "ops");
        OpBatchKey = Keyword.intern("op", "batch");
        OpNameKey = Keyword.intern("op", "name");
        CommonHandlerVar = RT.var("nornerio.prop.operations", "common-handler");
        MergeVar = RT.var("clojure.core", "merge");
        MapvVar = RT.var("clojure.core", "mapv");
        UpdateVar = RT.var("clojure.core", "update");
        PartialVar = RT.var("clojure.core", "partial");
        SeqVar = RT.var("clojure.core", "seq");
        GetInVar = RT.var("clojure.core", "get-in");
        SeqPredVar = RT.var("clojure.core", "seq?");
        WithContextVar = RT.var("nornerio.prop.operations", "with-context");
    }

    public BatchOpsHandler(){
    }

    /// <summary>
    /// An :op/batch request answers with the vector of the answers of its :batch/ops, in order; each
    /// op runs with the batch params merged under its own and a fresh context, so it sees the
    /// effects of the ops before it. Any other request goes to common-handler as it is.
    /// </summary>
    public override object invoke(object req){
        object t = ((IFn)SeqPredVar.getRawRoot()).invoke(req);
        // A seq request is turned into a hash map first, the same way as in the other handlers
        // here.
        object requestMap = (t != null && t is not false)?clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((IFn)SeqVar.getRawRoot()).invoke((clojure.lang.ISeq)req)):req;
        object parameters = clojure.lang.RT.get(requestMap,ParamsKey);
        // An identity test is enough because keywords are interned, so equal keywords are the same
        // instance; nil params or a missing :op/name take the common path.
        if (clojure.lang.Util.identical(clojure.lang.RT.get(parameters,OpNameKey),OpBatchKey)) {
            ParamsMerger merger = new ParamsMerger();
            // partial fixes opts as common-handler's first argument, so the merger only has to
            // supply the request.
            merger.Handler = ((IFn)PartialVar.getRawRoot()).invoke(CommonHandlerVar.getRawRoot(),opts);
            merger.req = requestMap;
            merger.Context = Request;
            // mapv is eager, so every op runs right away, in :batch/ops order, and the answers
            // come back as a vector; a missing or empty :batch/ops gives [].
            return ((IFn)MapvVar.getRawRoot()).invoke(merger,((IFn)GetInVar.getRawRoot()).invoke(requestMap,clojure.lang.RT.vector(ParamsKey,BatchOpsKey)));
        }
        // Any request that is not a batch goes to common-handler with opts first and the request
        // map second.
        return ((IFn)CommonHandlerVar.getRawRoot()).invoke(opts,requestMap);
    }

    public override bool HasArity(int arity){
        if (arity != 1)
            return false;
        return true;
    }
}

#pragma warning restore 1591
