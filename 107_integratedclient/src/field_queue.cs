/*
 * Builds the Clojure namespace nornerio.integrated-client.design.field-queue at run time and
 * supplies the function objects bound to its vars and to one multimethod case.
 * ExprBootstrap.Initialize runs the setup steps in a fixed sequence, starting with the namespace
 * switch and requires. Each function class looks up its Clojure vars and keywords once in a static
 * constructor, then calls a var's root value on every invocation. A new root therefore takes
 * effect on the next call, and thread-local bindings are not consulted. The helpers turn designs
 * and field records into a transaction map, a nested name index and sort numbers.
 */
using clojure.lang;

/// <summary>
/// Runs each setup step of the namespace once per call; a second call repeats them all, rebinding
/// the var roots set in steps 4 to 8 to fresh function objects.
/// </summary>
public static class ExprBootstrap
{
    public static void Initialize()
    {
        // Must run first: it makes field-queue the current namespace and requires legacy-view,
        // whose open-bridge-view-link root field_queue_expr_3 casts to MultiFn; if legacy-view had
        // not been loaded, that root would be unbound and the cast would throw.
        nornerio.integrated_client.design_expr_13.eval();
        nornerio.integrated_client.design.field_queue_expr_1.eval();
        nornerio.integrated_client.design.field_queue_expr_2.eval();
        nornerio.integrated_client.design.field_queue_expr_3.eval();
        nornerio.integrated_client.design.field_queue_expr_4.eval();
        nornerio.integrated_client.design.field_queue_expr_5.eval();
        nornerio.integrated_client.design.field_queue_expr_6.eval();
        nornerio.integrated_client.design.field_queue_expr_7.eval();
        nornerio.integrated_client.design.field_queue_expr_8.eval();
        nornerio.integrated_client.design.field_queue_expr_9.eval();
        nornerio.integrated_client.design.field_queue_expr_10.eval();
        nornerio.integrated_client.design.field_queue_expr_11.eval();
        nornerio.integrated_client.design.field_queue_expr_12.DefineWrapModelGame();
        nornerio.integrated_client.design.field_queue_expr_13.DefineWrapModelInteraction();
        nornerio.integrated_client.design.field_queue_expr_14.DefineInsertId();
        nornerio.integrated_client.design.field_queue_expr_15.DefineIdToPriorityField();
        nornerio.integrated_client.design.field_queue_expr_16.Register();
        nornerio.integrated_client.design.field_queue_expr_17.Register();
        nornerio.integrated_client.design.field_queue_expr_18.eval();
        nornerio.integrated_client.design.field_queue_expr_19.eval();
        nornerio.integrated_client.design.field_queue_expr_20.eval();
        nornerio.integrated_client.design.field_queue_expr_21.eval();
        nornerio.integrated_client.design.field_queue_expr_22.eval();
        nornerio.integrated_client.design.field_queue_expr_23.eval();
        nornerio.integrated_client.design.field_queue_expr_24.eval();
        nornerio.integrated_client.design.field_queue_expr_25.eval();
        nornerio.integrated_client.design.field_queue_expr_26.eval();
        nornerio.integrated_client.design.field_queue_expr_27.eval();
        nornerio.integrated_client.design.field_queue_expr_28.Initialize();
    }
}

/// <summary>
/// Refers and requires into whatever namespace is current when it is invoked, so it is called only
/// after in-ns; the aliases land in that namespace.
/// </summary>
public class RequireNamespacesFunction : AFunction
{
    static RequireNamespacesFunction()
    {
        ReferVar = RT.var("clojure.core","refer");
        RequireVar = RT.var("clojure.core","require");
    }

    public override object invoke()
    {
// Pushes an empty binding frame and pops it in the finally block, keeping the thread's binding
// stack balanced even when refer or require throws.
Var.pushThreadBindings(PersistentArrayMap.EMPTY);
try{
((IFn)ReferVar.getRawRoot()).invoke(Symbol.intern(null,"clojure.core"));
// Each vector is one require spec: three namespaces get the aliases hl, lv and g, and
// zalnotia.fun-map contributes only fnk and fw as unqualified names; the require result is
// returned to the caller.
return ((IFn)RequireVar.getRawRoot()).invoke(RT.vector(Symbol.intern(null,"nornerio.hyperlink"),Keyword.intern(null,"as"),Symbol.intern(null,"hl")),RT.vector(Symbol.intern(null,"nornerio.integrated-client.legacy-view"),Keyword.intern(null,"as"),Symbol.intern(null,"lv")),RT.vector(Symbol.intern(null,"nornerio.integrated-client.design.game-context"),Keyword.intern(null,"as"),Symbol.intern(null,"g")),RT.vector(Symbol.intern(null,"zalnotia.fun-map"),Keyword.intern(null,"refer"),RT.vector(Symbol.intern(null,"fnk"),Symbol.intern(null,"fw"))));
}finally{Var.popThreadBindings();}

    }

