/*
 * Sets up the Clojure namespace nornerio.perform on the CLR runtime and defines the functions that
 * move a perform record through its timelines. PerformBootstrap.Initialize enters the namespace,
 * loads its dependencies, registers it in *loaded-libs* and binds normalize-perform, then runs the
 * later top-level forms in order. NormalizePerformFn turns a perform's :timelines collection into
 * a map keyed by :timeline-id. PerformEventBuilder takes a record and a timestamp and returns a
 * :db-tx write, plus :hyperlink and :events entries when they apply: it starts the next timeline
 * by :sort-index, closes running ones on a pre-stop, and stops the perform when nothing remains.
 * The small AFunction classes act as per-call closures whose instance fields (run, now, PerformId)
 * the caller sets before use.
 */
using System;
using Magic;
using clojure.lang;

public static class PerformBootstrap
{
  /// <summary>
  /// Runs the namespace's top-level forms in a fixed order. Entering the namespace and loading its
  /// dependencies come first, so later forms find nornerio.perform and its aliases already in
  /// place.
  /// </summary>
  public static void Initialize()
  {
    nornerio.integrated_client_expr_27.eval();
    nornerio.perform_expr_0.eval();
    nornerio.perform_expr_1.eval();
    nornerio.perform_expr_2.Register();
    nornerio.perform_expr_3.Register();
    nornerio.perform_expr_4.Register();
    nornerio.perform_expr_5.Register();
    nornerio.perform_expr_6.eval();
    nornerio.perform_expr_7.eval();
    nornerio.perform_expr_8.eval();
    nornerio.perform_expr_9.eval();
    nornerio.perform_expr_10.eval();
    nornerio.perform_expr_11.eval();
    nornerio.perform_expr_12.eval();
    nornerio.perform_expr_13.eval();
    nornerio.perform_expr_14.eval();
  }

}

/// <summary>
/// Zero-arity function that refers clojure.core's public vars into the current namespace and
/// requires nornerio.hyperlink under the alias hl and zalnotia.fun-map with only fnk referred.
/// </summary>
public class LoadDependencies : AFunction
{

    /// <summary>
    /// Vars are resolved once in the static constructor and read with getRawRoot at each call, so
    /// each call uses whatever root binding is current at that moment.
    /// </summary>
    internal static Var ReferVar;
    internal static Var RequireVar;

    static LoadDependencies()
    {
        ReferVar = RT.var("clojure.core", "refer");
        RequireVar = RT.var("clojure.core", "require");
    }

    public LoadDependencies()
    {
    }

    public override object invoke()
    {
        {
            // Pushes an empty binding frame so the finally block always has its own frame to pop,
            // and the caller's bindings are restored even if refer or require throws.
            Var.pushThreadBindings(((Associative)(PersistentArrayMap.EMPTY)));
            try
            {
                ((IFn)(ReferVar.getRawRoot())).invoke(Symbol.intern(null, "clojure.core"));
                // The value of require becomes the function's result. Each vector is one libspec:
                // :as sets an alias, and :refer brings only the listed symbols into scope.
                return ((IFn)(RequireVar.getRawRoot())).invoke(
                    ((APersistentVector)RT.vector(
                        Symbol.intern(null, "nornerio.hyperlink"),
                        Keyword.intern(null, "as"),
                        Symbol.intern(null, "hl"))),
                    ((APersistentVector)RT.vector(Symbol.intern(null, "zalnotia.fun-map"), Keyword.intern(null, "refer"), ((APersistentVector)RT.vector(Symbol.intern(null, "fnk"))))));
            }
            finally
            {
                Var.popThreadBindings();
            }
        }
    }
    public override bool HasArity(int arity) { return arity == 0; }
}

public class RegisterPerformLib : AFunction
{

    internal static Var DerefVar;
    internal static Var CommuteVar;
    internal static Var ConjVar;

    static RegisterPerformLib()
    {
        DerefVar = RT.var("clojure.core", "deref");
        CommuteVar = RT.var("clojure.core", "commute");
        ConjVar = RT.var("clojure.core", "conj");
    }

    public RegisterPerformLib()
    {
    }

    public override object invoke()
    {
        // commute may only run inside a transaction, which is why the caller wraps this function
        // in LockingTransaction.runInTransaction. conj into the set leaves it unchanged if the
        // symbol is already there.
        return ((IFn)CommuteVar.getRawRoot()).invoke(((IFn)DerefVar.getRawRoot()).invoke(RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), Symbol.intern(null, "nornerio.perform"));
    }
    public override bool HasArity(int arity) { return arity == 0; }
}


