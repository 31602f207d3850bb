/*
 * Opens a timeline. TimelineFn reads the game clock and the timeline's triggers, start condition
 * and duration. It turns each trigger into a collection of links through IndexedLinksFn and the
 * links-or-timer var, and returns database transactions recording the timeline, plus any links to
 * emit. IndexedLinksFn holds the delay, current time and timeline id, which TimelineFn stores on
 * it before handing it to map-indexed. TimerLinkPredicate picks out the timer links whose ids get
 * recorded.
 */
using System;

using clojure.lang;

public class IndexedLinksFn : AFunction {
/// <summary>
/// The keywords and vars are set once in the static constructor. Var roots are fetched on every
/// call, so rebinding a root changes behaviour for later calls. delay, GameNow and TimelineId are
/// per instance and start as null, so they must be set before the first invoke.
/// </summary>
internal static Keyword TriggersKey; internal static Keyword StartOffsetKey; internal static Keyword HyperlinksKey; internal static Keyword TimelineKey; internal static Var LinksOrTimerVar; internal static Var SeqVar; internal static Var AddVar; internal static Var IsSeqVar; internal Object delay; internal Object GameNow; internal Object TimelineId;
static IndexedLinksFn() {
    TriggersKey = Keyword.intern(null, "triggers");
    StartOffsetKey = Keyword.intern(null, "start-offset");
    HyperlinksKey = Keyword.intern(null, "hyperlinks");
    TimelineKey = Keyword.intern(null, "timeline");
    LinksOrTimerVar = RT.var("nornerio.perform", "links-or-timer");
    SeqVar = RT.var("clojure.core", "seq");
    AddVar = RT.var("clojure.core", "+");
    IsSeqVar = RT.var("clojure.core", "seq?");
}

public IndexedLinksFn() {}

/// <summary>
/// map-indexed calls this with the trigger's position and the trigger. The timer offset is the
/// timeline delay plus the trigger's start-offset, which defaults to 0. For example, delay 20 and
/// start-offset 5 give 25, so the hyperlinks come back wrapped in a timer due at GameNow+25. Delay
/// 0 with no start-offset gives 0, and the hyperlinks come back unwrapped.
/// </summary>
public override Object invoke(Object idx, Object trigger) {
    Object triggerIsSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(trigger);
    // A seq? argument, such as key/value rest arguments, is turned into a hash map so RT.get can
    // look keys up. A map or null is used as is.
    Object triggerMap = ((triggerIsSeq is bool ? (bool)triggerIsSeq : triggerIsSeq != null) ? PersistentHashMap.create(((ISeq)(((IFn)SeqVar.getRawRoot()).invoke(((ISeq)(trigger)))))) : trigger);
    Object start_offset = RT.get(triggerMap, StartOffsetKey, 0L);
    Object hyperlinks = RT.get(triggerMap, HyperlinksKey);
    // The timer id [:timeline id now :triggers idx] differs per trigger position, so two identical
    // triggers in one opening still get distinct timers.
    return ((IFn)LinksOrTimerVar.getRawRoot()).invoke(hyperlinks, ((IFn)AddVar.getRawRoot()).invoke(delay, start_offset), GameNow, (APersistentVector)RT.vector(new object[] {TimelineKey, TimelineId, GameNow, TriggersKey, idx}));

}

public override bool HasArity(int arity) {
    if(arity != 2) {
        return false;
    }
    return true;
}
}

/// <summary>
/// This is a filter predicate that is true only when :hyperlink/type equals :hyperlink.type/timer.
/// A link without the key yields nil, which = reports as false.
/// </summary>
public class TimerLinkPredicate : AFunction {
internal static Keyword HyperlinkTypeKey; internal static Keyword TimerTypeValue; internal static Var EqualsVar;
static TimerLinkPredicate() {
    HyperlinkTypeKey = Keyword.intern("hyperlink", "type");
    TimerTypeValue = Keyword.intern("hyperlink.type", "timer");
    EqualsVar = RT.var("clojure.core", "=");
}

public TimerLinkPredicate() {}

public override Object invoke(Object link) {
    return ((IFn)EqualsVar.getRawRoot()).invoke(((IFn)HyperlinkTypeKey).invoke(link), TimerTypeValue);
}

public override bool HasArity(int arity) {
    if(arity != 1) {
        return false;
    }
    return true;
}
}

