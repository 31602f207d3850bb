/*
 * Builds the database transaction and the event for one game update, or returns null when there is
 * nothing to write. The options supply a :card-game/f-game-by-id function that fetches the game.
 * update-type->store-key turns the update type into the key of the slot to change. The
 * old+delta->new multimethod from card_game_expr_1 derives the new slot value from the update
 * type, the old value and the delta. A non-null result holds a single :db/assoc-in step under
 * :db-tx and a single :event-id/game-updated event under :events.
 */
using clojure.lang;
public class GameUpdateEffect:AFunction{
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
internal static global::clojure.lang.Var UpdateTypeStoreKeyVar;
static GameUpdateEffect(){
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
UpdateTypeStoreKeyVar = global::clojure.lang.RT.var("nornerio.card-game", "update-type->store-key");
}
public GameUpdateEffect(){
}
/// <summary>
/// Example: if update-type-&gt;store-key maps :ready to :k, the game is {:k a} and the multimethod
/// returns b for (:ready a d), the result is {:db-tx [[:db/assoc-in [:game id :k] b]] :events
/// [{:event-id :event-id/game-updated :update-type :ready :delta d :game-id id :old a :new b}]}.
/// </summary>
public override object invoke(object options, object updateType, object gameId, object deltaData){
object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(options);
// A seq of alternating keys and values, such as (:card-game/f-game-by-id f), becomes a hash map;
// any other value, normally a map, is used for lookups as is.
object optionMap = (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((global::clojure.lang.ISeq)((IFn)SeqVar.getRawRoot()).invoke((global::clojure.lang.ISeq)options)) : options;
object gameById = clojure.lang.RT.get( optionMap,FGameByIdKey);
// A missing lookup function leaves gameById null, and the cast call then throws.
object game = ((IFn)gameById).invoke(gameId);
// The store key is used both to read the old value and as the last element of the assoc-in path,
// so read and write always touch the same slot.
object storeKey = ((IFn)UpdateTypeStoreKeyVar.getRawRoot()).invoke(updateType);
object oldValue = clojure.lang.RT.get( game,storeKey);
object newValue = ((IFn)OldDeltaToNewVar.getRawRoot()).invoke(updateType, oldValue, deltaData);
// Only null or false from the multimethod counts as no change and makes the whole result null; any
// other value, including 0 or an empty collection, is written and reported.
return (newValue is bool ? (bool)newValue : newValue != null)?(APersistentMap)RT.mapUniqueKeys( DbTxKey,((APersistentVector)RT.vector(new object[]{(APersistentVector)RT.vector(new object[]{DbAssocInKey, (APersistentVector)RT.vector(new object[]{GameKey, gameId, storeKey}), newValue})})), EventsKey,((APersistentVector)RT.vector(new object[]{(APersistentMap)RT.mapUniqueKeys( EventIdKey,GameUpdatedEvent, UpdateTypeKey,updateType, DeltaKey,deltaData, GameIdKey,gameId, OldValueKey,oldValue, NewValueKey,newValue)}))):null;
}
public override bool HasArity(int f){
if (f != 4) { return false; } return true;
}
}