namespace nornerio
{
  public static class integrated_client_expr_27
  {
    /// <summary>
    /// in-ns runs first so that *ns* points at nornerio.perform when LoadDependencies refers and
    /// requires into it.
    /// </summary>
    public static void eval()
    {
      ((IFn)RT.var("clojure.core", "in-ns").getRawRoot()).invoke(Symbol.intern(null, "nornerio.perform"));
      ((IFn)(new LoadDependencies())).invoke();
      var currentNs = Symbol.intern(null, "nornerio.perform");
      var coreNs = Symbol.intern(null, "clojure.core");
      if (currentNs.Equals(coreNs))
          return;
      // runInTransaction provides the transaction that the commute inside RegisterPerformLib
      // requires.
      LockingTransaction.runInTransaction(new RegisterPerformLib());
    }
  }

  public static class perform_expr_0
  {
    public static void eval()
    {
    }
  }
}


/// <summary>
/// Re-keys a sequence of timeline maps by each map's :timeline-id. Example: [{:timeline-id :a}
/// {:timeline-id :b}] becomes {:a {:timeline-id :a}, :b {:timeline-id :b}}. With duplicate ids,
/// zipmap keeps the later map, and a nil input yields an empty map.
/// </summary>
public class TimelineZipper : AFunction
{

    internal static Keyword TimelineIdKeyword;
    internal static Var ZipmapVar;
    internal static Var MapVar;

    static TimelineZipper()
    {
        TimelineIdKeyword = Keyword.intern(null, "timeline-id");
        ZipmapVar = RT.var("clojure.core", "zipmap");
        MapVar = RT.var("clojure.core", "map");
    }

    public TimelineZipper()
    {
    }

    public override object invoke(object tls)
    {
        return ((IFn)ZipmapVar.getRawRoot()).invoke(((IFn)MapVar.getRawRoot()).invoke(TimelineIdKeyword, tls), tls);
    }
    public override bool HasArity(int arity) { return arity == 1; }
}

/// <summary>
/// Implements normalize-perform: returns the perform as a map whose :timelines value is itself a
/// map.
/// </summary>
public class NormalizePerformFn : AFunction
{

    internal static Keyword StartLineKeyword;
    internal static Keyword SourceSpanKeyword;
    internal static Keyword EndColumnKeyword;
    internal static Keyword ColumnKeyword;
    internal static Keyword TimelineIdKeyword;
    internal static Keyword LineKeyword;
    internal static Keyword EndLineKeyword;
    internal static Keyword StartColumnKeyword;
    internal static Keyword TimelinesKeyword;
    internal static Var MapPredicateVar;
    internal static Var ZipmapVar;
    internal static Var NotVar;
    internal static Var UpdateVar;
    internal static Var SeqVar;
    internal static Var MapVar;
    internal static Var SeqPredicateVar;

    static NormalizePerformFn()
    {
        StartLineKeyword = Keyword.intern(null, "start-line");
        SourceSpanKeyword = Keyword.intern(null, "source-span");
        EndColumnKeyword = Keyword.intern(null, "end-column");
        ColumnKeyword = Keyword.intern(null, "column");
        TimelineIdKeyword = Keyword.intern(null, "timeline-id");
        LineKeyword = Keyword.intern(null, "line");
        EndLineKeyword = Keyword.intern(null, "end-line");
        StartColumnKeyword = Keyword.intern(null, "start-column");
        TimelinesKeyword = Keyword.intern(null, "timelines");
        MapPredicateVar = RT.var("clojure.core", "map?");
        ZipmapVar = RT.var("clojure.core", "zipmap");
        NotVar = RT.var("clojure.core", "not");
        UpdateVar = RT.var("clojure.core", "update");
        SeqVar = RT.var("clojure.core", "seq");
        MapVar = RT.var("clojure.core", "map");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
    }

    public NormalizePerformFn()
    {
    }

