/*
 * Builds the entries of a dependency map for field-queue state. Each entry pairs a function that
 * reads named dependencies from a map with a function that lists those same values as a vector.
 * The entry functions take (deps, key), ignore key, look values up by keyword and pass them to
 * vars resolved by name, such as wrap-model-game, not-empty and filter-invalid-field-ids. The
 * vector functions accept either a map or a seq of alternating keys and values, turn it into a
 * map, and return the looked-up values in a fixed order. Initialize binds the system-map var,
 * wrapping each pair in fun-wrapper, trace-wrapper and cache-wrapper, and also holds the event
 * handler table.
 */
using clojure.lang;

/// <summary>
/// Reads six dependencies and feeds them through wrap-model-game and then wrap-model-interaction.
/// The second argument is accepted so the function has two arguments, but it is not used.
/// </summary>
public class FieldQueueInteractionFn : AFunction{
internal static Keyword EntranceModelCoreKey;
internal static Keyword FieldHistoryKey;
internal static Keyword QueueOnGoingKey;
internal static Keyword LegacyGameHistoryKey;
/// <summary>
/// GameFieldKey has no namespace, so it reads :game-field, while the other keys here are in the
/// design namespace. A value stored under :design/game-field would not be found.
/// </summary>
internal static Keyword GameFieldKey;
internal static Keyword QueueReadyToFireKey;

internal static Var WrapModelInteractionVar;
internal static Var WrapModelGameVar;

static FieldQueueInteractionFn(){
EntranceModelCoreKey = ((Keyword)(RT.keyword("design", "entrance-model-core")));
FieldHistoryKey = ((Keyword)(RT.keyword("design", "field-history")));
QueueOnGoingKey = ((Keyword)(RT.keyword("design", "queue-on-going")));
LegacyGameHistoryKey = ((Keyword)(RT.keyword("design", "legacy-game-history")));
GameFieldKey = ((Keyword)(RT.keyword(null, "game-field")));
QueueReadyToFireKey = ((Keyword)(RT.keyword("design", "queue-ready-to-fire")));
// The vars are resolved by namespace and name once, here. Their roots are read on each call
// through getRawRoot, so rebinding a root takes effect on the next call, and thread-local bindings
// are not seen.
WrapModelInteractionVar = ((Var)(RT.var("nornerio.integrated-client.design.field-queue", "wrap-model-interaction")));
WrapModelGameVar = ((Var)(RT.var("nornerio.integrated-client.design.field-queue", "wrap-model-game")));
}

public override object invoke(object deps, object key){
object game_core = RT.get(deps, EntranceModelCoreKey);
object game_field = RT.get(deps, GameFieldKey);
object history = RT.get(deps, FieldHistoryKey);
object legacy_game_history = RT.get(deps, LegacyGameHistoryKey);
object on_going = RT.get(deps, QueueOnGoingKey);
object ready_to_fire = RT.get(deps, QueueReadyToFireKey);
// The argument order for wrap-model-game is core, field, history, legacy history, ready-to-fire,
// then on-going. The last two are in the opposite order from the vector built by
// FieldQueueStateVectorFn, so any reordering must follow the callee's parameter order and not that
// vector.
return ((IFn)WrapModelInteractionVar.getRawRoot()).invoke(((IFn)WrapModelGameVar.getRawRoot()).invoke(game_core, game_field, history, legacy_game_history, ready_to_fire, on_going));}

/// <summary>
/// Only the two-argument form is declared; every other arity reports false.
/// </summary>
public override bool HasArity(int arity){
switch(arity){
case 2:
return true;
default:
return false;
}
}

}

