/*
 * Defines the vars of a timer-driven background sync loop in the sync-backup-after-queue
 * namespace. Each tick is a start-timer event timed at f-real-time plus loop-interval, and it
 * nests a trigger-loop-sync event. start-loop-sync and trigger-loop-sync return effect maps that
 * schedule the next tick. stop-loop-sync and check-stop-sync return the shared stop-timer-effects
 * map, which names a stop-timer event for the same :loop-sync-queue timer and clears
 * :loop-sync-queue/from-effect. Handlers fetch sibling vars at call time, so the expr classes must
 * have bound them before any handler runs.
 */
using clojure.lang;

namespace nornerio.integrated_client.design.game {
public static class sync_backup_after_queue_expr_0{
public static void eval(){
// loop-interval is added to the value returned by f-real-time. With 2500 and a clock reading
// 10000, the next tick is timed at 12500.
Var var = RT.var("nornerio.integrated-client.design.game.sync-backup-after-queue", "loop-interval");
var.bindRoot(2500L);
// Replaces the var's metadata with position information: line, column and file.
var.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 5, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 5, Keyword.intern(null, "end-column"), 25), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 5, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/sync_backup_after_queue.clj"));
}
}
}
/// <summary>
/// Builds the event map for one loop tick. It is a start-timer event for timer :loop-sync-queue,
/// with time-type :real-time and the given time, and its :events vector holds exactly one
/// :event-id/trigger-loop-sync event.
/// </summary>
public class StartTimerEventFunction:AFunction{
internal static Keyword EventIdKey;
internal static Keyword TriggerLoopSyncKey;
internal static Keyword TimerIdKey;
internal static Keyword EventsKey;
internal static Keyword LoopSyncQueueKey;
internal static Keyword TimeKey;
internal static Keyword StartTimerKey;
internal static Keyword RealTimeKey;
internal static Keyword TimeTypeKey;
/// <summary>
/// The keywords are interned once here and reused by every call, instead of being looked up per
/// invocation.
/// </summary>
static StartTimerEventFunction(){
EventIdKey = Keyword.intern(null, "event-id");
TriggerLoopSyncKey = Keyword.intern("event-id", "trigger-loop-sync");
TimerIdKey = Keyword.intern(null, "timer-id");
EventsKey = Keyword.intern(null, "events");
LoopSyncQueueKey = Keyword.intern(null, "loop-sync-queue");
TimeKey = Keyword.intern(null, "time");
StartTimerKey = Keyword.intern("event-id", "start-timer");
RealTimeKey = Keyword.intern(null, "real-time");
TimeTypeKey = Keyword.intern(null, "time-type");
}
public StartTimerEventFunction(){
}
/// <summary>
/// time is stored as given and is not checked. For example, 12500 yields {:event-id
/// :event-id/start-timer, :timer-id :loop-sync-queue, :time-type :real-time, :time 12500, :events
/// [{:event-id :event-id/trigger-loop-sync}]}.
/// </summary>
public new APersistentMap invokeTyped(object time){
return (APersistentMap)RT.mapUniqueKeys(EventIdKey, StartTimerKey, TimerIdKey, LoopSyncQueueKey, TimeTypeKey, RealTimeKey, TimeKey, time, EventsKey, (APersistentVector)RT.vector((APersistentMap)RT.mapUniqueKeys(EventIdKey, TriggerLoopSyncKey)));
}
/// <summary>
/// Untyped entry point reached through the var; it only delegates to invokeTyped.
/// </summary>
public override object invoke(object time){
return invokeTyped(time);
}
/// <summary>
/// Only a single argument is accepted, matching the lone invoke overload.
/// </summary>
public override bool HasArity(int @as){
if (@as != 1)
{
return false;
}
return true;
}
}
namespace nornerio.integrated_client.design.game {
public static class sync_backup_after_queue_expr_1{
public static void eval(){
// start-loop-sync and trigger-loop-sync look this function up through the var on every call, so
// rebinding the root changes what they build.
Var var = RT.var("nornerio.integrated-client.design.game.sync-backup-after-queue", "start-timer-event");
var.bindRoot(new StartTimerEventFunction());
var.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[] {(APersistentVector)RT.vector(Symbol.intern(null, "time"))}), Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 7, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 12, Keyword.intern(null, "end-column"), 58), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 7, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/sync_backup_after_queue.clj"));
}
}
public static class sync_backup_after_queue_expr_2{
public static void eval(){
// stop-timer-effects is one constant map shared by stop-loop-sync and check-stop-sync. Its event
// names :event-id/stop-timer for :loop-sync-queue, the same timer id that start-timer-event uses.
// Its db-tx assocs nil under :loop-sync-queue/from-effect, the key that start-loop-sync sets.
Var var = RT.var("nornerio.integrated-client.design.game.sync-backup-after-queue", "stop-timer-effects");
var.bindRoot((APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "events"), (APersistentVector)RT.vector((APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "event-id"), Keyword.intern("event-id", "stop-timer"), Keyword.intern(null, "timer-id"), Keyword.intern(null, "loop-sync-queue"))), Keyword.intern(null, "db-tx"), (APersistentVector)RT.vector((APersistentVector)RT.vector(Keyword.intern("db", "assoc"), Keyword.intern("loop-sync-queue", "from-effect"), null))));
var.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 14, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 17, Keyword.intern(null, "end-column"), 60), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 14, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/sync_backup_after_queue.clj"));
}
}
}
/// <summary>
/// Starts the loop after a sync. When the effect's :sync-result is truthy, it schedules the first
/// tick at f-real-time plus loop-interval and stores the effect's :from-effect under
/// :loop-sync-queue/from-effect. Otherwise it returns nil.
/// </summary>
public class StartLoopSyncFunction:AFunction{
internal static Keyword LoopSyncFromEffectKey;
internal static Keyword EventsKey;
internal static Keyword FromEffectKey;
internal static Keyword SyncResultKey;
internal static Keyword DbAssocKey;
internal static Keyword DbTxKey;
internal static Keyword FRealTimeKey;
/// <summary>
/// These vars are resolved once here but dereferenced on each call, so later root rebindings take
/// effect without reloading this class.
/// </summary>
internal static Var SeqPredicateVar;
internal static Var StartTimerEventVar;
internal static Var AddVar;
internal static Var LoopIntervalVar;
internal static Var SeqVar;
static StartLoopSyncFunction(){
LoopSyncFromEffectKey = Keyword.intern("loop-sync-queue", "from-effect");
EventsKey = Keyword.intern(null, "events");
FromEffectKey = Keyword.intern(null, "from-effect");
SyncResultKey = Keyword.intern(null, "sync-result");
DbAssocKey = Keyword.intern("db", "assoc");
DbTxKey = Keyword.intern(null, "db-tx");
FRealTimeKey = Keyword.intern(null, "f-real-time");
SeqPredicateVar = RT.var("clojure.core", "seq?");
StartTimerEventVar = RT.var("nornerio.integrated-client.design.game.sync-backup-after-queue", "start-timer-event");
AddVar = RT.var("clojure.core", "+");
LoopIntervalVar = RT.var("nornerio.integrated-client.design.game.sync-backup-after-queue", "loop-interval");
SeqVar = RT.var("clojure.core", "seq");
}
public StartLoopSyncFunction(){
}
public override object invoke(object context, object effect){
// Mirrors Clojure map destructuring: a seq argument is first built into a hash map, so
// (:f-real-time clock) becomes {:f-real-time clock]. Any other value, including nil or a map, is
// passed to RT.get as it is.
object contextIsSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(context);
object contextMap = (contextIsSeq is bool ? (bool)contextIsSeq : contextIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)context)) : context;
// f-real-time is only called in the truthy branch below, so a context without it is not touched
// when there is no sync result.
object fRealTime = RT.get(contextMap, FRealTimeKey);
object effectIsSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(effect);
object effectMap = (effectIsSeq is bool ? (bool)effectIsSeq : effectIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)effect)) : effect;
object syncResult = RT.get(effectMap, SyncResultKey);
object fromEffect = RT.get(effectMap, FromEffectKey);
// Truthiness follows Clojure, so only nil and false count as false. Example: with sync-result
// true, a clock returning 10000 and from-effect :x, the result is {:events [<start-timer at
// 12500>], :db-tx [[:db/assoc :loop-sync-queue/from-effect :x]]}.
return (syncResult is bool ? (bool)syncResult : syncResult != null) ? (APersistentMap)RT.mapUniqueKeys(EventsKey, (APersistentVector)RT.vector(((IFn)StartTimerEventVar.getRawRoot()).invoke(((IFn)AddVar.getRawRoot()).invoke(((IFn)fRealTime).invoke(), LoopIntervalVar.getRawRoot()))), DbTxKey, (APersistentVector)RT.vector((APersistentVector)RT.vector(DbAssocKey, LoopSyncFromEffectKey, fromEffect))) : null;
}
/// <summary>
/// Two arguments only: the context map and the effect map.
/// </summary>
public override bool HasArity(int @as){
if (@as != 2)
{
return false;
}
return true;
}
}
namespace nornerio.integrated_client.design.game {
public static class sync_backup_after_queue_expr_3{
public static void eval(){
Var var = RT.var("nornerio.integrated-client.design.game.sync-backup-after-queue", "start-loop-sync");
var.bindRoot(new StartLoopSyncFunction());
// The arglists metadata records the two destructured maps, {:keys [f-real-time]} and {:keys
// [sync-result from-effect]}.
var.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[] {(APersistentVector)RT.vector(RT.mapUniqueKeys(Keyword.intern(null, "keys"), (APersistentVector)RT.vector(Symbol.intern(null, "f-real-time"))), RT.mapUniqueKeys(Keyword.intern(null, "keys"), (APersistentVector)RT.vector(Symbol.intern(null, "sync-result"), Symbol.intern(null, "from-effect"))))}), Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 19, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 23, Keyword.intern(null, "end-column"), 71), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 19, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/sync_backup_after_queue.clj"));
}
}
}
/// <summary>
/// Ignores its first argument. It returns the shared stop-timer-effects map when the effect's
/// :sync-result is truthy, and nil otherwise.
/// </summary>
public class StopLoopSyncFunction:AFunction{
internal static Keyword SyncResultKey;
internal static Var StopTimerEffectsVar;
internal static Var SeqPredicateVar;
internal static Var SeqVar;
static StopLoopSyncFunction(){
SyncResultKey = Keyword.intern(null, "sync-result");
StopTimerEffectsVar = RT.var("nornerio.integrated-client.design.game.sync-backup-after-queue", "stop-timer-effects");
SeqPredicateVar = RT.var("clojure.core", "seq?");
SeqVar = RT.var("clojure.core", "seq");
}
public StopLoopSyncFunction(){
}
public override object invoke(object unused, object effect){
object effectIsSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(effect);
object effectMap = (effectIsSeq is bool ? (bool)effectIsSeq : effectIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)effect)) : effect;
object syncResult = RT.get(effectMap, SyncResultKey);
// The map is read from the var at call time, so every truthy call returns that same root value.
return (syncResult is bool ? (bool)syncResult : syncResult != null) ? StopTimerEffectsVar.getRawRoot() : null;
}
public override bool HasArity(int @as){
if (@as != 2)
{
return false;
}
return true;
}
}
namespace nornerio.integrated_client.design.game {
public static class sync_backup_after_queue_expr_4{
public static void eval(){
Var var = RT.var("nornerio.integrated-client.design.game.sync-backup-after-queue", "stop-loop-sync");
var.bindRoot(new StopLoopSyncFunction());
// The arglists record _ for the ignored context and {:keys [sync-result]} for the effect.
var.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[] {(APersistentVector)RT.vector(Symbol.intern(null, "_"), RT.mapUniqueKeys(Keyword.intern(null, "keys"), (APersistentVector)RT.vector(Symbol.intern(null, "sync-result"))))}), Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 25, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 28, Keyword.intern(null, "end-column"), 25), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 25, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/sync_backup_after_queue.clj"));
}
}
}
/// <summary>
/// Runs on each tick. It has no condition, so every call schedules another tick at f-real-time plus
/// loop-interval and also requests a data sync for :op-id/queue-status.
/// </summary>
public class TriggerLoopSyncFunction:AFunction{
internal static Keyword EventsKey;
internal static Keyword DataSyncKey;
internal static Keyword QueueStatusKey;
internal static Keyword FRealTimeKey;
internal static Keyword OpIdKey;
internal static Var SeqPredicateVar;
internal static Var StartTimerEventVar;
internal static Var AddVar;
internal static Var LoopIntervalVar;
internal static Var SeqVar;
static TriggerLoopSyncFunction(){
EventsKey = Keyword.intern(null, "events");
DataSyncKey = Keyword.intern(null, "data-sync");
QueueStatusKey = Keyword.intern("op-id", "queue-status");
FRealTimeKey = Keyword.intern(null, "f-real-time");
OpIdKey = Keyword.intern(null, "op-id");
SeqPredicateVar = RT.var("clojure.core", "seq?");
StartTimerEventVar = RT.var("nornerio.integrated-client.design.game.sync-backup-after-queue", "start-timer-event");
AddVar = RT.var("clojure.core", "+");
LoopIntervalVar = RT.var("nornerio.integrated-client.design.game.sync-backup-after-queue", "loop-interval");
SeqVar = RT.var("clojure.core", "seq");
}
public TriggerLoopSyncFunction(){
}
/// <summary>
/// The second argument is never read; only the context's :f-real-time matters.
/// </summary>
public new APersistentMap invokeTyped(object context, object unused){
object contextIsSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(context);
object contextMap = (contextIsSeq is bool ? (bool)contextIsSeq : contextIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)context)) : context;
// Unlike in start-loop-sync, f-real-time is always called here, so the context must supply a
// zero-argument function returning a number.
object fRealTime = RT.get(contextMap, FRealTimeKey);
// With a clock at 20000, the result is {:events [<start-timer at 22500>], :data-sync [{:op-id
// :op-id/queue-status}]}.
return (APersistentMap)RT.mapUniqueKeys(EventsKey, (APersistentVector)RT.vector(((IFn)StartTimerEventVar.getRawRoot()).invoke(((IFn)AddVar.getRawRoot()).invoke(((IFn)fRealTime).invoke(), LoopIntervalVar.getRawRoot()))), DataSyncKey, (APersistentVector)RT.vector((APersistentMap)RT.mapUniqueKeys(OpIdKey, QueueStatusKey)));
}
public override object invoke(object context, object unused){
return invokeTyped(context, unused);
}
public override bool HasArity(int @as){
if (@as != 2)
{
return false;
}
return true;
}
}
namespace nornerio.integrated_client.design.game {
public static class sync_backup_after_queue_expr_5{
public static void eval(){
Var var = RT.var("nornerio.integrated-client.design.game.sync-backup-after-queue", "trigger-loop-sync");
var.bindRoot(new TriggerLoopSyncFunction());
var.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[] {(APersistentVector)RT.vector(RT.mapUniqueKeys(Keyword.intern(null, "keys"), (APersistentVector)RT.vector(Symbol.intern(null, "f-real-time"))), Symbol.intern(null, "_"))}), Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 30, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 33, Keyword.intern(null, "end-column"), 47), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 30, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/sync_backup_after_queue.clj"));
}
}
}
/// <summary>
/// Decides whether a finished sync ends the loop. It returns stop-timer-effects only when
/// :sync-result is truthy, the context's :design/last-queue-op is truthy, and the :event/type of
/// :sync-data equals :queue-succ. In every other case it returns nil.
/// </summary>
public class CheckStopSyncFunction:AFunction{
internal static Keyword EventTypeKey;
internal static Keyword LastQueueOpKey;
internal static Keyword SyncDataKey;
internal static Keyword SyncResultKey;
internal static Keyword QueueSuccKey;
internal static Var EqualsVar;
internal static Var StopTimerEffectsVar;
internal static Var SeqPredicateVar;
internal static Var SeqVar;
static CheckStopSyncFunction(){
EventTypeKey = Keyword.intern("event", "type");
LastQueueOpKey = Keyword.intern("design", "last-queue-op");
SyncDataKey = Keyword.intern(null, "sync-data");
SyncResultKey = Keyword.intern(null, "sync-result");
QueueSuccKey = Keyword.intern(null, "queue-succ");
EqualsVar = RT.var("clojure.core", "=");
StopTimerEffectsVar = RT.var("nornerio.integrated-client.design.game.sync-backup-after-queue", "stop-timer-effects");
SeqPredicateVar = RT.var("clojure.core", "seq?");
SeqVar = RT.var("clojure.core", "seq");
}
public CheckStopSyncFunction(){
}
public override object invoke(object context, object effect){
object contextIsSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(context);
object contextMap = (contextIsSeq is bool ? (bool)contextIsSeq : contextIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)context)) : context;
object lastQueueOp = RT.get(contextMap, LastQueueOpKey);
object effectIsSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(effect);
object effectMap = (effectIsSeq is bool ? (bool)effectIsSeq : effectIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)effect)) : effect;
object syncResult = RT.get(effectMap, SyncResultKey);
object syncData = RT.get(effectMap, SyncDataKey);
// Early exit: without a truthy sync result, lastQueueOp and syncData are never examined.
if (!(syncResult is bool ? (bool)syncResult : syncResult != null))
{
return null;
}
// This follows Clojure's and: a falsy lastQueueOp is carried forward as its own value, nil or
// false. The keyword is invoked on syncData, so nil or a map without :event/type yields nil, and
// the comparison is false. With {:event/type :queue-succ} it is true.
object queueSucceeded = (lastQueueOp is bool ? (bool)lastQueueOp : lastQueueOp != null) ? ((IFn)EqualsVar.getRawRoot()).invoke(QueueSuccKey, ((IFn)EventTypeKey).invoke(syncData)) : lastQueueOp;
// A true comparison returns the shared stop map. False, or a carried-forward nil or false, returns
// nil.
return (queueSucceeded is bool ? (bool)queueSucceeded : queueSucceeded != null) ? StopTimerEffectsVar.getRawRoot() : null;
}
public override bool HasArity(int @as){
if (@as != 2)
{
return false;
}
return true;
}
}
namespace nornerio.integrated_client.design.game {
public static class sync_backup_after_queue_expr_6{
public static void eval(){
Var var = RT.var("nornerio.integrated-client.design.game.sync-backup-after-queue", "check-stop-sync");
var.bindRoot(new CheckStopSyncFunction());
// The arglists record the namespaced destructuring {:keys [design/last-queue-op]} for the context
// and {:keys [sync-result sync-data]} for the effect.
var.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[] {(APersistentVector)RT.vector(RT.mapUniqueKeys(Keyword.intern(null, "keys"), (APersistentVector)RT.vector(Symbol.intern("design", "last-queue-op"))), RT.mapUniqueKeys(Keyword.intern(null, "keys"), (APersistentVector)RT.vector(Symbol.intern(null, "sync-result"), Symbol.intern(null, "sync-data"))))}), Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 35, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 39, Keyword.intern(null, "end-column"), 28), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 35, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/sync_backup_after_queue.clj"));
}
}
}