public class TimelineFn : AFunction {
internal static Keyword TimelineKey; internal static Keyword CondTypeKey; internal static Keyword HyperlinkTypeKey; internal static Keyword StartLineKey; internal static Keyword PerformIdKey; internal static Keyword SourceSpanKey; internal static Keyword RunKey; internal static Keyword TimerIdsKey; internal static Keyword TimerTypeValue; internal static Keyword ScriptKey; internal static Keyword TimerIdKey; internal static Keyword StartAtKey; internal static Keyword TimelineCloserTypeValue; internal static Keyword EndColumnKey; internal static Keyword DurationKey; internal static Keyword TriggersKey; internal static Keyword ColumnKey; internal static Keyword AfterGameTimeCond; internal static Keyword AssocInKey; internal static Keyword TimelineIdKey; internal static Keyword GameTimeKey; internal static Keyword LineKey; internal static Keyword StartOffsetKey; internal static Keyword EndLineKey; internal static Keyword StartColumnKey; internal static Keyword PerformKey; internal static Keyword HyperlinkKey; internal static Keyword StartCondKey; internal static Keyword HyperlinksKey; internal static Keyword DbTxKey; internal static Keyword TimelineMarker; internal static Keyword CondGameTimeKey; internal static Var SubtractVar; internal static Var ApplyVar; internal static Var LinksOrTimerVar; internal static Var ConcatVar; internal static Var AssocVar; internal static Var SeqVar; internal static Var MapVar; internal static Var FilterVar; internal static Var AddVar; internal static Var EqualsVar; internal static Var IsSeqVar; internal static Var ConjVar; internal static Var MapIndexedVar;
static TimelineFn() {
    TimelineKey = Keyword.intern("nornerio.perform", "timeline");
    CondTypeKey = Keyword.intern(null, "cond-type");
    HyperlinkTypeKey = Keyword.intern("hyperlink", "type");
    StartLineKey = Keyword.intern(null, "start-line");
    PerformIdKey = Keyword.intern(null, "perform-id");
    SourceSpanKey = Keyword.intern(null, "source-span");
    RunKey = Keyword.intern(null, "run");
    TimerIdsKey = Keyword.intern(null, "timer-ids");
    TimerTypeValue = Keyword.intern("hyperlink.type", "timer");
    ScriptKey = Keyword.intern(null, "script");
    TimerIdKey = Keyword.intern(null, "timer-id");
    StartAtKey = Keyword.intern(null, "start-at");
    TimelineCloserTypeValue = Keyword.intern("hyperlink.type", "timeline-closer");
    EndColumnKey = Keyword.intern(null, "end-column");
    DurationKey = Keyword.intern(null, "duration");
    TriggersKey = Keyword.intern(null, "triggers");
    ColumnKey = Keyword.intern(null, "column");
    AfterGameTimeCond = Keyword.intern("cond-type", "after-game-time");
    AssocInKey = Keyword.intern("db", "assoc-in");
    TimelineIdKey = Keyword.intern(null, "timeline-id");
    GameTimeKey = Keyword.intern(null, "f-game-time");
    LineKey = Keyword.intern(null, "line");
    StartOffsetKey = Keyword.intern(null, "start-offset");
    EndLineKey = Keyword.intern(null, "end-line");
    StartColumnKey = Keyword.intern(null, "start-column");
    PerformKey = Keyword.intern("nornerio.perform", "perform");
    HyperlinkKey = Keyword.intern(null, "hyperlink");
    StartCondKey = Keyword.intern(null, "start-cond");
    HyperlinksKey = Keyword.intern(null, "hyperlinks");
    DbTxKey = Keyword.intern(null, "db-tx");
    TimelineMarker = Keyword.intern(null, "timeline");
    CondGameTimeKey = Keyword.intern(null, "game-time");
    SubtractVar = RT.var("clojure.core", "-");
    ApplyVar = RT.var("clojure.core", "apply");
    LinksOrTimerVar = RT.var("nornerio.perform", "links-or-timer");
    ConcatVar = RT.var("clojure.core", "concat");
    AssocVar = RT.var("clojure.core", "assoc");
    SeqVar = RT.var("clojure.core", "seq");
    MapVar = RT.var("clojure.core", "map");
    FilterVar = RT.var("clojure.core", "filter");
    AddVar = RT.var("clojure.core", "+");
    EqualsVar = RT.var("clojure.core", "=");
    IsSeqVar = RT.var("clojure.core", "seq?");
    ConjVar = RT.var("clojure.core", "conj");
    MapIndexedVar = RT.var("clojure.core", "map-indexed");
}

public TimelineFn() {}

public override Object invoke(Object env, Object timelineArg) {
    Object envIsSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(env);
    Object envMap = ((envIsSeq is bool ? (bool)envIsSeq : envIsSeq != null) ? PersistentHashMap.create(((ISeq)(((IFn)SeqVar.getRawRoot()).invoke(((ISeq)(env)))))) : env);
    Object f_game_time = RT.get(envMap, GameTimeKey);
    Object timelineIsSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(timelineArg);
    Object timeline = ((timelineIsSeq is bool ? (bool)timelineIsSeq : timelineIsSeq != null) ? PersistentHashMap.create(((ISeq)(((IFn)SeqVar.getRawRoot()).invoke(((ISeq)(timelineArg)))))) : timelineArg);
    Object timeline_id = RT.get(timeline, TimelineIdKey);
    Object perform_id = RT.get(timeline, PerformIdKey);
    Object triggers = RT.get(timeline, TriggersKey);
    Object duration = RT.get(timeline, DurationKey);
    Object start_cond = RT.get(timeline, StartCondKey);
    // f-game-time is called once, so every timer time, :start-at and timer id share the same now.
    Object game_now = ((IFn)f_game_time).invoke();
    Object cond_type = ((IFn)CondTypeKey).invoke(start_cond);
    // Keywords are interned, so a reference comparison is enough for the cond-type check. For
    // after-game-time the delay is the time left until the condition's :game-time, clamped at
    // zero. A start at 100 seen at 80 gives 20, and seen at 120 gives 0. Any other cond-type, or
    // no start-cond, gives 0.
    Object delay = ((cond_type == (object)AfterGameTimeCond) ? (object)Numbers.max(((IFn)SubtractVar.getRawRoot()).invoke(((IFn)CondGameTimeKey).invoke(start_cond), game_now), 0L) : (object)0L);
    IFn mapIndexed = (IFn)MapIndexedVar.getRawRoot();
    IndexedLinksFn indexedLinks = new IndexedLinksFn();
    // The fields must be filled before map-indexed receives the function, because the lazy result
    // invokes it later, when the links are concatenated and filtered.
    indexedLinks.delay = delay;
    indexedLinks.GameNow = game_now;
    indexedLinks.TimelineId = timeline_id;
    // Produces one link collection per trigger, in trigger order. The attached metadata only holds
    // line, column and source-span entries.
    Object perform_txs = mapIndexed.invoke(((IObj)indexedLinks).withMeta((IPersistentMap)RT.mapUniqueKeys(new object[] {LineKey, 122, ColumnKey, 21, SourceSpanKey, RT.mapUniqueKeys(new object[] {StartLineKey, 122, StartColumnKey, 21, EndLineKey, 124, EndColumnKey, 86})})), triggers);
    // Any non-nil, non-false duration, 0 included, adds a timeline-closer link under the timer id
    // [:timeline id now :duration]. Delay 20 and duration 60 give a timer due at now+80. Delay 0
    // and duration 0 give the bare closer link.
    Object all_perform_txs = ((duration is bool ? (bool)duration : duration != null) ? ((IFn)ConjVar.getRawRoot()).invoke(perform_txs, ((IFn)LinksOrTimerVar.getRawRoot()).invoke(RT.vector(new object[] {RT.mapUniqueKeys(new object[] {HyperlinkTypeKey, TimelineCloserTypeValue, TimelineIdKey, timeline_id})}), ((IFn)AddVar.getRawRoot()).invoke(delay, duration), game_now, RT.vector(new object[] {TimelineMarker, timeline_id, game_now, DurationKey}))) : perform_txs);
    // Flattens the per-trigger collections into one sequence, which is empty when there are no
    // triggers.
    Object links = ((IFn)ApplyVar.getRawRoot()).invoke(ConcatVar.getRawRoot(), all_perform_txs);
    Object timer_links = ((IFn)FilterVar.getRawRoot()).invoke(new TimerLinkPredicate(), links);
    // The stored state holds the whole timeline as :script, the opening time, and the :timer-id of
    // each timer link started here.
    APersistentMap ts = (APersistentMap)RT.mapUniqueKeys(new object[] {ScriptKey, timeline, StartAtKey, game_now, TimerIdsKey, ((IFn)MapVar.getRawRoot()).invoke(TimerIdKey, timer_links)});
    APersistentVector timeline_txs = (APersistentVector)RT.vector(new object[] {RT.vector(new object[] {AssocInKey, RT.vector(new object[] {TimelineKey, timeline_id}), ts})});
    // With a perform-id, the same state map is also written under that perform's :run entry.
    // Without one, only the timeline path is written.
    Object db_tx = ((perform_id is bool ? (bool)perform_id : perform_id != null) ? ((IFn)ConjVar.getRawRoot()).invoke(timeline_txs, RT.vector(new object[] {AssocInKey, RT.vector(new object[] {PerformKey, perform_id, RunKey, timeline_id}), ts})) : timeline_txs);
    APersistentMap result = (APersistentMap)RT.mapUniqueKeys(new object[] {DbTxKey, db_tx});
    // :hyperlink is added only when links is non-empty.
    return ((((IFn)SeqVar.getRawRoot()).invoke(links) != null) ? ((IFn)AssocVar.getRawRoot()).invoke(result, HyperlinkKey, links) : result);

}

public override bool HasArity(int arity) {
    if(arity != 2) {
        return false;
    }
    return true;
}
}