/// <summary>
/// Returns, as a vector, the same six dependencies that FieldQueueInteractionFn reads, and is
/// passed to cache-wrapper beside that function in the system map.
/// </summary>
public class FieldQueueStateVectorFn : AFunction{
internal static Keyword EntranceModelCoreKey;
internal static Keyword FieldHistoryKey;
internal static Keyword QueueOnGoingKey;
internal static Keyword LegacyGameHistoryKey;
internal static Keyword GameFieldKey;
internal static Keyword QueueReadyToFireKey;
internal static Var SeqPredicateVar;
internal static Var SeqVar;

static FieldQueueStateVectorFn(){
EntranceModelCoreKey = ((Keyword)(RT.keyword("design", "entrance-model-core")));
FieldHistoryKey = ((Keyword)(RT.keyword("design", "field-history")));
QueueOnGoingKey = ((Keyword)(RT.keyword("design", "queue-on-going")));
LegacyGameHistoryKey = ((Keyword)(RT.keyword("design", "legacy-game-history")));
GameFieldKey = ((Keyword)(RT.keyword(null, "game-field")));
QueueReadyToFireKey = ((Keyword)(RT.keyword("design", "queue-ready-to-fire")));
SeqPredicateVar = ((Var)(RT.var("clojure.core", "seq?")));
SeqVar = ((Var)(RT.var("clojure.core", "seq")));
}

public APersistentVector invokeTyped(object args){
object map = args;
object is_seq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(map);
// seq? is true for lists and other seqs but false for maps and vectors. A seq such as (:game-field
// f :design/field-history h) therefore becomes a hash map with two entries, while a map passes
// through unchanged.
object options = RT.booleanCast(is_seq) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)map)) : map;
object game_core = RT.get(options, EntranceModelCoreKey);
object game_field = RT.get(options, GameFieldKey);
object history = RT.get(options, FieldHistoryKey);
object legacy_game_history = RT.get(options, LegacyGameHistoryKey);
object on_going = RT.get(options, QueueOnGoingKey);
object ready_to_fire = RT.get(options, QueueReadyToFireKey);
// The vector order is fixed: core, field, history, legacy history, on-going, ready-to-fire. An
// absent key leaves nil in its slot, so the vector always has six elements.
return (APersistentVector)RT.vector(new object[]{game_core, game_field, history, legacy_game_history, on_going, ready_to_fire});}

public override object invoke(object args){
return invokeTyped(args);}

public override bool HasArity(int arity){
switch(arity){
case 1:
return true;
default:
return false;
}
}

}

/// <summary>
/// Tests whether the in-game queue holds any field ids. The Magic.Function interface gives callers
/// a typed path that returns a raw bool.
/// </summary>
public class InGameQueueNotEmptyPredicate : AFunction, Magic.Function<bool, object, object>{
internal static Keyword IdsKey;
internal static Keyword InGameQueueKey;
internal static Var NotEmptyVar;
static InGameQueueNotEmptyPredicate(){
IdsKey = ((Keyword)(RT.keyword("field", "ids")));
InGameQueueKey = ((Keyword)(RT.keyword(null, "in-game-queue")));
NotEmptyVar = ((Var)(RT.var("clojure.core", "not-empty")));
}

public bool invokeTyped(object deps, object key){
object in_game_queue = RT.get(deps, InGameQueueKey);
// The :field/ids keyword is invoked as a lookup on the queue, and not-empty returns nil for a nil
// or empty collection. A missing queue, a queue without ids, or {:field/ids []} all give false,
// while {:field/ids [3]} gives true.
return RT.booleanCast(((IFn)NotEmptyVar.getRawRoot()).invoke(((IFn)IdsKey).invoke(in_game_queue)));}

public override object invoke(object deps, object key){
// Boxes the result into the shared True and False constants, so the untyped invoke returns the
// same object for each outcome.
return invokeTyped(deps, key)?(object)(Magic.Constants.True):(object)(Magic.Constants.False);}

public override bool HasArity(int arity){
switch(arity){
case 2:
return true;
default:
return false;
}
}

}

/// <summary>
/// Returns a one-element vector holding the in-game queue, the only dependency the predicate reads.
/// Map input and key/value seq input are handled as in FieldQueueStateVectorFn.
/// </summary>
public class InGameQueueVectorFn : AFunction{
internal static Keyword InGameQueueKey;
internal static Var SeqPredicateVar;
internal static Var SeqVar;

static InGameQueueVectorFn(){
InGameQueueKey = ((Keyword)(RT.keyword(null, "in-game-queue")));
SeqPredicateVar = ((Var)(RT.var("clojure.core", "seq?")));
SeqVar = ((Var)(RT.var("clojure.core", "seq")));
}

public APersistentVector invokeTyped(object args){
object map = args;
object is_seq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(map);
object options = RT.booleanCast(is_seq) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)map)) : map;
object in_game_queue = RT.get(options, InGameQueueKey);
return (APersistentVector)RT.vector(new object[]{in_game_queue});}

public override object invoke(object args){
return invokeTyped(args);}

public override bool HasArity(int arity){
switch(arity){
case 1:
return true;
default:
return false;
}
}

}

