/*
 * Turns sync responses into effect maps for two operations by registering handlers on the
 * sync-resp-event->effects multimethod. The data-entity-by-id handler pairs each fetched response
 * with the :entity/id of the matching batch item. It runs each pair through an updater built from
 * the event's pull pattern and the context's info functions, and returns the non-nil results as a
 * :db-tx vector. The prop-multi handler splits an event whose :from-effect holds several
 * sub-effects into one event per sub-effect, sends each back through the same multimethod and
 * merges the results. Neither handler is reachable until the two eval methods at the end add it to
 * the multimethod.
 */
using clojure.lang;

public class DataEntityByIdFunction : AFunction
{
    /// <summary>
    /// Keywords and Vars are resolved once in the static constructor, but each call reads a Var's
    /// current root, so a redefined function takes effect on the next invocation.
    /// </summary>
    internal static Keyword StartLineKey; internal static Keyword SeedsKey; internal static Keyword UsersKey; internal static Keyword FPropInfoKey; internal static Keyword SourceSpanKey; internal static Keyword BatchKey; internal static Keyword PropIdKey; internal static Keyword EndColumnKey; internal static Keyword FUserInfoKey; internal static Keyword FSeedInfoKey; internal static Keyword FromEffectKey; internal static Keyword EntityIdKey; internal static Keyword ColumnKey; internal static Keyword SeedIdKey; internal static Keyword DbAssocInKey; internal static Keyword EntityByIdKey; internal static Keyword PropsKey; internal static Keyword LineKey; internal static Keyword UserNameKey; internal static Keyword EndLineKey; internal static Keyword StartColumnKey; internal static Keyword DbTxKey; internal static Var NotErrorVar; internal static Var NthVar; internal static Var FirstVar; internal static Var FetchRespVar; internal static Var PartialVar; internal static Var RemoveVar; internal static Var CompVar; internal static Var SeqVar; internal static Var MapVar; internal static Var NilPredicateVar; internal static Var FetchPatternVar; internal static Var GetInVar; internal static Var SeqPredicateVar; internal static Var PatternUpdateVar; internal static Var VecVar;
    static DataEntityByIdFunction()
    {
        StartLineKey = Keyword.intern(null, "start-line");
        SeedsKey = Keyword.intern("nornerio.data-sync.sync-source.prop", "seeds");
        UsersKey = Keyword.intern("nornerio.data-sync.sync-source.prop", "users");
        FPropInfoKey = Keyword.intern(null, "f-prop-info");
        SourceSpanKey = Keyword.intern(null, "source-span");
        BatchKey = Keyword.intern("pullable", "batch");
        PropIdKey = Keyword.intern("prop", "id");
        EndColumnKey = Keyword.intern(null, "end-column");
        FUserInfoKey = Keyword.intern(null, "f-user-info");
        FSeedInfoKey = Keyword.intern(null, "f-seed-info");
        FromEffectKey = Keyword.intern(null, "from-effect");
        EntityIdKey = Keyword.intern("entity", "id");
        ColumnKey = Keyword.intern(null, "column");
        SeedIdKey = Keyword.intern("seed", "id");
        DbAssocInKey = Keyword.intern("db", "assoc-in");
        EntityByIdKey = Keyword.intern("data", "entity-by-id");
        PropsKey = Keyword.intern("nornerio.data-sync.sync-source.prop", "props");
        LineKey = Keyword.intern(null, "line");
        UserNameKey = Keyword.intern("user", "name");
        EndLineKey = Keyword.intern(null, "end-line");
        StartColumnKey = Keyword.intern(null, "start-column");
        DbTxKey = Keyword.intern(null, "db-tx");
        NotErrorVar = RT.var("nornerio.data-sync.sync-source.prop", "not-error");
        NthVar = RT.var("clojure.core", "nth");
        FirstVar = RT.var("clojure.core", "first");
        FetchRespVar = RT.var("nornerio.data-sync.sync-source.prop", "fetch-resp");
        PartialVar = RT.var("clojure.core", "partial");
        RemoveVar = RT.var("clojure.core", "remove");
        CompVar = RT.var("clojure.core", "comp");
        SeqVar = RT.var("clojure.core", "seq");
        MapVar = RT.var("clojure.core", "map");
        NilPredicateVar = RT.var("clojure.core", "nil?");
        FetchPatternVar = RT.var("nornerio.data-sync.sync-source.prop", "fetch-pattern");
        GetInVar = RT.var("clojure.core", "get-in");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        PatternUpdateVar = RT.var("nornerio.data-sync.sync-source.prop", "pattern-update");
        VecVar = RT.var("clojure.core", "vec");
    }