    public override object invoke(object perform)
    {
        // A seq argument, such as keyword arguments gathered by a variadic call, becomes a hash
        // map of alternating keys and values, as Clojure map destructuring does. A map passes
        // through unchanged.
        object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(perform);
        object performMap = (isSeq is bool ? (bool)isSeq : isSeq != null) ?
                                PersistentHashMap.create(((ISeq)((IFn)SeqVar.getRawRoot()).invoke(((ISeq)perform))))
                                : perform;
        object timelines = RT.get(performMap, TimelinesKeyword);
        object isMap = ((IFn)MapPredicateVar.getRawRoot()).invoke(timelines);
        // Only a :timelines value that is not a map (a vector, a list or nil) goes through
        // TimelineZipper; an existing map is left alone, so a second call returns the same value
        // as the first. The metadata on the zipper only records source line and column.
        return !(isMap is bool ? (bool)isMap : isMap != null) ?
                  ((IFn)UpdateVar.getRawRoot()).invoke(performMap, TimelinesKeyword, ((IObj)(new TimelineZipper())).withMeta(((APersistentMap)RT.mapUniqueKeys(LineKeyword, 37, ColumnKeyword, 25, SourceSpanKeyword, ((APersistentMap)RT.mapUniqueKeys(StartLineKeyword, 37, StartColumnKeyword, 25, EndLineKeyword, 37, EndColumnKeyword, 70)))))) : performMap;
    }
    public override bool HasArity(int arity) { return arity == 1; }
}