/// <summary>
/// Looks up the ready-to-fire value in db-kv and passes it, together with the game field map and
/// false, to filter-invalid-field-ids.
/// </summary>
public class ReadyToFireFilterFn : AFunction{
internal static Keyword DbKvKey;
internal static Keyword ReadyToFireKey;
internal static Keyword GameFieldMapKey;

internal static Var FilterInvalidFieldIdsVar;

static ReadyToFireFilterFn(){
DbKvKey = ((Keyword)(RT.keyword(null, "db-kv")));
// This key is namespaced to the field-queue namespace rather than to design, so it matches only
// values stored under that fully qualified keyword.
ReadyToFireKey = ((Keyword)(RT.keyword("nornerio.integrated-client.design.field-queue", "ready-to-fire")));
GameFieldMapKey = ((Keyword)(RT.keyword("design", "game-field-map")));
FilterInvalidFieldIdsVar = ((Var)(RT.var("nornerio.integrated-client.design.field-queue", "filter-invalid-field-ids")));
}

public override object invoke(object deps, object key){
object db_kv = RT.get(deps, DbKvKey);
object game_field_map = RT.get(deps, GameFieldMapKey);
// db-kv is called as a function, so it must be present and implement IFn. A nil value fails with a
// NullReferenceException, and a value that is not a function fails with an InvalidCastException.
return ((IFn)FilterInvalidFieldIdsVar.getRawRoot()).invoke(game_field_map, Magic.Constants.False, ((IFn)db_kv).invoke(ReadyToFireKey));}

public override bool HasArity(int arity){
switch(arity){
case 2:
return true;
default:
return false;
}
}

}

/// <summary>
/// Returns db-kv and the game field map, the two values ReadyToFireFilterFn reads, in that order.
/// </summary>
public class GameFieldMapVectorFn : AFunction{
internal static Keyword DbKvKey;
internal static Keyword GameFieldMapKey;
internal static Var SeqPredicateVar;
internal static Var SeqVar;

static GameFieldMapVectorFn(){
DbKvKey = ((Keyword)(RT.keyword(null, "db-kv")));
GameFieldMapKey = ((Keyword)(RT.keyword("design", "game-field-map")));
SeqPredicateVar = ((Var)(RT.var("clojure.core", "seq?")));
SeqVar = ((Var)(RT.var("clojure.core", "seq")));
}

public APersistentVector invokeTyped(object args){
object map = args;
object is_seq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(map);
object options = RT.booleanCast(is_seq) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)map)) : map;
object db_kv = RT.get(options, DbKvKey);
object game_field_map = RT.get(options, GameFieldMapKey);
return (APersistentVector)RT.vector(new object[]{db_kv, game_field_map});}

public override object invoke(object args){
return invokeTyped(args);}

public override bool HasArity(int arity){
switch(arity){
case 1:
return true;
default:
return false;
}
}

}