    public DataEntityByIdFunction() { }

    /// <summary>
    /// Each entity a data-entity-by-id reply holds goes to its store (users, props or seeds) as
    /// its kept info updated with the reply through the request's pull pattern; the batch of the
    /// request names each entity as :entity/id [id-key id], in the reply's order.
    /// </summary>
    public override object invoke(object ctx, object ev)
    {
        // A context passed as a sequence of alternating keys and values, e.g. (:f-user-info f
        // :f-prop-info g), becomes a hash map so the lookups below work; a map context is used as
        // it is.
        object sys = RT.booleanCast(((IFn)SeqPredicateVar.getRawRoot()).invoke(ctx)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(ctx)) : ctx;
        object resps = ((IFn)FetchRespVar.getRawRoot()).invoke(ev, EntityByIdKey);
        // Responses and batch items are matched by position, and map over two collections stops at
        // the shorter, so with 3 responses and 2 batch items the third response is dropped.
        object entries = ((IFn)MapVar.getRawRoot()).invoke(EntityIdKey, ((IFn)GetInVar.getRawRoot()).invoke(ev, RT.vector(FromEffectKey, BatchKey)));
        SeedUserPropUpdater update = new SeedUserPropUpdater();
        // partial fixes the event's pull pattern as the first argument of pattern-update; the rest
        // are supplied when the updater is called.
        update.updater = ((IFn)PartialVar.getRawRoot()).invoke(PatternUpdateVar.getRawRoot(), ((IFn)FetchPatternVar.getRawRoot()).invoke(ev));
        // RT.get returns null when the context has no such key, so a missing info function reaches
        // the updater as null.
        update.UserKeyFn = RT.get(sys, FUserInfoKey);
        update.PropKeyFn = RT.get(sys, FPropInfoKey);
        update.SeedKeyFn = RT.get(sys, FSeedInfoKey);
        // The updater is called with one response and its matching entity id at a time; pairs for
        // which it returns nil produce no transaction.
        object txs = ((IFn)RemoveVar.getRawRoot()).invoke(NilPredicateVar.getRawRoot(), ((IFn)MapVar.getRawRoot()).invoke(update, resps, entries));
        // map and remove are lazy, and vec realizes them here, so the updater runs during this
        // call and any exception it throws surfaces from it. Example: two pairs, one giving nil,
        // yield {:db-tx [tx]}.
        return RT.mapUniqueKeys(DbTxKey, ((IFn)VecVar.getRawRoot()).invoke(txs));
    }
    /// <summary>
    /// Only the two-argument form, context then event, is accepted.
    /// </summary>
    public override bool HasArity(int arity0)
    {
        if (arity0 !=2) { return false; }
        return true;
    }
}

/// <summary>
/// Closure used by PropMultiFunction that rebuilds the captured event with a different :from-effect
/// value.
/// </summary>
public class AssocFromEffectFunction : AFunction
{
    internal static Keyword FromEffectKey; internal static Var AssocVar;
    static AssocFromEffectFunction()
    {
        FromEffectKey = Keyword.intern(null, "from-effect");
        AssocVar = RT.var("clojure.core", "assoc");
    }
    /// <summary>
    /// Must be set before invoke; every sub-effect is attached to this same event.
    /// </summary>
    internal object @event;