namespace nornerio
{
  /// <summary>
  /// Binds the root of nornerio.perform/normalize-perform to a NormalizePerformFn. Its metadata
  /// gives :arglists for one argument destructured as {:keys [timelines] :as perform}, along with
  /// source position keys.
  /// </summary>
  public static class perform_expr_1
  {
    public static void eval()
    {
        var normalizeVar = RT.var("nornerio.perform", "normalize-perform");
        normalizeVar.bindRoot(new NormalizePerformFn());
        normalizeVar.setMeta(((APersistentMap)(RT.mapUniqueKeys(
                                                     Keyword.intern(null, "arglists"), 
                                                     PersistentList.create(
                                                                new object[]{
                        ((APersistentVector)RT.vector(
                                                      ((APersistentMap)(RT.mapUniqueKeys(
                                                                      Keyword.intern(null, "keys"),
                                                          ((APersistentVector)RT.vector(Symbol.intern(null, "timelines"))),
                                                                      Keyword.intern(null, "as"),
                                                                      Symbol.intern(null, "perform")))))) 
                                                                                                               }), 
                     Keyword.intern(null, "source-span"), 
                     ((APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 33, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 37, Keyword.intern(null, "end-column"), 73)), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 33, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/perform-master/src/nornerio/perform.clj"))));
    }
  }
}


/// <summary>
/// Predicate over a timelines map entry. It is true when the run state stored under the entry's key
/// has no :stop-at, that is, the timeline has not stopped. run must be assigned first; if run stays
/// null, every lookup gives nil and every timeline counts as not stopped.
/// </summary>
public class StopAtFilter : AFunction, Magic.Function<bool,object>
{

    internal static Keyword StopAtKeyword;
    internal static Var KeyVar;
    internal object run;

    static StopAtFilter()
    {
        StopAtKeyword = Keyword.intern(null, "stop-at");
        KeyVar = RT.var("clojure.core", "key");
    }

    public StopAtFilter()
    {
    }

    public bool invokeTyped(object entry)
    {
        // Util.identical against null lets only a nil :stop-at pass, so a stored false :stop-at
        // counts as stopped here.
        return Util.identical(((IFn)StopAtKeyword).invoke(RT.get(run, ((IFn)KeyVar.getRawRoot()).invoke(entry))), null);
    }
    public override object invoke(object entry)
    {
        return invokeTyped(entry) ? Magic.Constants.True : Magic.Constants.False;
    }
    public override bool HasArity(int arity) { return arity == 1; }
}

/// <summary>
/// Predicate that is true when run holds a non-nil :start-at for the entry's key. It is applied
/// after StopAtFilter, so the two together select timelines that have started and not yet stopped.
/// </summary>
public class StartAtFilter : AFunction, Magic.Function<bool,object>
{

    internal static Keyword StartAtKeyword;
    internal static Var KeyVar;
    internal static Var SomeNotNilVar;
    internal object run;

    static StartAtFilter()
    {
        StartAtKeyword = Keyword.intern(null, "start-at");
        KeyVar = RT.var("clojure.core", "key");
        SomeNotNilVar = RT.var("clojure.core", "some?");
    }

    public StartAtFilter()
    {
    }

    public bool invokeTyped(object entry)
    {
        // some? is true for any non-nil value, so even a stored :start-at of false counts as
        // started.
        var returnValue = ((IFn)SomeNotNilVar.getRawRoot()).invoke(((IFn)StartAtKeyword).invoke(RT.get(run, ((IFn)KeyVar.getRawRoot()).invoke(entry))));
        // Clojure truthiness: nil and false are false and any other value is true. The same test
        // appears throughout this code.
        return returnValue is bool ? (bool)returnValue : returnValue != null;
    }
    public override object invoke(object entry)
    {
        return invokeTyped(entry) ? Magic.Constants.True : Magic.Constants.False;
    }
    public override bool HasArity(int arity) { return arity == 1; }
}

/// <summary>
/// Builds the hyperlink that opens a timeline from a [timeline-id timeline] map entry, copying the
/// id and the perform's id into the timeline map. PerformId must be set before invoking.
/// </summary>
public class TimelineHyperlinkBuilder : AFunction
{

    internal static Keyword HyperlinkTypeKeyword;
    internal static Keyword PerformIdKeyword;
    internal static Keyword TimelineIdKeyword;
    internal static Keyword TimelineKeyword;
    internal static Keyword TimelineTypeKeyword;
    internal static Var NthVar;
    internal static Var AssocVar;
    internal object PerformId;

    static TimelineHyperlinkBuilder()
    {
        HyperlinkTypeKeyword = Keyword.intern("hyperlink", "type");
        PerformIdKeyword = Keyword.intern(null, "perform-id");
        TimelineIdKeyword = Keyword.intern(null, "timeline-id");
        TimelineKeyword = Keyword.intern(null, "timeline");
        TimelineTypeKeyword = Keyword.intern("hyperlink.type", "timeline");
        NthVar = RT.var("clojure.core", "nth");
        AssocVar = RT.var("clojure.core", "assoc");
    }

    public TimelineHyperlinkBuilder()
    {
    }

    public override APersistentMap invokeTyped(object entry)
    {
        // nth with a null default reads the key and value positions of the entry, and gives nil
        // rather than throwing for a shorter entry.
        object timelineId = ((IFn)NthVar.getRawRoot()).invoke(entry, 0L, null);
        object timeline = ((IFn)NthVar.getRawRoot()).invoke(entry, 1L, null);
        // Example: entry [:b {:sort-index 1}] with PerformId 7 gives {:hyperlink/type
        // :hyperlink.type/timeline, :timeline {:sort-index 1, :timeline-id :b, :perform-id 7}}.
        return ((APersistentMap)RT.mapUniqueKeys(HyperlinkTypeKeyword, TimelineTypeKeyword, TimelineKeyword, ((IFn)AssocVar.getRawRoot()).invoke(timeline, TimelineIdKeyword, timelineId, PerformIdKeyword, PerformId)));
    }
    public override object invoke(object entry)
    {
        return invokeTyped(entry);
    }
    public override bool HasArity(int arity) { return arity == 1; }
}

/// <summary>
/// Sort key for timeline entries: the :sort-index of the entry's value. An entry without one yields
/// nil, which compare orders before any number.
/// </summary>
public class SortIndexSelector : AFunction
{

    internal static Keyword SortIndexKeyword;
    internal static Var ValVar;

    static SortIndexSelector()
    {
        SortIndexKeyword = Keyword.intern(null, "sort-index");
        ValVar = RT.var("clojure.core", "val");
    }

    public SortIndexSelector()
    {
    }

    public override object invoke(object entry)
    {
        return ((IFn)SortIndexKeyword).invoke(((IFn)ValVar.getRawRoot()).invoke(entry));
    }
    public override bool HasArity(int arity) { return arity == 1; }
}

/// <summary>
/// Reduce step that marks a timeline as started. It reads the id from the :timeline of a link built
/// by TimelineHyperlinkBuilder and sets [id :start-at] in run to now, which the caller must set
/// first.
/// </summary>
public class AssignStartTime : AFunction
{

    internal static Keyword StartAtKeyword;
    internal static Keyword TimelineIdKeyword;
    internal static Keyword TimelineKeyword;
    internal static Var AssocInVar;
    internal object now;

    static AssignStartTime()
    {
        StartAtKeyword = Keyword.intern(null, "start-at");
        TimelineIdKeyword = Keyword.intern(null, "timeline-id");
        TimelineKeyword = Keyword.intern(null, "timeline");
        AssocInVar = RT.var("clojure.core", "assoc-in");
    }

    public AssignStartTime()
    {
    }

    public override object invoke(object run, object tl)
    {
        object timelineId = ((IFn)TimelineIdKeyword).invoke(((IFn)TimelineKeyword).invoke(tl));
        // assoc-in creates the per-timeline map when run has none for the id, so a fresh run {}
        // becomes {:b {:start-at now}}.
        return ((IFn)AssocInVar.getRawRoot()).invoke(run, ((APersistentVector)RT.vector(timelineId, StartAtKeyword)), now);
    }
    public override bool HasArity(int arity) { return arity == 2; }
}

/// <summary>
/// For an entry whose value has a truthy :final-timeline?, returns the :stop-at that run holds for
/// that key; otherwise it returns the flag itself (nil or false). Used with some, it yields a
/// truthy value as soon as any final timeline has stopped.
/// </summary>
public class FinalStopAtSelector : AFunction
{

    internal static Keyword StopAtKeyword;
    internal static Keyword FinalTimelineKeyword;
    internal static Var KeyVar;
    internal static Var ValVar;
    internal object run;

    static FinalStopAtSelector()
    {
        StopAtKeyword = Keyword.intern(null, "stop-at");
        FinalTimelineKeyword = Keyword.intern(null, "final-timeline?");
        KeyVar = RT.var("clojure.core", "key");
        ValVar = RT.var("clojure.core", "val");
    }

    public FinalStopAtSelector()
    {
    }

    public override object invoke(object entry)
    {
        object isFinal = ((IFn)FinalTimelineKeyword).invoke(((IFn)ValVar.getRawRoot()).invoke(entry));
        return (isFinal is bool ? (bool)isFinal : isFinal != null) ? ((IFn)StopAtKeyword).invoke(RT.get(run, ((IFn)KeyVar.getRawRoot()).invoke(entry))) : isFinal;
    }
    public override bool HasArity(int arity) { return arity == 1; }
}

/// <summary>
/// Builds the hyperlink that closes a running timeline: {:hyperlink/type
/// :hyperlink.type/timeline-closer, :timeline-id id, :perform-id PerformId}. The caller sets
/// PerformId before mapping it.
/// </summary>
public class TimelineCloserBuilder : AFunction
{

    internal static Keyword HyperlinkTypeKeyword;
    internal static Keyword PerformIdKeyword;
    internal static Keyword TimelineCloserKeyword;
    internal static Keyword TimelineIdKeyword;
    internal static Var NthVar;
    internal object PerformId;

    static TimelineCloserBuilder()
    {
        HyperlinkTypeKeyword = Keyword.intern("hyperlink", "type");
        PerformIdKeyword = Keyword.intern(null, "perform-id");
        TimelineCloserKeyword = Keyword.intern("hyperlink.type", "timeline-closer");
        TimelineIdKeyword = Keyword.intern(null, "timeline-id");
        NthVar = RT.var("clojure.core", "nth");
    }

    public TimelineCloserBuilder()
    {
    }

    public override APersistentMap invokeTyped(object entry)
    {
        object timelineId = ((IFn)NthVar.getRawRoot()).invoke(entry, 0L, null);
        return ((APersistentMap)RT.mapUniqueKeys(HyperlinkTypeKeyword, TimelineCloserKeyword, TimelineIdKeyword, timelineId, PerformIdKeyword, PerformId));
    }
    public override object invoke(object entry)
    {
        return invokeTyped(entry);
    }
    public override bool HasArity(int arity) { return arity == 1; }
}

/// <summary>
/// Computes one step of a perform from the stored record and the time now. It returns {:db-tx
/// [[:db/assoc-in [:nornerio.perform/perform id] record]]}, adding :hyperlink and :events only when
/// they are non-empty.
/// </summary>
public class PerformEventBuilder : AFunction
{

    internal static Keyword PreStopAtKeyword;
    internal static Keyword HyperlinkTypeKeyword;
    internal static Keyword EventIdKeyword;
    internal static Keyword StartLineKeyword;
    internal static Keyword PerformIdKeyword;
    internal static Keyword SourceSpanKeyword;
    internal static Keyword RunKeyword;
    internal static Keyword StopAtKeyword;
    internal static Keyword ScriptKeyword;
    internal static Keyword StartAtKeyword;
    internal static Keyword TimelineCloserKeyword;
    internal static Keyword EventsKeyword;
    internal static Keyword EndColumnKeyword;
    internal static Keyword ColumnKeyword;
    internal static Keyword DbAssocInKeyword;
    internal static Keyword TimelineIdKeyword;
    internal static Keyword PerformRecordKeyword;
    internal static Keyword LineKeyword;
    internal static Keyword OnStopKeyword;
    internal static Keyword PerformStopEventKeyword;
    internal static Keyword EndLineKeyword;
    internal static Keyword StartColumnKeyword;
    internal static Keyword PerformKeyword;
    internal static Keyword HyperlinkKeyword;
    internal static Keyword AutoCloseKeyword;
    internal static Keyword DbTxKeyword;
    internal static Keyword TimelineKeyword;
    internal static Keyword SortIndexKeyword;
    internal static Keyword FinalTimelineKeyword;
    internal static Keyword TimelineTypeKeyword;
    internal static Keyword TimelinesKeyword;
    internal static Var KeyVar;
    internal static Var NthVar;
    internal static Var SortByVar;
    internal static Var NotEmptyVar;
    internal static Var ValVar;
    internal static Var ReduceVar;
    internal static Var ConcatVar;
    internal static Var SomeNotNilVar;
    internal static Var SomeVar;
    internal static Var AssocVar;
    internal static Var SeqVar;
    internal static Var MapVar;
    internal static Var FilterVar;
    internal static Var SeqPredicateVar;
    internal static Var TakeVar;
    internal static Var AssocInVar;
    internal static Var EmptyPredicateVar;

    static PerformEventBuilder()
    {
        PreStopAtKeyword = Keyword.intern(null, "pre-stop-at");
        HyperlinkTypeKeyword = Keyword.intern("hyperlink", "type");
        EventIdKeyword = Keyword.intern(null, "event-id");
        StartLineKeyword = Keyword.intern(null, "start-line");
        PerformIdKeyword = Keyword.intern(null, "perform-id");
        SourceSpanKeyword = Keyword.intern(null, "source-span");
        RunKeyword = Keyword.intern(null, "run");
        StopAtKeyword = Keyword.intern(null, "stop-at");
        ScriptKeyword = Keyword.intern(null, "script");
        StartAtKeyword = Keyword.intern(null, "start-at");
        TimelineCloserKeyword = Keyword.intern("hyperlink.type", "timeline-closer");
        EventsKeyword = Keyword.intern(null, "events");
        EndColumnKeyword = Keyword.intern(null, "end-column");
        ColumnKeyword = Keyword.intern(null, "column");
        DbAssocInKeyword = Keyword.intern("db", "assoc-in");
        TimelineIdKeyword = Keyword.intern(null, "timeline-id");
        PerformRecordKeyword = Keyword.intern(null, "perform-record");
        LineKeyword = Keyword.intern(null, "line");
        OnStopKeyword = Keyword.intern(null, "on-stop");
        PerformStopEventKeyword = Keyword.intern("event-id", "perform-stop");
        EndLineKeyword = Keyword.intern(null, "end-line");
        StartColumnKeyword = Keyword.intern(null, "start-column");
        PerformKeyword = Keyword.intern("nornerio.perform", "perform");
        HyperlinkKeyword = Keyword.intern(null, "hyperlink");
        AutoCloseKeyword = Keyword.intern(null, "auto-close?");
        DbTxKeyword = Keyword.intern(null, "db-tx");
        TimelineKeyword = Keyword.intern(null, "timeline");
        SortIndexKeyword = Keyword.intern(null, "sort-index");
        FinalTimelineKeyword = Keyword.intern(null, "final-timeline?");
        TimelineTypeKeyword = Keyword.intern("hyperlink.type", "timeline");
        TimelinesKeyword = Keyword.intern(null, "timelines");
        KeyVar = RT.var("clojure.core", "key");
        NthVar = RT.var("clojure.core", "nth");
        SortByVar = RT.var("clojure.core", "sort-by");
        NotEmptyVar = RT.var("clojure.core", "not-empty");
        ValVar = RT.var("clojure.core", "val");
        ReduceVar = RT.var("clojure.core", "reduce");
        ConcatVar = RT.var("clojure.core", "concat");
        SomeNotNilVar = RT.var("clojure.core", "some?");
        SomeVar = RT.var("clojure.core", "some");
        AssocVar = RT.var("clojure.core", "assoc");
        SeqVar = RT.var("clojure.core", "seq");
        MapVar = RT.var("clojure.core", "map");
        FilterVar = RT.var("clojure.core", "filter");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        TakeVar = RT.var("clojure.core", "take");
        AssocInVar = RT.var("clojure.core", "assoc-in");
        EmptyPredicateVar = RT.var("clojure.core", "empty?");
    }

    public PerformEventBuilder()
    {
    }

    public override object invoke(object record, object now)
    {
        // Applies the same seq-to-map step as normalize-perform, first to the record and then to
        // its :script.
        object recordIsSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(record);
        object recordMap = (recordIsSeq is bool ? (bool)recordIsSeq : recordIsSeq != null) ?
                               PersistentHashMap.create(((ISeq)((IFn)SeqVar.getRawRoot()).invoke(((ISeq)record)))) : record;
        object script = RT.get(recordMap, ScriptKeyword);
        object run = RT.get(recordMap, RunKeyword);
        object preStopAt = RT.get(recordMap, PreStopAtKeyword);
        object stopAt = RT.get(recordMap, StopAtKeyword);
        object scriptIsSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(script);
        object scriptMap = (scriptIsSeq is bool ? (bool)scriptIsSeq : scriptIsSeq != null) ?
                               PersistentHashMap.create(((ISeq)((IFn)SeqVar.getRawRoot()).invoke(((ISeq)script)))) : script;
        // key and val are applied to the elements of :timelines, so it has to be a map from id to
        // timeline, as normalize-perform produces, and not a vector of timelines.
        object timelines = RT.get(scriptMap, TimelinesKeyword);
        object performId = RT.get(scriptMap, PerformIdKeyword);
        // The default of true applies only when :auto-close? is absent; an explicit false or nil
        // turns auto close off.
        object autoClose = RT.get(scriptMap, AutoCloseKeyword, Magic.Constants.True);
        object onStop = RT.get(scriptMap, OnStopKeyword);

        StopAtFilter notStopped = new StopAtFilter();
        notStopped.run = run;
        // openTimelines holds the entries not yet stopped, and runningTimelines holds those among
        // them that have also started. Both are lazy seqs built over the same run.
        object openTimelines = ((IFn)FilterVar.getRawRoot()).invoke(notStopped, timelines);
        StartAtFilter started = new StartAtFilter();
        started.run = run;
        object runningTimelines = ((IFn)FilterVar.getRawRoot()).invoke(started, openTimelines);

        object startNext;
        // A new timeline may start only when there is no pre-stop, no stop, and nothing running;
        // empty? on runningTimelines settles the last condition.
        if (!Util.identical(preStopAt, null))
        {
            startNext = Magic.Constants.False;
        }
        else
        {
            startNext = Util.identical(stopAt, null) ? ((IFn)EmptyPredicateVar.getRawRoot()).invoke(runningTimelines) : Magic.Constants.False;
        }

        object nextLinks;
        if (!(startNext is bool ? (bool)startNext : startNext != null))
        {
            nextLinks = null;
        }
        else
        {
            TimelineHyperlinkBuilder linkBuilder = new TimelineHyperlinkBuilder();
            linkBuilder.PerformId = performId;
            // Because this branch runs only when nothing is running, every open timeline here is
            // unstarted. Sorting them by :sort-index and taking one starts at most one per step:
            // open {:a {:sort-index 2}, :b {:sort-index 1}} picks :b. not-empty turns the case
            // with no open timelines into nil.
            nextLinks = ((IFn)NotEmptyVar.getRawRoot()).invoke(
                            ((IFn)MapVar.getRawRoot()).invoke(
                                ((IObj)linkBuilder).withMeta(((APersistentMap)RT.mapUniqueKeys(LineKeyword, 51, ColumnKeyword, 31, SourceSpanKeyword, ((APersistentMap)RT.mapUniqueKeys(StartLineKeyword, 51, StartColumnKeyword, 31, EndLineKeyword, 54, EndColumnKeyword, 84))))),
                                ((IFn)TakeVar.getRawRoot()).invoke(1L, ((IFn)SortByVar.getRawRoot()).invoke(new SortIndexSelector(), openTimelines))));
        }

        object startedRun;
        if (!(nextLinks is bool ? (bool)nextLinks : nextLinks != null))
        {
            startedRun = null;
        }
        else
        {
            AssignStartTime assignStart = new AssignStartTime();
            assignStart.now = now;
            // reduce starts from run and folds AssignStartTime over the link (at most one),
            // stamping its start time. startedRun stays null when there is no link, so :run is not
            // rewritten.
            startedRun = ((IFn)ReduceVar.getRawRoot()).invoke(
                             ((IObj)assignStart).withMeta(((APersistentMap)RT.mapUniqueKeys(LineKeyword, 57, ColumnKeyword, 28, SourceSpanKeyword, ((APersistentMap)RT.mapUniqueKeys(StartLineKeyword, 57, StartColumnKeyword, 28, EndLineKeyword, 59, EndColumnKeyword, 67))))),
                             run,
                             nextLinks);
        }

        object shouldStop;
        // Stop decision, where the first match wins: already stopped gives false; something
        // running gives false; a timeline just started gives false; auto close on gives true; a
        // pre-stop gives true; otherwise it depends on final timelines. Example: every timeline
        // stopped with default auto close means nothing runs and nextLinks is nil, so the perform
        // stops.
        if (!Util.identical(stopAt, null))
        {
            shouldStop = Magic.Constants.False;
        }
        else
        {
            object noneRunning = ((IFn)EmptyPredicateVar.getRawRoot()).invoke(runningTimelines);
            if (!(noneRunning is bool ? (bool)noneRunning : noneRunning != null))
            {
                shouldStop = noneRunning;
            }
            else
            {
                object noneNext = ((IFn)EmptyPredicateVar.getRawRoot()).invoke(nextLinks);
                if (!(noneNext is bool ? (bool)noneNext : noneNext != null))
                {
                    shouldStop = noneNext;
                }
                else if (autoClose is bool ? (bool)autoClose : autoClose != null)
                {
                    shouldStop = autoClose;
                }
                else
                {
                    object preStopped = ((IFn)SomeNotNilVar.getRawRoot()).invoke(preStopAt);
                    if (preStopped is bool ? (bool)preStopped : preStopped != null)
                    {
                        shouldStop = Magic.Constants.True;
                    }
                    else
                    {
                        FinalStopAtSelector finalStop = new FinalStopAtSelector();
                        finalStop.run = run;
                        // With auto close off and no pre-stop, the perform ends only once some
                        // timeline marked :final-timeline? has a :stop-at in run.
                        shouldStop = ((IFn)SomeVar.getRawRoot()).invoke(finalStop, timelines);
                    }
                }
            }
        }
        bool stopping = shouldStop is bool ? (bool)shouldStop : shouldStop != null;

        object hasPreStop = ((IFn)SomeNotNilVar.getRawRoot()).invoke(preStopAt);
        // A pre-stop closes every timeline still running. seq gives nil when none are running, so
        // no closer links are built.
        object closing = (hasPreStop is bool ? (bool)hasPreStop : hasPreStop != null)
                             ? ((IFn)SeqVar.getRawRoot()).invoke(runningTimelines)
                             : Magic.Constants.False;
        object closerLinks;
        if (!(closing is bool ? (bool)closing : closing != null))
        {
            closerLinks = null;
        }
        else
        {
            TimelineCloserBuilder closerBuilder = new TimelineCloserBuilder();
            closerBuilder.PerformId = performId;
            closerLinks = ((IFn)MapVar.getRawRoot()).invoke(
                              ((IObj)closerBuilder).withMeta(((APersistentMap)RT.mapUniqueKeys(LineKeyword, 72, ColumnKeyword, 32, SourceSpanKeyword, ((APersistentMap)RT.mapUniqueKeys(StartLineKeyword, 72, StartColumnKeyword, 32, EndLineKeyword, 75, EndColumnKeyword, 62))))),
                              runningTimelines);
        }

        // :stop-at is stamped before :run is replaced, and both the stop event and the db write
        // carry the record with both changes.
        object stoppedRecord = stopping ? ((IFn)AssocVar.getRawRoot()).invoke(recordMap, StopAtKeyword, now) : recordMap;
        object updatedRecord = (startedRun is bool ? (bool)startedRun : startedRun != null)
                                   ? ((IFn)AssocVar.getRawRoot()).invoke(stoppedRecord, RunKeyword, startedRun)
                                   : stoppedRecord;
        object stopEvent = stopping ? ((APersistentMap)RT.mapUniqueKeys(EventIdKeyword, PerformStopEventKeyword, PerformIdKeyword, performId, PerformRecordKeyword, updatedRecord)) : null;
        // concat splices the items of on-stop after the start and closer links, and only when
        // stopping. not-empty gives nil for an empty result, so :hyperlink is then left out.
        object hyperlinks = ((IFn)NotEmptyVar.getRawRoot()).invoke(
                                ((IFn)ConcatVar.getRawRoot()).invoke(nextLinks, closerLinks, stopping ? onStop : null));
        // The record is written back under [:nornerio.perform/perform perform-id] on every call,
        // even when nothing in it changed.
        APersistentMap result = ((APersistentMap)RT.mapUniqueKeys(DbTxKeyword, ((APersistentVector)RT.vector(((APersistentVector)RT.vector(DbAssocInKeyword, ((APersistentVector)RT.vector(PerformKeyword, performId)), updatedRecord))))));
        object withLinks = (hyperlinks is bool ? (bool)hyperlinks : hyperlinks != null)
                               ? ((IFn)AssocVar.getRawRoot()).invoke(result, HyperlinkKeyword, hyperlinks)
                               : result;

        // :events is present only on the step that stops the perform, as a one-element vector
        // holding the stop event.
        return (stopEvent is bool ? (bool)stopEvent : stopEvent != null)
                   ? ((IFn)AssocVar.getRawRoot()).invoke(withLinks, EventsKeyword, ((APersistentVector)RT.vector(stopEvent)))
                   : withLinks;
    }
    public override bool HasArity(int arity) { return arity == 2; }
}