namespace nornerio.integrated_client.design{
public static class field_queue_expr_28{

/// <summary>
/// Must run before anything reads system-map. The static constructors of the function classes run
/// when Initialize first creates their instances, so the keywords and vars they hold are ready
/// before any entry is called.
/// </summary>
public static void Initialize(){
Var system_map = RT.var("nornerio.integrated-client.design.field-queue", "system-map");
// Each design key maps to cache-wrapper, applied to trace-wrapper(fun-wrapper(entry fn), nil) and
// to a vector fn. For the pairs whose classes are defined here, each vector fn lists exactly the
// keys its entry fn reads. Several keys those entry fns read, such as :design/game-field-map for
// :design/queue-ready-to-fire, are themselves entries of this map. :event-fns is a plain map from
// event ids to handler roots that are read once, here, so redefining on-auth-update later does not
// change this table.
system_map.bindRoot(RT.mapUniqueKeys(new object[]{((Keyword)(RT.keyword("design", "entrance-model-core"))), ((IFn)RT.var("zalnotia.fun-map.wrapper", "cache-wrapper").getRawRoot()).invoke(((IFn)RT.var("zalnotia.fun-map.wrapper", "trace-wrapper").getRawRoot()).invoke(((IFn)RT.var("zalnotia.fun-map.wrapper", "fun-wrapper").getRawRoot()).invoke(new EntranceModelCoreAccessor()), null),
new DbKvAccessor()), ((Keyword)(RT.keyword("design", "field-history"))), ((IFn)RT.var("zalnotia.fun-map.wrapper", "cache-wrapper").getRawRoot()).invoke(((IFn)RT.var("zalnotia.fun-map.wrapper", "trace-wrapper").getRawRoot()).invoke(((IFn)RT.var("zalnotia.fun-map.wrapper", "fun-wrapper").getRawRoot()).invoke(new FieldHistoryAccessor()), null),
new DbKvSelector()), ((Keyword)(RT.keyword("design", "queue-on-going"))), ((IFn)RT.var("zalnotia.fun-map.wrapper", "cache-wrapper").getRawRoot()).invoke(((IFn)RT.var("zalnotia.fun-map.wrapper", "trace-wrapper").getRawRoot()).invoke(((IFn)RT.var("zalnotia.fun-map.wrapper", "fun-wrapper").getRawRoot()).invoke(new OnGoingFieldIds()), null),
new GameFieldMapAccessor()), ((Keyword)(RT.keyword("design", "legacy-game-history"))), ((IFn)RT.var("zalnotia.fun-map.wrapper", "cache-wrapper").getRawRoot()).invoke(((IFn)RT.var("zalnotia.fun-map.wrapper", "trace-wrapper").getRawRoot()).invoke(((IFn)RT.var("zalnotia.fun-map.wrapper", "fun-wrapper").getRawRoot()).invoke(new LegacyGameHistoryAccessor()), null),
new DbKvSelectorTwo()), ((Keyword)(RT.keyword("design", "safe-game-server"))), ((IFn)RT.var("zalnotia.fun-map.wrapper", "cache-wrapper").getRawRoot()).invoke(((IFn)RT.var("zalnotia.fun-map.wrapper", "trace-wrapper").getRawRoot()).invoke(((IFn)RT.var("zalnotia.fun-map.wrapper", "fun-wrapper").getRawRoot()).invoke(new GameNameMapLookup()), null),
new GameFieldAccessor()), ((Keyword)(RT.keyword("design", "last-queue-field"))), ((IFn)RT.var("zalnotia.fun-map.wrapper", "cache-wrapper").getRawRoot()).invoke(((IFn)RT.var("zalnotia.fun-map.wrapper", "trace-wrapper").getRawRoot()).invoke(((IFn)RT.var("zalnotia.fun-map.wrapper", "fun-wrapper").getRawRoot()).invoke(new LastQueueFieldSelector()), null),
new FieldHistoryAndMapSelector()), ((Keyword)(RT.keyword(null, "event-fns"))), RT.mapUniqueKeys(new object[]{((Keyword)(RT.keyword("event-id", "auth-update"))), RT.var("nornerio.integrated-client.design.field-queue", "on-auth-update").getRawRoot(), ((Keyword)(RT.keyword("event-id", "game-link-valid-opened"))), RT.var("nornerio.integrated-client.design.field-queue", "on-game-link-valid-opened").getRawRoot()}), ((Keyword)(RT.keyword("design", "game-field-map"))), ((IFn)RT.var("zalnotia.fun-map.wrapper", "cache-wrapper").getRawRoot()).invoke(((IFn)RT.var("zalnotia.fun-map.wrapper", "trace-wrapper").getRawRoot()).invoke(((IFn)RT.var("zalnotia.fun-map.wrapper", "fun-wrapper").getRawRoot()).invoke(new FieldIdZipper()), null),
new GameFieldSelector()), ((Keyword)(RT.keyword("design", "entrance-model"))), ((IFn)RT.var("zalnotia.fun-map.wrapper", "cache-wrapper").getRawRoot()).invoke(((IFn)RT.var("zalnotia.fun-map.wrapper", "trace-wrapper").getRawRoot()).invoke(((IFn)RT.var("zalnotia.fun-map.wrapper", "fun-wrapper").getRawRoot()).invoke(new FieldQueueInteractionFn()), null),
new FieldQueueStateVectorFn()), ((Keyword)(RT.keyword("design", "in-global-queue?"))), ((IFn)RT.var("zalnotia.fun-map.wrapper", "cache-wrapper").getRawRoot()).invoke(((IFn)RT.var("zalnotia.fun-map.wrapper", "trace-wrapper").getRawRoot()).invoke(((IFn)RT.var("zalnotia.fun-map.wrapper", "fun-wrapper").getRawRoot()).invoke(new InGameQueueNotEmptyPredicate()), null),
new InGameQueueVectorFn()), ((Keyword)(RT.keyword("design", "queue-ready-to-fire"))), ((IFn)RT.var("zalnotia.fun-map.wrapper", "cache-wrapper").getRawRoot()).invoke(((IFn)RT.var("zalnotia.fun-map.wrapper", "trace-wrapper").getRawRoot()).invoke(((IFn)RT.var("zalnotia.fun-map.wrapper", "fun-wrapper").getRawRoot()).invoke(new ReadyToFireFilterFn()), null),
new GameFieldMapVectorFn())}));
// Attaches source-location metadata to the var: start and end positions plus column, line and file
// entries. It does not change the map bound as the var's value.
system_map.setMeta(RT.mapUniqueKeys(new object[]{((Keyword)(RT.keyword(null, "source-span"))), RT.mapUniqueKeys(new object[]{((Keyword)(RT.keyword(null, "start-line"))), 410, ((Keyword)(RT.keyword(null, "start-column"))), 2, ((Keyword)(RT.keyword(null, "end-line"))), 438, ((Keyword)(RT.keyword(null, "end-column"))), 103}), ((Keyword)(RT.keyword(null, "column"))), 2, ((Keyword)(RT.keyword(null, "line"))), 410, ((Keyword)(RT.keyword(null, "file"))), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/field_queue.clj"}));}

}
}