    public override bool HasArity(int arity)
    {
        switch(arity)
        {
            case 0:
                return true;
            default:
                return false;
        }
    }

    internal static Var ReferVar;
    internal static Var RequireVar;
}

public class RegisterLoadedLibFunction : AFunction
{
    static RegisterLoadedLibFunction()
    {
        CommuteVar = RT.var("clojure.core","commute");
        ConjVar = RT.var("clojure.core","conj");
        DerefVar = RT.var("clojure.core","deref");
    }

    public override object invoke()
    {
// Derefs the *loaded-libs* var to get the ref and commutes conj onto it; commute throws unless a
// transaction is running, so design_expr_13 wraps this object in
// LockingTransaction.runInTransaction.
return ((IFn)CommuteVar.getRawRoot()).invoke(((IFn)DerefVar.getRawRoot()).invoke(RT.var("clojure.core","*loaded-libs*")),ConjVar.getRawRoot(),((IObj)Symbol.intern(null,"nornerio.integrated-client.design.field-queue")).withMeta(RT.mapUniqueKeys(Keyword.intern(null,"doc"), "倍场和排队模式")));

    }

    public override bool HasArity(int arity)
    {
        switch(arity)
        {
            case 0:
                return true;
            default:
                return false;
        }
    }

    internal static Var CommuteVar;
    internal static Var ConjVar;
    internal static Var DerefVar;
}

public partial class BridgeViewLinkFilter : AFunction, Magic.Function<bool, object>
{
    static BridgeViewLinkFilter()
    {
        BridgeViewIdKey = Keyword.intern(null,"bridge-view-id");
        HyperlinkTypeKey = Keyword.intern("hyperlink","type");
        NotVar = RT.var("clojure.core","not");
        KeyVar = RT.var("clojure.core","key");
    }

    /// <summary>
    /// Adapts the typed predicate to the untyped IFn call used by filter: invokeTyped yields a
    /// bool, which is boxed as Magic.Constants.True or False, giving each hyperlink entry a Clojure
    /// truthy or falsy result.
    /// </summary>
    public override object invoke(object entry)
    {
        return invokeTyped(entry)?Magic.Constants.True:Magic.Constants.False;
    }

    public override bool HasArity(int arity)
    {
        switch(arity)
        {
            case 1:
                return true;
            default:
                return false;
        }
    }

    internal static Keyword BridgeViewIdKey;
    internal static Keyword HyperlinkTypeKey;
    internal static Var NotVar;
    internal static Var KeyVar;
}

/// <summary>
/// Reducing function (acc, entry) that copies one key/value pair into acc; GameEntranceLinkMethod
/// reduces the filtered hyperlink entries with it to merge them into the entrance model.
/// </summary>
public class AssocKeyValueFunction : AFunction
{
    static AssocKeyValueFunction()
    {
        NthVar = RT.var("clojure.core","nth");
        AssocVar = RT.var("clojure.core","assoc");
    }

    public override object invoke(object m,object entry)
    {
object pair = entry;
// nth with a nil default reads the pair by position, so an entry shorter than two yields nil
// instead of throwing. Example: acc {:a 1} and entry [:b 2] give {:a 1 :b 2}, and a nil acc gives
// {:b 2}.
object x = ((IFn)NthVar.getRawRoot()).invoke(pair,0L,null);
object y = ((IFn)NthVar.getRawRoot()).invoke(pair,1L,null);
return ((IFn)AssocVar.getRawRoot()).invoke(m,x,y);

    }

    public override bool HasArity(int arity)
    {
        switch(arity)
        {
            case 2:
                return true;
            default:
                return false;
        }
    }

    internal static Var NthVar;
    internal static Var AssocVar;
}

