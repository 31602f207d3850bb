/*
 * Turns one card-area map into an enriched area whose cards become entity maps. CardEntityBuilder
 * reads the area's type, position and view index, builds the area id vector [area-type
 * view-index], and maps a PokerCardUpdater over the area's cards. Both classes share three
 * caller-set values: an atom of ids, a map of existing entities by id, and a function that yields
 * new entity ids. These fields must be assigned before invoke is called, and each processed card
 * removes its id from the shared atom.
 */
using System;
using System.Linq.Expressions;
using clojure.lang;
using Array = clojure.lang.RT;
using Range = clojure.lang.Numbers;
using Delegate = System.Delegate;
using Magic;

/// <summary>
/// Converts one card map to an entity: it reuses the entity stored under the card's id or creates a
/// new poker-card entity, then attaches the card and its area id.
/// </summary>
public class PokerCardUpdater : AFunction {
static readonly Keyword EntityTypeKeyword = Keyword.intern(null, "entity-type");
static readonly Keyword RawAreaIdKeyword = Keyword.intern(null, "raw-area-id");
static readonly Keyword EntityIdKeyword = Keyword.intern(null, "entity-id");
static readonly Keyword CardKeyword = Keyword.intern(null, "card");
static readonly Keyword IdKeyword = Keyword.intern(null, "id");
static readonly Keyword PokerCardKeyword = Keyword.intern("entity-type", "poker-card");
static readonly Var SwapVar = RT.var("clojure.core", "swap!");
static readonly Var AssocVar = RT.var("clojure.core", "assoc");
static readonly Var SeqVar = RT.var("clojure.core", "seq");
static readonly Var DissocVar = RT.var("clojure.core", "dissoc");
static readonly Var SeqPredicateVar = RT.var("clojure.core", "seq?");
/// <summary>
/// Atom passed to swap!; each invoke dissocs the card's id from the map it holds.
/// </summary>
internal  Object remaining;
internal  Object EntityMap;
internal  Object EntityIdSupplier;
/// <summary>
/// Area id vector copied in by CardEntityBuilder and stored unchanged on every entity.
/// </summary>
internal  APersistentVector RawAreaIds;
public PokerCardUpdater() {}
public override Object invoke(Object value) {
Object input = value;
Object isSeq = ((IFn) SeqPredicateVar.getRawRoot()).invoke(input);
// A card given as a seq of key/value pairs is first turned into a hash map, so the :id lookup
// works on either form.
Object cardMap = (isSeq is bool ? (bool) isSeq : isSeq != null) ? PersistentHashMap.create((ISeq) ((IFn) SeqVar.getRawRoot()).invoke((ISeq) input)) : input;
Object card = cardMap;
Object id = RT.get(cardMap, IdKeyword);
((IFn) SwapVar.getRawRoot()).invoke(remaining, DissocVar.getRawRoot(), id);
// The default entity is built, and EntityIdSupplier called, before the lookup, so a new id is
// drawn even when EntityMap already holds the card's id. Example: card {:id 7} with no entry 7
// gives {:entity-type :entity-type/poker-card, :entity-id <supplied id>, :card {:id 7},
// :raw-area-id [area-type view-index]}.
return ((IFn) AssocVar.getRawRoot()).invoke(RT.get(EntityMap, id, RT.mapUniqueKeys(EntityTypeKeyword, PokerCardKeyword, EntityIdKeyword, ((IFn) EntityIdSupplier).invoke())), CardKeyword, card, RawAreaIdKeyword, RawAreaIds);
}
public override bool HasArity(int arity) { if ( arity != 1 ) return false;
return true;
}
}
public class CardEntityBuilder : AFunction {
static readonly Keyword StartLineKeyword = Keyword.intern(null, "start-line");
static readonly Keyword EntityTypeKeyword = Keyword.intern(null, "entity-type");
static readonly Keyword SourceSpanKeyword = Keyword.intern(null, "source-span");
static readonly Keyword RawAreaIdKeyword = Keyword.intern(null, "raw-area-id");
static readonly Keyword UsernameKeyword = Keyword.intern(null, "username");
static readonly Keyword EndColumnKeyword = Keyword.intern(null, "end-column");
static readonly Keyword PosKeyword = Keyword.intern(null, "pos");
static readonly Keyword EntityIdKeyword = Keyword.intern(null, "entity-id");
static readonly Keyword AreaIdKeyword = Keyword.intern(null, "area-id");
static readonly Keyword CardAreaTypeKeyword = Keyword.intern(null, "card-area-type");
static readonly Keyword ColumnKeyword = Keyword.intern(null, "column");
static readonly Keyword GameTypeKeyword = Keyword.intern(null, "game-type");
static readonly Keyword CardKeyword = Keyword.intern(null, "card");
static readonly Keyword ViewIdxKeyword = Keyword.intern(null, "view-idx");
static readonly Keyword LineKeyword = Keyword.intern(null, "line");
static readonly Keyword IdKeyword = Keyword.intern(null, "id");
static readonly Keyword CardsKeyword = Keyword.intern(null, "cards");
static readonly Keyword EndLineKeyword = Keyword.intern(null, "end-line");
static readonly Keyword StartColumnKeyword = Keyword.intern(null, "start-column");
static readonly Keyword CardsEntityKeyword = Keyword.intern(null, "cards-entity");
static readonly Keyword UserKeyword = Keyword.intern(null, "user");
static readonly Keyword PokerCardKeyword = Keyword.intern("entity-type", "poker-card");
static readonly Keyword SeatKeyword = Keyword.intern(null, "seat");
static readonly Var MapvVar = RT.var("clojure.core", "mapv");
static readonly Var SwapVar = RT.var("clojure.core", "swap!");
static readonly Var AssocVar = RT.var("clojure.core", "assoc");
static readonly Var SeqVar = RT.var("clojure.core", "seq");
static readonly Var DissocVar = RT.var("clojure.core", "dissoc");
static readonly Var SeqPredicateVar = RT.var("clojure.core", "seq?");
internal  Object GetInFunction;
internal  Object remaining;
internal  Object EntityMap;
internal  Object EntityIdSupplier;
internal  Object GameTypeValue;
public CardEntityBuilder() {}
public override Object invoke(Object value) {
Object input = value;
Object isSeq = ((IFn) SeqPredicateVar.getRawRoot()).invoke(input);
Object areaMap = (isSeq is bool ? (bool) isSeq : isSeq != null) ? PersistentHashMap.create((ISeq) ((IFn) SeqVar.getRawRoot()).invoke((ISeq) input)) : input;
Object area = areaMap;
Object cards = RT.get(areaMap, CardsKeyword);
Object areaType = RT.get(areaMap, CardAreaTypeKeyword);
Object pos = RT.get(areaMap, PosKeyword);
Object viewIdx = RT.get(areaMap, ViewIdxKeyword);
// An explicit :view-idx wins; when it is nil or false, the index comes from GetInFunction called
// with :pos, the position and :view-idx, even if the position itself is nil.
Object viewIndex = (viewIdx is bool ? (bool) viewIdx : viewIdx != null) ? viewIdx : ((IFn) GetInFunction).invoke(PosKeyword, pos, ViewIdxKeyword);
// Seat and user are nil when there is no position; otherwise both come from GetInFunction in the
// same way as the view index.
Object seat = (pos is bool ? (bool) pos : pos != null) ? ((IFn) GetInFunction).invoke(PosKeyword, pos, SeatKeyword) : null;
Object user = (pos is bool ? (bool) pos : pos != null) ? ((IFn) GetInFunction).invoke(PosKeyword, pos, UserKeyword) : null;
// Example: :card-area-type/hand with view index 2 gives [:card-area-type/hand 2], which is used
// both as :area-id here and as :raw-area-id on each card.
APersistentVector areaId = (APersistentVector) RT.vector(areaType, viewIndex);
IFn mapv = (IFn) MapvVar.getRawRoot();
// A new updater for each area carries that area's id while sharing the builder's atom, entity map
// and id supplier.
PokerCardUpdater updater = new PokerCardUpdater();
updater.remaining = remaining;
updater.EntityMap = EntityMap;
updater.EntityIdSupplier = EntityIdSupplier;
updater.RawAreaIds = areaId;
// mapv is eager, so every card is converted and its id removed from the atom before this method
// returns; nil :cards gives an empty vector.
Object cardsEntity = mapv.invoke(((IObj) updater).withMeta((IPersistentMap) RT.mapUniqueKeys(LineKeyword, 77, ColumnKeyword, 44, SourceSpanKeyword, RT.mapUniqueKeys(StartLineKeyword, 77, StartColumnKeyword, 44, EndLineKeyword, 82, EndColumnKeyword, 90))), cards);
// The assoc goes onto the map form of the input, so a seq input comes back as a hash map; the
// position's user is stored under :username.
return ((IFn) AssocVar.getRawRoot()).invoke(area, AreaIdKeyword, areaId, GameTypeKeyword, GameTypeValue, PosKeyword, pos, SeatKeyword, seat, UsernameKeyword, user, CardsEntityKeyword, cardsEntity);
}
public override bool HasArity(int arity) { if ( arity != 1 ) return false;
return true;
}
}