    public AssocFromEffectFunction()
    {
    }
    public override object invoke(object d)
    {
        // Example: event {:from-effect {:pullable/multi [a b]}} with d = a gives the event with
        // :from-effect a. The captured map itself stays unchanged because Clojure maps are
        // persistent.
        return ((IFn)AssocVar.getRawRoot()).invoke(@event, FromEffectKey, d);
    }
    public override bool HasArity(int arity1)
    {
        if (arity1 !=1) { return false; }
        return true;
    }
}

public class PropMultiFunction : AFunction
{
    internal static Keyword MultiKey; internal static Keyword FromEffectKey; internal static Var IntoVar; internal static Var ApplyVar; internal static Var PartialVar; internal static Var SyncRespEventToEffectsVar; internal static Var AssocVar; internal static Var MapVar; internal static Var GetInVar; internal static Var MergeWithVar;
    static PropMultiFunction()
    {
        MultiKey = Keyword.intern("pullable", "multi");
        FromEffectKey = Keyword.intern(null, "from-effect");
        IntoVar = RT.var("clojure.core", "into");
        ApplyVar = RT.var("clojure.core", "apply");
        PartialVar = RT.var("clojure.core", "partial");
        SyncRespEventToEffectsVar = RT.var("nornerio.data-sync.event", "sync-resp-event->effects");
        AssocVar = RT.var("clojure.core", "assoc");
        MapVar = RT.var("clojure.core", "map");
        GetInVar = RT.var("clojure.core", "get-in");
        MergeWithVar = RT.var("clojure.core", "merge-with");
    }

    public PropMultiFunction() { }

    public override object invoke(object ctx, object @event)
    {
        IFn apply = (IFn)ApplyVar.getRawRoot();
        object mergeWith = MergeWithVar.getRawRoot();
        object into = IntoVar.getRawRoot();
        IFn map = (IFn)MapVar.getRawRoot();
        // The handler is chosen again by the multimethod for each sub-event with the same context,
        // so a nested multi effect can come back to this function.
        object effectsForCtx = ((IFn)PartialVar.getRawRoot()).invoke(SyncRespEventToEffectsVar.getRawRoot(), ctx);
        AssocFromEffectFunction tagEvent = new AssocFromEffectFunction();
        tagEvent.@event = @event;
        // With no :pullable/multi value, map yields an empty sequence and merge-with given no maps
        // returns nil, so the whole result is nil.
        object multi = ((IFn)GetInVar.getRawRoot()).invoke(@event, RT.vector(FromEffectKey, MultiKey));
        object taggedEvents = map.invoke(tagEvent, multi);
        object effects = map.invoke(effectsForCtx, taggedEvents);
        // merge-with into joins the results key by key: {:db-tx [a]} and {:db-tx [b]} give {:db-tx
        // [a b]}, while a key present in only one result keeps its value.
        return apply.invoke(mergeWith, into, effects);
    }

    public override bool HasArity(int arity2)
    {
        if (arity2 !=2) { return false; }
        return true;
    }
}

namespace nornerio.data_sync.sync_source
{
    public static class prop_expr_20
    {
        /// <summary>
        /// The Var's root must already be a MultiFn or the cast throws; running this again replaces
        /// the method registered for this dispatch key.
        /// </summary>
        static public void eval()
        {
            ((MultiFn)RT.var("nornerio.data-sync.event", "sync-resp-event->effects").getRawRoot()).addMethod(Keyword.intern("op-id", "data-entity-by-id"), new DataEntityByIdFunction());
        }
    }

    public static class prop_expr_21
    {
        /// <summary>
        /// This handler re-dispatches through the multimethod, so the handlers for its sub-effects
        /// must be registered as well before prop-multi events arrive.
        /// </summary>
        static public void eval()
        {
            ((MultiFn)RT.var("nornerio.data-sync.event", "sync-resp-event->effects").getRawRoot()).addMethod(Keyword.intern("op-id", "prop-multi"), new PropMultiFunction());
        }
    }
}