/// <summary>
/// Multimethod case for open-bridge-view-link: takes a design and a hyperlink and returns a
/// transaction map writing the merged entrance model, or nil when no hyperlink entry passes
/// BridgeViewLinkFilter.
/// </summary>
public class GameEntranceLinkMethod : AFunction
{
    static GameEntranceLinkMethod()
    {
        BridgeViewIdKey = Keyword.intern(null,"bridge-view-id");
        EntranceModelCoreKey = Keyword.intern("nornerio.integrated-client.design.field-queue","entrance-model-core");
        HyperlinkTypeKey = Keyword.intern("hyperlink","type");
        StartLineKey = Keyword.intern(null,"start-line");
        DesignEntranceModelKey = Keyword.intern("design","entrance-model-core");
        SourceSpanKey = Keyword.intern(null,"source-span");
        EndColumnKey = Keyword.intern(null,"end-column");
        ColumnKey = Keyword.intern(null,"column");
        DbAssocKey = Keyword.intern("db","assoc");
        LineKey = Keyword.intern(null,"line");
        EndLineKey = Keyword.intern(null,"end-line");
        StartColumnKey = Keyword.intern(null,"start-column");
        DbTxKey = Keyword.intern(null,"db-tx");
        NotVar = RT.var("clojure.core","not");
        KeyVar = RT.var("clojure.core","key");
        NthVar = RT.var("clojure.core","nth");
        FilterVar = RT.var("clojure.core","filter");
        IsSeqVar = RT.var("clojure.core","seq?");
        ReduceVar = RT.var("clojure.core","reduce");
        NotEmptyVar = RT.var("clojure.core","not-empty");
        AssocVar = RT.var("clojure.core","assoc");
        SeqVar = RT.var("clojure.core","seq");
    }

    public override object invoke(object design,object hyperlink)
    {
object designArg = design;
var isSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(designArg);
// Map destructuring: a design passed as a seq of alternating keys and values is first turned into
// a hash map; otherwise it is used as given.
object designMap = isSeq is bool r&&r?PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)designArg)):designArg;
object game_model_core = RT.get(designMap,DesignEntranceModelKey);
// filter walks the hyperlink's entries (map entries for a map) through the predicate, and
// not-empty turns an empty result into nil so the test below fails.
object links = ((IFn)NotEmptyVar.getRawRoot()).invoke(((IFn)FilterVar.getRawRoot()).invoke(new global::BridgeViewLinkFilter(),hyperlink));
// Truthiness follows Clojure: only nil and false count as false. Example: core {:x 1} and a kept
// entry [:y 2] give {:db-tx [[:db/assoc ::entrance-model-core {:x 1 :y 2}]]}. The model is read
// from :design/entrance-model-core but written under the field-queue-namespaced key, and later
// entries overwrite earlier ones with the same key.
return (links is bool ? (bool)links : links != null)?RT.mapUniqueKeys(DbTxKey, RT.vector(RT.vector(DbAssocKey,EntranceModelCoreKey,((IFn)ReduceVar.getRawRoot()).invoke(((IObj)new global::AssocKeyValueFunction()).withMeta(RT.mapUniqueKeys(LineKey, 79,ColumnKey, 24,SourceSpanKey, RT.mapUniqueKeys(StartLineKey, 79,StartColumnKey, 24,EndLineKey, 79,EndColumnKey, 51))),game_model_core,links)))):null;

    }

    public override bool HasArity(int arity)
    {
        switch(arity)
        {
            case 2:
                return true;
            default:
                return false;
        }
    }

    internal static Keyword BridgeViewIdKey;
    internal static Keyword EntranceModelCoreKey;
    internal static Keyword HyperlinkTypeKey;
    internal static Keyword StartLineKey;
    internal static Keyword DesignEntranceModelKey;
    internal static Keyword SourceSpanKey;
    internal static Keyword EndColumnKey;
    internal static Keyword ColumnKey;
    internal static Keyword DbAssocKey;
    internal static Keyword LineKey;
    internal static Keyword EndLineKey;
    internal static Keyword StartColumnKey;
    internal static Keyword DbTxKey;
    internal static Var NotVar;
    internal static Var KeyVar;
    internal static Var NthVar;
    internal static Var FilterVar;
    internal static Var IsSeqVar;
    internal static Var ReduceVar;
    internal static Var NotEmptyVar;
    internal static Var AssocVar;
    internal static Var SeqVar;
}

/// <summary>
/// Backs field-sort-index: yields a field's sort key from :field/sort-index, falling back to
/// :field/bet-count and then to 0.
/// </summary>
public class FieldSortIndexFunction : AFunction
{
    static FieldSortIndexFunction()
    {
        BetCountKey = Keyword.intern("field","bet-count");
        SortIndexKey = Keyword.intern("field","sort-index");
        IsSeqVar = RT.var("clojure.core","seq?");
        SeqVar = RT.var("clojure.core","seq");
    }

