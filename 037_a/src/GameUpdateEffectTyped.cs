/*
 * Game update effect that replaces the whole stored game rather than one slot, returning a typed
 * map. The game fetched through the options' :card-game/f-game-by-id function is itself the old
 * value. That game goes to old+delta->new together with the update type and delta. The result is
 * written with :db/assoc-in at [:game game-id], and the event under :events carries the whole old
 * and new game. The four-argument invoke only forwards to invokeTyped.
 */
using clojure.lang;
public class GameUpdateEffectTyped:AFunction{
internal static global::clojure.lang.Keyword GameIdKey;
internal static global::clojure.lang.Keyword EventIdKey;
internal static global::clojure.lang.Keyword GameKey;
internal static global::clojure.lang.Keyword NewValueKey;
internal static global::clojure.lang.Keyword EventsKey;
internal static global::clojure.lang.Keyword UpdateTypeKey;
internal static global::clojure.lang.Keyword DbAssocInKey;
internal static global::clojure.lang.Keyword FGameByIdKey;
internal static global::clojure.lang.Keyword DeltaKey;
internal static global::clojure.lang.Keyword GameUpdatedEvent;
internal static global::clojure.lang.Keyword DbTxKey;
internal static global::clojure.lang.Keyword OldValueKey;
internal static global::clojure.lang.Var OldDeltaToNewVar;
internal static global::clojure.lang.Var SeqPredicateVar;
internal static global::clojure.lang.Var SeqVar;
static GameUpdateEffectTyped(){
GameIdKey = global::clojure.lang.Keyword.intern((string)null,"game-id") ;
EventIdKey = global::clojure.lang.Keyword.intern((string)null,"event-id") ;
GameKey = global::clojure.lang.Keyword.intern((string)null,"game") ;
NewValueKey = global::clojure.lang.Keyword.intern((string)null,"new") ;
EventsKey = global::clojure.lang.Keyword.intern((string)null,"events") ;
UpdateTypeKey = global::clojure.lang.Keyword.intern((string)null,"update-type") ;
DbAssocInKey = global::clojure.lang.Keyword.intern("db","assoc-in") ;
FGameByIdKey = global::clojure.lang.Keyword.intern("card-game","f-game-by-id") ;
DeltaKey = global::clojure.lang.Keyword.intern((string)null,"delta") ;
GameUpdatedEvent = global::clojure.lang.Keyword.intern("event-id","game-updated") ;
DbTxKey = global::clojure.lang.Keyword.intern((string)null,"db-tx") ;
OldValueKey = global::clojure.lang.Keyword.intern((string)null,"old") ;
OldDeltaToNewVar = global::clojure.lang.RT.var("nornerio.card-game", "old+delta->new");
SeqPredicateVar = global::clojure.lang.RT.var("clojure.core", "seq?");
SeqVar = global::clojure.lang.RT.var("clojure.core", "seq");
}
public GameUpdateEffectTyped(){
}
public override APersistentMap invokeTyped(object options, object updateType, object gameId, object deltaData){
object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(options);
// Seq-form options are turned into a map in the same way as in GameUpdateEffect.
object optionMap = ((isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((global::clojure.lang.ISeq)((IFn)SeqVar.getRawRoot()).invoke((global::clojure.lang.ISeq)options)) : options);
object gameById = clojure.lang.RT.get( optionMap,FGameByIdKey);
// No store key is looked up here, so the delta applies to the game as a whole.
object oldValue = ((IFn)gameById).invoke(gameId);
object newValue = ((IFn)OldDeltaToNewVar.getRawRoot()).invoke(updateType, oldValue, deltaData);
// The map is built whatever the multimethod returns, so a null new value still yields an assoc-in
// of null at [:game game-id] and an event with :new null. Example: old game g and new game g2 give
// {:db-tx [[:db/assoc-in [:game id] g2]] :events [{... :old g :new g2}]}.
return ((APersistentMap)RT.mapUniqueKeys( DbTxKey,((APersistentVector)RT.vector(new object[]{(APersistentVector)RT.vector(new object[]{DbAssocInKey, (APersistentVector)RT.vector(new object[]{GameKey, gameId}), newValue})})), EventsKey,((APersistentVector)RT.vector(new object[]{(APersistentMap)RT.mapUniqueKeys( EventIdKey,GameUpdatedEvent, UpdateTypeKey,updateType, DeltaKey,deltaData, GameIdKey,gameId, OldValueKey,oldValue, NewValueKey,newValue)}))));
}
public override object invoke(object options, object updateType, object gameId, object deltaData){
return invokeTyped(options,updateType,gameId,deltaData);
}
public override bool HasArity(int f){
if (f != 4) { return false; } return true;
}
}