    public override object invoke(object field)
    {
object fieldArg = field;
var isSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(fieldArg);
object fieldMap = isSeq is bool r&&r?PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)fieldArg)):fieldArg;
object bet_count = RT.get(fieldMap,BetCountKey);
object sort_index = RT.get(fieldMap,SortIndexKey);
// Examples: {:field/sort-index 2 :field/bet-count 5} gives 2, {:field/bet-count 5} gives 5, {}
// gives 0; a sort-index of nil or false is skipped, but 0 counts as set and is returned.
return (sort_index is bool ? (bool)sort_index : sort_index != null)?sort_index:((bet_count is bool ? (bool)bet_count : bet_count != null)?bet_count:0L);

    }

    public override bool HasArity(int arity)
    {
        switch(arity)
        {
            case 1:
                return true;
            default:
                return false;
        }
    }

    internal static Keyword BetCountKey;
    internal static Keyword SortIndexKey;
    internal static Var IsSeqVar;
    internal static Var SeqVar;
}

/// <summary>
/// Backs append-history: copies a field's remote last-queue-time from the history map onto its
/// view.
/// </summary>
public class AppendHistoryFunction : AFunction
{
    static AppendHistoryFunction()
    {
        LastQueueTimeKey = Keyword.intern(null,"last-queue-time");
        FieldKey = Keyword.intern(null,"field");
        FieldIdKey = Keyword.intern("field","id");
        AssocVar = RT.var("clojure.core","assoc");
    }

    public override object invoke(object field_history,object view)
    {
// Uses (:field/id (:field view)) as the key into field_history; keyword invocation on nil returns
// nil, so a view without a field or id, or an id missing from the history, yields nil here.
object remote_queue_time = ((IFn)LastQueueTimeKey).invoke(RT.get(field_history,((IFn)FieldIdKey).invoke(((IFn)FieldKey).invoke(view))));
// Example: history {7 {:last-queue-time 1000}} and view {:field {:field/id 7}} return the view
// with :last-queue-time 1000; with no remote time the view comes back unchanged, keeping any time
// it already had.
return (remote_queue_time is bool ? (bool)remote_queue_time : remote_queue_time != null)?((IFn)AssocVar.getRawRoot()).invoke(view,LastQueueTimeKey,remote_queue_time):view;

    }

    public override bool HasArity(int arity)
    {
        switch(arity)
        {
            case 2:
                return true;
            default:
                return false;
        }
    }

    internal static Keyword LastQueueTimeKey;
    internal static Keyword FieldKey;
    internal static Keyword FieldIdKey;
    internal static Var AssocVar;
}

/// <summary>
/// Backs game-sort-index: ranks a game type by its latest queue time plus the fixed per-type offset
/// from default-game-order.
/// </summary>
public class GameSortIndexFunction : AFunction
{
    static GameSortIndexFunction()
    {
        LastQueueTimeKey = Keyword.intern(null,"last-queue-time");
        DefaultGameOrderVar = RT.var("nornerio.integrated-client.design.field-queue","default-game-order");
        ConsVar = RT.var("clojure.core","cons");
        MaxVar = RT.var("clojure.core","max");
        FilterVar = RT.var("clojure.core","filter");
        MapVar = RT.var("clojure.core","map");
        ApplyVar = RT.var("clojure.core","apply");
        SomeVar = RT.var("clojure.core","some?");
        PlusVar = RT.var("clojure.core","+");
    }

    public override object invoke(object legacy_game_history,object game_type,object field_views)
    {
// The history value (default 0) is consed onto the non-nil view times, so apply max always gets at
// least one argument, even for empty or nil field_views. Example: history {:ddz 50} and views
// [{:last-queue-time 80} {}] give max 80, plus 7 for :ddz, so 87; a type absent from both maps
// gives 0.
return ((IFn)PlusVar.getRawRoot()).invoke(((IFn)ApplyVar.getRawRoot()).invoke(MaxVar.getRawRoot(),((IFn)ConsVar.getRawRoot()).invoke(RT.get(legacy_game_history,game_type,0L),((IFn)FilterVar.getRawRoot()).invoke(SomeVar.getRawRoot(),((IFn)MapVar.getRawRoot()).invoke(LastQueueTimeKey,field_views)))),RT.get(DefaultGameOrderVar.getRawRoot(),game_type,0L));

    }

    public override bool HasArity(int arity)
    {
        switch(arity)
        {
            case 3:
                return true;
            default:
                return false;
        }
    }

    internal static Keyword LastQueueTimeKey;
    internal static Var DefaultGameOrderVar;
    internal static Var ConsVar;
    internal static Var MaxVar;
    internal static Var FilterVar;
    internal static Var MapVar;
    internal static Var ApplyVar;
    internal static Var SomeVar;
    internal static Var PlusVar;
}

/// <summary>
/// Reducing function for GameNameMapFunction: files one field under [game-type name] in the nested
/// index.
/// </summary>
public class FieldNameAssocFunction : AFunction
{
    static FieldNameAssocFunction()
    {
        FieldNameKey = Keyword.intern("field","name");
        GameTypeKey = Keyword.intern("field","game-type");
        IsSeqVar = RT.var("clojure.core","seq?");
        AssocInVar = RT.var("clojure.core","assoc-in");
        SeqVar = RT.var("clojure.core","seq");
    }

    public override object invoke(object index,object field)
    {
object fieldArg = field;
var isSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(fieldArg);
object fieldMap = isSeq is bool s&&s?PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)fieldArg)):fieldArg;
object m = fieldMap;
object game_type = RT.get(fieldMap,GameTypeKey);
object name = RT.get(fieldMap,FieldNameKey);
// assoc-in creates the inner map when missing. Example: a nil index and {:field/game-type :ddz
// :field/name "a"} give {:ddz {"a" field}}. A later field with the same type and name replaces the
// earlier one, and a seq input is stored as its hash map.
return ((IFn)AssocInVar.getRawRoot()).invoke(index,RT.vector(game_type,name),m);

    }

    public override bool HasArity(int arity)
    {
        switch(arity)
        {
            case 2:
                return true;
            default:
                return false;
        }
    }

    internal static Keyword FieldNameKey;
    internal static Keyword GameTypeKey;
    internal static Var IsSeqVar;
    internal static Var AssocInVar;
    internal static Var SeqVar;
}

/// <summary>
/// Backs game-name-map: reduces a collection of fields into the two-level index built by
/// FieldNameAssocFunction.
/// </summary>
public class GameNameMapFunction : AFunction
{
    static GameNameMapFunction()
    {
        StartLineKey = Keyword.intern(null,"start-line");
        SourceSpanKey = Keyword.intern(null,"source-span");
        EndColumnKey = Keyword.intern(null,"end-column");
        ColumnKey = Keyword.intern(null,"column");
        LineKey = Keyword.intern(null,"line");
        FieldNameKey = Keyword.intern("field","name");
        GameTypeKey = Keyword.intern("field","game-type");
        EndLineKey = Keyword.intern(null,"end-line");
        StartColumnKey = Keyword.intern(null,"start-column");
        IsSeqVar = RT.var("clojure.core","seq?");
        ReduceVar = RT.var("clojure.core","reduce");
        AssocInVar = RT.var("clojure.core","assoc-in");
        SeqVar = RT.var("clojure.core","seq");
    }

    public override object invoke(object game_fields)
    {
// The reduction starts from nil, so an empty or nil game_fields returns nil rather than an empty
// map; the metadata attached to the reducer does not change its result.
return ((IFn)ReduceVar.getRawRoot()).invoke(((IObj)(new global::FieldNameAssocFunction())).withMeta(RT.mapUniqueKeys(LineKey, 108,ColumnKey, 12,SourceSpanKey, RT.mapUniqueKeys(StartLineKey, 108,StartColumnKey, 12,EndLineKey, 109,EndColumnKey, 49))),null,game_fields);
    }

    public override bool HasArity(int arity)
    {
        switch(arity)
        {
            case 1:
                return true;
            default:
                return false;
        }
    }

    internal static Keyword StartLineKey;
    internal static Keyword SourceSpanKey;
    internal static Keyword EndColumnKey;
    internal static Keyword ColumnKey;
    internal static Keyword LineKey;
    internal static Keyword FieldNameKey;
    internal static Keyword GameTypeKey;
    internal static Keyword EndLineKey;
    internal static Keyword StartColumnKey;
    internal static Var IsSeqVar;
    internal static Var ReduceVar;
    internal static Var AssocInVar;
    internal static Var SeqVar;
}
