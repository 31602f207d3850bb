/*
 * Builds the card-area functions for a card game client on the Clojure runtime. Most function
 * classes take an area map and return a new one without changing the old. An area map holds
 * :area-id, a vector whose first element is the area type and whose second is an index, and
 * :cards-entity, a sequence of entries that carry a :card. CardAnimDispatcher reads :card-anim
 * from an animation map and passes the area through namespace vars to one of the transforms, or
 * returns it unchanged. Several transforms build small helper functions by setting an instance
 * field in an object initializer, so that field must be set before the helper is invoked.
 */
using System;
using clojure.lang;

/// <summary>
/// Runs each of the namespace's evaluation steps once, strictly in the listed order, so a step can
/// rely on whatever earlier steps have set up.
/// </summary>
public static class CardAreaInitializer { // nornerio.integrated_client.design.game.card.card_area
	public static void Initialize() {
		// This first step belongs to the card namespace, not card-area, so it runs before every
		// card-area step.
		global::nornerio.integrated_client.design.game.card_expr_0.eval();
		global::nornerio.integrated_client.design.game.card.card_area_expr_9.eval();
		global::nornerio.integrated_client.design.game.card.card_area_expr_10.eval();
		global::nornerio.integrated_client.design.game.card.card_area_expr_11.eval();
		global::nornerio.integrated_client.design.game.card.card_area_expr_12.eval();
		global::nornerio.integrated_client.design.game.card.card_area_expr_13.eval();
		global::nornerio.integrated_client.design.game.card.card_area_expr_14.eval();
		global::nornerio.integrated_client.design.game.card.card_area_expr_15.eval();
		global::nornerio.integrated_client.design.game.card.card_area_expr_16.eval();
		global::nornerio.integrated_client.design.game.card.card_area_expr_17.eval();
		global::nornerio.integrated_client.design.game.card.card_area_expr_18.eval();
		global::nornerio.integrated_client.design.game.card.card_area_expr_19.eval();
		global::nornerio.integrated_client.design.game.card.card_area_expr_20.eval();
		global::nornerio.integrated_client.design.game.card.card_area_expr_21.eval();
		global::nornerio.integrated_client.design.game.card.card_area_expr_22.eval();
		global::nornerio.integrated_client.design.game.card.card_area_expr_23.eval();
		global::nornerio.integrated_client.design.game.card.card_area_expr_24.eval();
		global::nornerio.integrated_client.design.game.card.card_area_expr_25.eval();
		global::nornerio.integrated_client.design.game.card.card_area_expr_26.eval();
		// The last step is called through Evaluate rather than eval.
		global::nornerio.integrated_client.design.game.card.card_area_expr_27.Evaluate();
    }
}

/// <summary>
/// Zero-argument function that refers clojure.core and then loads the card-area subnamespaces and
/// pre-out under short aliases such as buff, rule and layout.
/// </summary>
public class CardAreaRequirer : AFunction {
  /// <summary>
  /// Both vars are resolved once in the static constructor, but each call reads their root at
  /// invoke time, so it uses the current refer and require.
  /// </summary>
  internal static Var ReferVar;
  internal static Var RequireVar;
  static CardAreaRequirer() {
  	ReferVar = RT.var("clojure.core", "refer");
  	RequireVar = RT.var("clojure.core", "require");
  }
  public CardAreaRequirer() {
  }
  // ns nornerio.integrated-client.design.game.card.card-area;
  public override Object invoke() {
  	// Opens a fresh thread-binding frame for the refer and require calls that follow.
  	Var.pushThreadBindings(((Associative)(PersistentArrayMap.EMPTY)));
  	try { // refer 'clojure.core;
  		((IFn)(ReferVar.getRawRoot())).invoke(Symbol.intern(null, "clojure.core"));
  		// require;
  		return ((IFn)(RequireVar.getRawRoot())).invoke(
  			(APersistentVector)(RT.vector(new Object[]{Symbol.intern(null, "nornerio.integrated-client.design.game.card.card-area.card-buff"), Keyword.intern(null, "as"), Symbol.intern(null, "buff")})),
  			(APersistentVector)(RT.vector(new Object[]{Symbol.intern(null, "nornerio.integrated-client.design.game.card.card-area.card-effect"), Keyword.intern(null, "as"), Symbol.intern(null, "card-effect")})),
  			(APersistentVector)(RT.vector(new Object[]{Symbol.intern(null, "nornerio.integrated-client.design.game.card.card-area.card-helper"), Keyword.intern(null, "as"), Symbol.intern(null, "helper")})),
  			(APersistentVector)(RT.vector(new Object[]{Symbol.intern(null, "nornerio.integrated-client.design.game.card.card-area.card-rule"), Keyword.intern(null, "as"), Symbol.intern(null, "rule")})),
  			(APersistentVector)(RT.vector(new Object[]{Symbol.intern(null, "nornerio.integrated-client.design.game.card.card-area.group"), Keyword.intern(null, "as"), Symbol.intern(null, "group")})),
  			(APersistentVector)(RT.vector(new Object[]{Symbol.intern(null, "nornerio.integrated-client.design.game.card.card-area.interact"), Keyword.intern(null, "as"), Symbol.intern(null, "interact")})),
  			(APersistentVector)(RT.vector(new Object[]{Symbol.intern(null, "nornerio.integrated-client.design.game.card.card-area.layout"), Keyword.intern(null, "as"), Symbol.intern(null, "layout")})),
  			(APersistentVector)(RT.vector(new Object[]{Symbol.intern(null, "nornerio.integrated-client.design.game.card.card-area.move-anim"), Keyword.intern(null, "as"), Symbol.intern(null, "move-anim")})),
  			(APersistentVector)(RT.vector(new Object[]{Symbol.intern(null, "nornerio.integrated-client.design.game.card.pre-out"), Keyword.intern(null, "as"), Symbol.intern(null, "pre-out")})));
  	}
  	 finally {
  		// Runs whether require returns or throws, so every push above is matched by exactly one
  		// pop.
  		Var.popThreadBindings();
  	}
  }
  /// <summary>
  /// Only the zero-argument call is declared; every other arity reports false.
  /// </summary>
  public override bool HasArity(int arity) {
    switch(arity) {
      case 0: 
        return true;
    }
    return false;
  }
}

/// <summary>
/// Zero-argument function that records the card-area namespace symbol as loaded.
/// </summary>
public class StateVarRefs : AFunction {
  internal static Var DerefVar;
  internal static Var CommuteVar;
  internal static Var ConjVar;
  static StateVarRefs() {
  	DerefVar = RT.var("clojure.core", "deref");
  	CommuteVar = RT.var("clojure.core", "commute");
  	ConjVar = RT.var("clojure.core", "conj");
  }
  public StateVarRefs() {
  }
  /// <summary>
  /// Adds card-area to *loaded-libs*; run inside the ns step's transaction.
  /// </summary>
  public override Object invoke() {
    // Derefs the *loaded-libs* var to get the ref it holds, then commutes conj onto that ref with
    // the namespace symbol. Commute throws when no transaction is running. Conj onto a set that
    // already holds the symbol leaves it unchanged, so running this twice has no further effect.
    return ((IFn)(CommuteVar.getRawRoot())).invoke(((IFn)(DerefVar.getRawRoot())).invoke(RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), Symbol.intern(null, "nornerio.integrated-client.design.game.card.card-area"));
  }
  public override bool HasArity(int arity) {
    switch(arity) {
      case 0: 
        return true;
    }
    return false;
  }
}

public partial class InitDeckCardsMapper : AFunction {
  internal static Keyword AreaIdKey;
  internal static Keyword InitDeckKey;
  internal static Keyword CardsEntityKey;
  internal static Var MapcatVar;
  static InitDeckCardsMapper() {
  	AreaIdKey = Keyword.intern(null, "area-id");
  	// Namespaced keyword :card-area-type/init-deck, stored as the type slot, element 0, of
  	// :area-id.
  	InitDeckKey = Keyword.intern("card-area-type", "init-deck");
  	CardsEntityKey = Keyword.intern(null, "cards-entity");
  	MapcatVar = RT.var("clojure.core", "mapcat");
  }
  public InitDeckCardsMapper() {
  }
  /// <summary>
  /// The untyped entry point forwards unchanged to invokeTyped.
  /// </summary>
  public override Object invoke(Object init_deck) {
	return invokeTyped(init_deck);
  }
  /// <summary>
  /// as-init-area: the area moved to the init deck, with its cards, for the deal to start from.
  /// </summary>
  public Object invokeTyped(Object area) {
    // The old :area-id is replaced whole by the vector [init-deck-type 0], and every other key of
    // the area is kept. mapcat list wraps each entry in a one-element list and concatenates them,
    // so the entries keep their order but become a lazy sequence. For example, [a b c] becomes (a
    // b c), and a missing :cards-entity becomes an empty sequence.
    return ((IFn)(RT.var("clojure.core", "assoc").getRawRoot())).invoke(area, AreaIdKey, RT.vector(InitDeckKey, 0L), CardsEntityKey, ((IFn)(MapcatVar.getRawRoot())).invoke(RT.var("clojure.core", "list").getRawRoot(), ((IFn)CardsEntityKey).invoke(area)));
  }
  /// <summary>
  /// Only one-argument calls are declared.
  /// </summary>
  public override bool HasArity(int arity) {
    switch(arity) {
      case 1: 
        return true;
    }
    return false;
  }
}

/// <summary>
/// Key function for FlipDeckGrouper's group-by. It returns true or false for each entry by
/// comparing (:id (:card entry)) with TargetId using Clojure =.
/// </summary>
public class CardIdMatcher : AFunction {
  internal static Keyword CardKey;
  internal static Keyword IdKey;
  internal static Var EqualsVar;
  /// <summary>
  /// Set through the object initializer before the first call. If it is left null, only entries
  /// whose card id is nil, or that have no card, match.
  /// </summary>
  internal Object TargetId;
  static CardIdMatcher() {
  	CardKey = Keyword.intern(null, "card");
  	IdKey = Keyword.intern(null, "id");
  	EqualsVar = RT.var("clojure.core", "=");
  }
  public CardIdMatcher() {
  }
  public override Object invoke(Object pos) {
    return ((IFn)(EqualsVar.getRawRoot())).invoke(((IFn)IdKey).invoke(((IFn)CardKey).invoke(pos)), TargetId);
  }
  public override bool HasArity(int arity) {
    switch(arity) {
      case 1: 
        return true;
    }
    return false;
  }
}

public partial class FlipDeckGrouper : AFunction {
  internal static Keyword AreaIdKey;
  internal static Keyword CardKey;
  internal static Keyword IdKey;
  internal static Keyword InitDeckKey;
  internal static Keyword FlipKey;
  internal static Keyword CardsEntityKey;
  internal static Keyword FlipCardIdKey;
  internal static Var GroupByVar;
  internal static Var SeqVar;
  internal static Var EqualsVar;
  internal static Var SeqPredicateVar;
  internal static Var MapcatVar;
  static FlipDeckGrouper() {
  	AreaIdKey = Keyword.intern(null, "area-id");
  	CardKey = Keyword.intern(null, "card");
  	IdKey = Keyword.intern(null, "id");
  	InitDeckKey = Keyword.intern("card-area-type", "init-deck");
  	FlipKey = Keyword.intern("card-area-type", "flip");
  	CardsEntityKey = Keyword.intern(null, "cards-entity");
  	FlipCardIdKey = Keyword.intern(null, "flip-card-id");
  	GroupByVar = RT.var("clojure.core", "group-by");
  	SeqVar = RT.var("clojure.core", "seq");
  	EqualsVar = RT.var("clojure.core", "=");
  	SeqPredicateVar = RT.var("clojure.core", "seq?");
  	MapcatVar = RT.var("clojure.core", "mapcat");
  }
  public FlipDeckGrouper() {
  }
  public override Object invoke(Object flip_info, Object area) {
  	return invokeTyped(flip_info, area);
  }
  /// <summary>
  /// deck-with-flip: in the init deck, the card the anim turns over (:flip-card-id) comes last, on
  /// top of the deck, and the area keeps its id as :flip-card-id.
  /// </summary>
  public Object invokeTyped(Object flip_info, Object area) {
    // A seq argument, such as keyword-argument pairs, is turned into a hash map, as Clojure map
    // destructuring does, and a map passes through as is.
    Object is_seq = ((IFn)(SeqPredicateVar.getRawRoot())).invoke(area);
    Object area_map = (is_seq is bool ? (bool)is_seq : is_seq != null) ? (Object)PersistentHashMap.create((ISeq)((IFn)(SeqVar.getRawRoot())).invoke((ISeq)area)) : area;
    // Only the area type, the first element of :area-id, is compared, so the index after it does
    // not matter.
    Object is_deck = ((IFn)(EqualsVar.getRawRoot())).invoke(InitDeckKey, RT.first(RT.get(area_map, AreaIdKey)));
    if (!(is_deck is bool ? (bool)is_deck : is_deck != null)) {
      // Any area that is not an init deck comes back unchanged apart from the seq-to-map
      // conversion above.
      return area_map;
    }
    // flip_info is read with a keyword call and, unlike area, is not converted from a seq first.
    Object flip_id = ((IFn)FlipCardIdKey).invoke(flip_info);
    // group-by gives a map from false and true to vectors of entries, each in its original order.
    Object parts = ((IFn)(GroupByVar.getRawRoot())).invoke(new CardIdMatcher() { TargetId = flip_id }, RT.get(area_map, CardsEntityKey));
    // Reading the groups in the order false then true puts every non-matching entry first and the
    // matching ones last. For example, card ids 4, 7, 9 with flip id 7 give 4, 9, 7. If nothing
    // matches, the true group is nil and mapcat skips it, so the order stays the same. Several
    // entries with the flip id all go to the end in their original order.
    Object cards = ((IFn)(MapcatVar.getRawRoot())).invoke(new Fn_get_from() { M = parts }, RT.vector(false, true));
    // flip_id is stored even when no card matched it, and the new :cards-entity is a lazy
    // sequence.
    return ((IFn)(RT.var("clojure.core", "assoc").getRawRoot())).invoke(area_map, CardsEntityKey, cards, FlipCardIdKey, flip_id);
  }
  public override bool HasArity(int arity) {
    switch(arity) {
      case 2: 
        return true;
    }
    return false;
  }
}

/// <summary>
/// One-argument helper that overlays onto an area the entry its lookup map holds for that area's
/// :area-id.
/// </summary>
public class AreaIdMerger : AFunction {
  internal static Keyword AreaIdKey;
  internal static Var MergeVar;
  internal static Var SeqVar;
  internal static Var SeqPredicateVar;
  /// <summary>
  /// Map keyed by whole :area-id vectors, set before the first call.
  /// </summary>
  internal Object AreaLookup;
  static AreaIdMerger() {
  	AreaIdKey = Keyword.intern(null, "area-id");
  	MergeVar = RT.var("clojure.core", "merge");
  	SeqVar = RT.var("clojure.core", "seq");
  	SeqPredicateVar = RT.var("clojure.core", "seq?");
  }
  public AreaIdMerger() {
  }
  public override Object invoke(Object area) {
  	Object is_seq = ((IFn)(SeqPredicateVar.getRawRoot())).invoke(area);
  	// Same seq-to-map conversion as the other transforms, applied to the area.
  	Object area_map = (is_seq is bool ? (bool)is_seq : is_seq != null) ? (Object)PersistentHashMap.create((ISeq)((IFn)(SeqVar.getRawRoot())).invoke((ISeq)area)) : area;
  	// The whole :area-id vector is the key, so both the type and the index must match an entry in
  	// the lookup.
  	Object area_id = RT.get(area_map, AreaIdKey);
  	// merge lets the lookup entry's keys override the area's keys. When there is no entry for this
  	// id, or AreaLookup is nil, merging with nil returns the area map unchanged. For example, area
  	// {:area-id [t 0] :x 1} with lookup {[t 0] {:x 2}} gives {:area-id [t 0] :x 2}.
  	return ((IFn)(MergeVar.getRawRoot())).invoke(area_map, RT.get(AreaLookup, area_id));
  }
  public override bool HasArity(int arity) {
    switch(arity) {
      case 1: 
        return true;
    }
    return false;
  }
}

/// <summary>
/// Two-argument transform that takes an anim and an area.
/// </summary>
public class SourceSpanNormalizer : AFunction {
  internal static Keyword StartLineKey;
  internal static Keyword SourceSpanKey;
  internal static Keyword UpdateCardAreaKey;
  internal static Keyword EndColumnKey;
  internal static Keyword AreaIdKey;
  internal static Keyword ColumnKey;
  internal static Keyword LineKey;
  internal static Keyword EndLineKey;
  internal static Keyword StartColumnKey;
  internal static Var MergeVar;
  internal static Var SeqVar;
  internal static Var MapVar;
  internal static Var SeqPredicateVar;
  static SourceSpanNormalizer() {
  	StartLineKey = Keyword.intern(null, "start-line");
  	SourceSpanKey = Keyword.intern(null, "source-span");
  	UpdateCardAreaKey = Keyword.intern(null, "update-card-area");
  	EndColumnKey = Keyword.intern(null, "end-column");
  	AreaIdKey = Keyword.intern(null, "area-id");
  	ColumnKey = Keyword.intern(null, "column");
  	LineKey = Keyword.intern(null, "line");
  	EndLineKey = Keyword.intern(null, "end-line");
  	StartColumnKey = Keyword.intern(null, "start-column");
  	MergeVar = RT.var("clojure.core", "merge");
  	SeqVar = RT.var("clojure.core", "seq");
  	MapVar = RT.var("clojure.core", "map");
  	SeqPredicateVar = RT.var("clojure.core", "seq?");
  }
  public SourceSpanNormalizer() {
  }
  /// <summary>
  /// update-card-area: the anim's :update-card-area entry for this area, by area id, merged over it.
  /// </summary>
  public override Object invoke(Object anim, Object area) {
    Object is_seq = ((IFn)(SeqPredicateVar.getRawRoot())).invoke(anim);
    // Only the anim is converted here; the area is passed on raw and AreaIdMerger converts it
    // itself.
    Object anim_map = (is_seq is bool ? (bool)is_seq : is_seq != null) ? (Object)PersistentHashMap.create((ISeq)((IFn)(SeqVar.getRawRoot())).invoke((ISeq)anim)) : anim;
    // A new AreaIdMerger is built on every call, with the anim's :update-card-area map as its
    // lookup.
    return new AreaIdMerger() { AreaLookup = RT.get(anim_map, UpdateCardAreaKey) }.invoke(area);
  }
  public override bool HasArity(int arity) {
    switch(arity) {
      case 2: 
        return true;
    }
    return false;
  }
}

/// <summary>
/// Per-entry mover used by CardMoveSpanMapper.
/// </summary>
public class CardMoveUpdater : AFunction {
  internal static Keyword PosKey;
  internal static Keyword AreaIdKey;
  internal static Var FirstVar;
  internal static Var EqualsVar;
  internal static Var AssocInVar;
  /// <summary>
  /// The seat, source type and target type taken from the anim; all three must be set before the
  /// first call.
  /// </summary>
  internal Object pos;
  internal Object from;
  internal Object ToArea;
  static CardMoveUpdater() {
  	PosKey = Keyword.intern(null, "pos");
  	AreaIdKey = Keyword.intern(null, "area-id");
  	FirstVar = RT.var("clojure.core", "first");
  	EqualsVar = RT.var("clojure.core", "=");
  	AssocInVar = RT.var("clojure.core", "assoc-in");
  }
  public CardMoveUpdater() {
  }
  public override Object invoke(Object card) {
  	// Compares the anim's seat with the entry's own :pos by Clojure =.
  	Object same_pos = ((IFn)(EqualsVar.getRawRoot())).invoke(pos, ((IFn)PosKey).invoke(card));
  	// The source type is checked only when the seat matches, as Clojure and does; otherwise
  	// matches stays false. from is compared with the entry's area type, the first element of its
  	// :area-id.
  	Object matches = (same_pos is bool ? (bool)same_pos : same_pos != null) ? ((IFn)(EqualsVar.getRawRoot())).invoke(from, ((IFn)(FirstVar.getRawRoot())).invoke(((IFn)AreaIdKey).invoke(card))) : same_pos;
  	// Only element 0 of :area-id is replaced, so the index after the type is kept. For example,
  	// pos 2, from :a and to :b turn {:pos 2 :area-id [:a 1]} into {:pos 2 :area-id [:b 1]}, while
  	// an entry with :pos 3 comes back as is.
  	return (matches is bool ? (bool)matches : matches != null) ? ((IFn)(AssocInVar.getRawRoot())).invoke(card, RT.vector(new Object[]{AreaIdKey, 0L}), ToArea) : card;
  }
  public override bool HasArity(int arity) {
    switch(arity) {
      case 1: 
        return true;
    }
    return false;
  }
}

/// <summary>
/// Two-argument transform, anim then area, that retypes matching entries.
/// </summary>
public class CardMoveSpanMapper : AFunction {
  internal static Keyword StartLineKey;
  internal static Keyword SourceSpanKey;
  internal static Keyword EndColumnKey;
  internal static Keyword PosKey;
  internal static Keyword AreaIdKey;
  internal static Keyword ColumnKey;
  internal static Keyword LineKey;
  internal static Keyword FromKey;
  internal static Keyword EndLineKey;
  internal static Keyword StartColumnKey;
  internal static Keyword ToKey;
  internal static Var FirstVar;
  internal static Var SeqVar;
  internal static Var MapVar;
  internal static Var EqualsVar;
  internal static Var SeqPredicateVar;
  internal static Var AssocInVar;
  static CardMoveSpanMapper() {
  	StartLineKey = Keyword.intern(null, "start-line");
  	SourceSpanKey = Keyword.intern(null, "source-span");
  	EndColumnKey = Keyword.intern(null, "end-column");
  	PosKey = Keyword.intern(null, "pos");
  	AreaIdKey = Keyword.intern(null, "area-id");
  	ColumnKey = Keyword.intern(null, "column");
  	LineKey = Keyword.intern(null, "line");
  	FromKey = Keyword.intern(null, "from");
  	EndLineKey = Keyword.intern(null, "end-line");
  	StartColumnKey = Keyword.intern(null, "start-column");
  	ToKey = Keyword.intern(null, "to");
  	FirstVar = RT.var("clojure.core", "first");
  	SeqVar = RT.var("clojure.core", "seq");
  	MapVar = RT.var("clojure.core", "map");
  	EqualsVar = RT.var("clojure.core", "=");
  	SeqPredicateVar = RT.var("clojure.core", "seq?");
  	AssocInVar = RT.var("clojure.core", "assoc-in");
  }
  public CardMoveSpanMapper() {
  }
  /// <summary>
  /// move-area: the cards of seat :pos moved from area type :from to area type :to.
  /// </summary>
  public override Object invoke(Object anim, Object area) {
    Object is_seq = ((IFn)(SeqPredicateVar.getRawRoot())).invoke(anim);
    Object anim_map = (is_seq is bool ? (bool)is_seq : is_seq != null) ? (Object)PersistentHashMap.create((ISeq)((IFn)(SeqVar.getRawRoot())).invoke((ISeq)anim)) : anim;
    // Reads the seat, source and target from the anim's :pos, :from and :to and closes over them
    // in one mover used for every entry.
    CardMoveUpdater f = new CardMoveUpdater() { pos = RT.get(anim_map, PosKey), from = RT.get(anim_map, FromKey), ToArea = RT.get(anim_map, ToKey) };
    // update maps the mover over :cards-entity lazily. The area itself is not seq-converted, and a
    // missing :cards-entity becomes an empty sequence. The update and partial vars are looked up
    // by name on each call.
    return ((IFn)(RT.var("clojure.core", "update").getRawRoot())).invoke(area, Keyword.intern(null, "cards-entity"), ((IFn)(RT.var("clojure.core", "partial").getRawRoot())).invoke(MapVar.getRawRoot(), f));
  }
  public override bool HasArity(int arity) {
    switch(arity) {
      case 2: 
        return true;
    }
    return false;
  }
}

/// <summary>
/// Per-entry function that swaps in the card with the same id.
/// </summary>
public class CardIdAssigner : AFunction {
  internal static Keyword CardKey;
  internal static Keyword IdKey;
  internal static Var AssocVar;
  /// <summary>
  /// Map from card id to card, invoked as a function, and set before the first call.
  /// </summary>
  internal Object IdLookup;
  static CardIdAssigner() {
  	CardKey = Keyword.intern(null, "card");
  	IdKey = Keyword.intern(null, "id");
  	AssocVar = RT.var("clojure.core", "assoc");
  }
  public CardIdAssigner() {
  }
  public override Object invoke(Object pos) {
    // Looks up the card by the entry's current card id and stores the result under :card, keeping
    // the entry's other keys. When no card has that id, the lookup gives nil and :card becomes
    // nil.
    return ((IFn)(AssocVar.getRawRoot())).invoke(pos, CardKey, ((IFn)IdLookup).invoke(((IFn)IdKey).invoke(((IFn)CardKey).invoke(pos))));
  }
  public override bool HasArity(int arity) {
    switch(arity) {
      case 1: 
        return true;
    }
    return false;
  }
}

/// <summary>
/// Two-argument function that takes the entries and then the replacement cards.
/// </summary>
public class SpanCardZipper : AFunction {
  internal static Keyword StartLineKey;
  internal static Keyword SourceSpanKey;
  internal static Keyword EndColumnKey;
  internal static Keyword ColumnKey;
  internal static Keyword CardKey;
  internal static Keyword LineKey;
  internal static Keyword IdKey;
  internal static Keyword EndLineKey;
  internal static Keyword StartColumnKey;
  internal static Var ZipmapVar;
  internal static Var AssocVar;
  internal static Var MapVar;
  static SpanCardZipper() {
  	StartLineKey = Keyword.intern(null, "start-line");
  	SourceSpanKey = Keyword.intern(null, "source-span");
  	EndColumnKey = Keyword.intern(null, "end-column");
  	ColumnKey = Keyword.intern(null, "column");
  	CardKey = Keyword.intern(null, "card");
  	LineKey = Keyword.intern(null, "line");
  	IdKey = Keyword.intern(null, "id");
  	EndLineKey = Keyword.intern(null, "end-line");
  	StartColumnKey = Keyword.intern(null, "start-column");
  	ZipmapVar = RT.var("clojure.core", "zipmap");
  	AssocVar = RT.var("clojure.core", "assoc");
  	MapVar = RT.var("clojure.core", "map");
  }
  public SpanCardZipper() {
  }
  /// <summary>
  /// replace-cards-in-cards-entity: each card entity takes the card of the same id from cards.
  /// </summary>
  public override Object invoke(Object cards_entity, Object cards) {
    // zipmap pairs each card's :id with the card, so if two cards share an id the later one wins.
    // For example, {:id 1 :v x} followed by {:id 1 :v y} maps 1 to the y card.
    Object by_id = ((IFn)(ZipmapVar.getRawRoot())).invoke(((IFn)(MapVar.getRawRoot())).invoke(IdKey, cards), cards);
    // The result is lazy, and the entries keep their order and count.
    return ((IFn)(MapVar.getRawRoot())).invoke(new CardIdAssigner() { IdLookup = by_id }, cards_entity);
  }
  public override bool HasArity(int arity) {
    switch(arity) {
      case 2: 
        return true;
    }
    return false;
  }
}

/// <summary>
/// Per-entry marker used by RoundScoreHighlighter through HighlightAreaUpdater.
/// </summary>
public class CardHighlightMarker : AFunction {
  internal static Keyword CardKey;
  internal static Keyword IdKey;
  internal static Keyword HighlightKey;
  internal static Var AssocVar;
  /// <summary>
  /// Invoked with the card id. RoundScoreHighlighter passes a set, which returns the id when it is
  /// present and nil otherwise.
  /// </summary>
  internal Object Predicate;
  static CardHighlightMarker() {
  	CardKey = Keyword.intern(null, "card");
  	IdKey = Keyword.intern(null, "id");
  	HighlightKey = Keyword.intern(null, "highlight?");
  	AssocVar = RT.var("clojure.core", "assoc");
  }
  public CardHighlightMarker() {
  }
  public override Object invoke(Object pos) {
    Object matched = ((IFn)Predicate).invoke(((IFn)IdKey).invoke(((IFn)CardKey).invoke(pos)));
    // Any truthy result marks the entry. A falsy one returns the entry unchanged, so a :highlight?
    // true set earlier is not removed here.
    if(matched is bool ? (bool)matched : matched != null)
    {
    return ((IFn)(AssocVar.getRawRoot())).invoke(pos, HighlightKey, Magic.Constants.True);
    }
    else
    {
    return pos;
    }
  }
  public override bool HasArity(int arity) {
    switch(arity) {
      case 1: 
        return true;
    }
    return false;
  }
}

/// <summary>
/// One-argument transform that applies a per-entry function, but only to areas of selected types.
/// </summary>
public class HighlightAreaUpdater : AFunction {
  internal static Keyword StartLineKey;
  internal static Keyword SourceSpanKey;
  internal static Keyword EndColumnKey;
  internal static Keyword AreaIdKey;
  internal static Keyword ColumnKey;
  internal static Keyword CardKey;
  internal static Keyword LineKey;
  internal static Keyword IdKey;
  internal static Keyword EndLineKey;
  internal static Keyword HighlightKey;
  internal static Keyword StartColumnKey;
  internal static Keyword CardsEntityKey;
  internal static Var FirstVar;
  internal static Var UpdateVar;
  internal static Var PartialVar;
  internal static Var AssocVar;
  internal static Var SeqVar;
  internal static Var MapVar;
  internal static Var SeqPredicateVar;
  /// <summary>
  /// This var is read on every call, so its current root decides which area types are selected.
  /// </summary>
  internal static Var HighlightAreaTypesVar;
  /// <summary>
  /// Per-entry function applied by map, which must be set before invoking.
  /// </summary>
  internal Object Transform;
  static HighlightAreaUpdater() {
  	StartLineKey = Keyword.intern(null, "start-line");
  	SourceSpanKey = Keyword.intern(null, "source-span");
  	EndColumnKey = Keyword.intern(null, "end-column");
  	AreaIdKey = Keyword.intern(null, "area-id");
  	ColumnKey = Keyword.intern(null, "column");
  	CardKey = Keyword.intern(null, "card");
  	LineKey = Keyword.intern(null, "line");
  	IdKey = Keyword.intern(null, "id");
  	EndLineKey = Keyword.intern(null, "end-line");
  	HighlightKey = Keyword.intern(null, "highlight?");
  	StartColumnKey = Keyword.intern(null, "start-column");
  	CardsEntityKey = Keyword.intern(null, "cards-entity");
  	FirstVar = RT.var("clojure.core", "first");
  	UpdateVar = RT.var("clojure.core", "update");
  	PartialVar = RT.var("clojure.core", "partial");
  	AssocVar = RT.var("clojure.core", "assoc");
  	SeqVar = RT.var("clojure.core", "seq");
  	MapVar = RT.var("clojure.core", "map");
  	SeqPredicateVar = RT.var("clojure.core", "seq?");
  	HighlightAreaTypesVar = RT.var("nornerio.integrated-client.design.game.card.card-area", "highlight-area-types");
  }
  public HighlightAreaUpdater() {
  }
  /// <summary>
  /// Applies Transform to each card of an area whose type is among highlight-area-types.
  /// </summary>
  public override Object invoke(Object area) {
    Object is_seq = ((IFn)(SeqPredicateVar.getRawRoot())).invoke(area);
    Object area_map = (is_seq is bool ? (bool)is_seq : is_seq != null) ? (Object)PersistentHashMap.create((ISeq)((IFn)(SeqVar.getRawRoot())).invoke((ISeq)area)) : area;
    // highlight-area-types is called with the area type, the first element of :area-id, and any
    // truthy result selects the area.
    Object hit = ((IFn)(HighlightAreaTypesVar.getRawRoot())).invoke(((IFn)(FirstVar.getRawRoot())).invoke(RT.get(area_map, AreaIdKey)));
    // Unselected areas come back as the converted area map. Selected ones get :cards-entity
    // replaced by a lazy map of Transform over it.
    return (hit is bool ? (bool)hit : hit != null) ? ((IFn)(UpdateVar.getRawRoot())).invoke(area_map, CardsEntityKey, ((IFn)(PartialVar.getRawRoot())).invoke(MapVar.getRawRoot(), Transform)) : area_map;
  }
  public override bool HasArity(int arity) {
    switch(arity) {
      case 1: 
        return true;
    }
    return false;
  }
}

/// <summary>
/// Two-argument transform, anim then area, built from HighlightAreaUpdater and CardHighlightMarker.
/// </summary>
public class RoundScoreHighlighter : AFunction {
  internal static Keyword StartLineKey;
  internal static Keyword SourceSpanKey;
  internal static Keyword EndColumnKey;
  internal static Keyword AreaIdKey;
  internal static Keyword RoundScoreCardsKey;
  internal static Keyword ColumnKey;
  internal static Keyword CardKey;
  internal static Keyword LineKey;
  internal static Keyword IdKey;
  internal static Keyword EndLineKey;
  internal static Keyword HighlightKey;
  internal static Keyword StartColumnKey;
  internal static Keyword CardsEntityKey;
  internal static Var SetVar;
  internal static Var FirstVar;
  internal static Var UpdateVar;
  internal static Var PartialVar;
  internal static Var AssocVar;
  internal static Var SeqVar;
  internal static Var MapVar;
  internal static Var SeqPredicateVar;
  internal static Var HighlightAreaTypesVar;
  static RoundScoreHighlighter() {
  	StartLineKey = Keyword.intern(null, "start-line");
  	SourceSpanKey = Keyword.intern(null, "source-span");
  	EndColumnKey = Keyword.intern(null, "end-column");
  	AreaIdKey = Keyword.intern(null, "area-id");
  	RoundScoreCardsKey = Keyword.intern(null, "round-score-cards");
  	ColumnKey = Keyword.intern(null, "column");
  	CardKey = Keyword.intern(null, "card");
  	LineKey = Keyword.intern(null, "line");
  	IdKey = Keyword.intern(null, "id");
  	EndLineKey = Keyword.intern(null, "end-line");
  	HighlightKey = Keyword.intern(null, "highlight?");
  	StartColumnKey = Keyword.intern(null, "start-column");
  	CardsEntityKey = Keyword.intern(null, "cards-entity");
  	SetVar = RT.var("clojure.core", "set");
  	FirstVar = RT.var("clojure.core", "first");
  	UpdateVar = RT.var("clojure.core", "update");
  	PartialVar = RT.var("clojure.core", "partial");
  	AssocVar = RT.var("clojure.core", "assoc");
  	SeqVar = RT.var("clojure.core", "seq");
  	MapVar = RT.var("clojure.core", "map");
  	SeqPredicateVar = RT.var("clojure.core", "seq?");
  	HighlightAreaTypesVar = RT.var("nornerio.integrated-client.design.game.card.card-area", "highlight-area-types");
  }
  public RoundScoreHighlighter() {
  }
  /// <summary>
  /// highlight-score-cards: the round's score cards (:round-score-cards) highlighted in the areas
  /// that show them.
  /// </summary>
  public override Object invoke(Object anim, Object area) {
    Object is_seq = ((IFn)(SeqPredicateVar.getRawRoot())).invoke(anim);
    Object anim_map = (is_seq is bool ? (bool)is_seq : is_seq != null) ? (Object)PersistentHashMap.create((ISeq)((IFn)(SeqVar.getRawRoot())).invoke((ISeq)anim)) : anim;
    // Builds a set of the score cards' ids. For example, score cards with ids 3 and 8 mark the
    // entries whose card id is 3 or 8. With no :round-score-cards the set is empty and no entry is
    // marked, although a selected area's entries still pass through the mapper.
    Object ids = ((IFn)(SetVar.getRawRoot())).invoke(((IFn)(MapVar.getRawRoot())).invoke(IdKey, RT.get(anim_map, RoundScoreCardsKey)));
    // HighlightAreaUpdater chooses the area by its type, and then CardHighlightMarker tests each
    // entry's card id against the set.
    return new HighlightAreaUpdater() { Transform = new CardHighlightMarker() { Predicate = ids } }.invoke(area);
  }
  public override bool HasArity(int arity) {
    switch(arity) {
      case 2: 
        return true;
    }
    return false;
  }
}

/// <summary>
/// Per-entry function that drops the :highlight? flag.
/// </summary>
public class HighlightClearer : AFunction {
  internal static Keyword HighlightKey;
  internal static Var DissocVar;
  static HighlightClearer() {
  	HighlightKey = Keyword.intern(null, "highlight?");
  	DissocVar = RT.var("clojure.core", "dissoc");
  }
  public HighlightClearer() {
  }
  public override Object invoke(Object pos) {
    // dissoc on an entry without :highlight? returns an equal entry, so clearing twice gives the
    // same result as clearing once.
    return ((IFn)(DissocVar.getRawRoot())).invoke(pos, HighlightKey);
  }
  public override bool HasArity(int arity) {
    switch(arity) {
      case 1: 
        return true;
    }
    return false;
  }
}

// (fn [area] (update area :cards-entity (partial map (fn [pos] (dissoc pos :highlight?)))))
public class CardsEntityHighlightClearer : AFunction {
  internal static Keyword HighlightKey;
  internal static Keyword CardsEntityKey;
  internal static Var UpdateVar;
  internal static Var PartialVar;
  internal static Var DissocVar;
  internal static Var MapVar;
  static CardsEntityHighlightClearer() {
  	HighlightKey = Keyword.intern(null, "highlight?");
  	CardsEntityKey = Keyword.intern(null, "cards-entity");
  	UpdateVar = RT.var("clojure.core", "update");
  	PartialVar = RT.var("clojure.core", "partial");
  	DissocVar = RT.var("clojure.core", "dissoc");
  	MapVar = RT.var("clojure.core", "map");
  }
  public CardsEntityHighlightClearer() {
  }
  public override Object invoke(Object area) {
    // A new HighlightClearer is built on every call. The area is not seq-converted, and an area
    // with no :cards-entity ends up with an empty sequence.
    return ((IFn)(UpdateVar.getRawRoot())).invoke(area, CardsEntityKey, ((IFn)(PartialVar.getRawRoot())).invoke(MapVar.getRawRoot(), new HighlightClearer()));
  }
  public override bool HasArity(int arity) {
    switch(arity) {
      case 1: 
        return true;
    }
    return false;
  }
}

/// <summary>
/// One-argument transform that performs the same steps as CardsEntityHighlightClearer.
/// </summary>
public class HighlightSpanStripper : AFunction {
  internal static Keyword StartLineKey;
  internal static Keyword SourceSpanKey;
  internal static Keyword EndColumnKey;
  internal static Keyword ColumnKey;
  internal static Keyword LineKey;
  internal static Keyword EndLineKey;
  internal static Keyword HighlightKey;
  internal static Keyword StartColumnKey;
  internal static Keyword CardsEntityKey;
  internal static Var UpdateVar;
  internal static Var PartialVar;
  internal static Var DissocVar;
  internal static Var MapVar;
  static HighlightSpanStripper() {
  	StartLineKey = Keyword.intern(null, "start-line");
  	SourceSpanKey = Keyword.intern(null, "source-span");
  	EndColumnKey = Keyword.intern(null, "end-column");
  	ColumnKey = Keyword.intern(null, "column");
  	LineKey = Keyword.intern(null, "line");
  	EndLineKey = Keyword.intern(null, "end-line");
  	HighlightKey = Keyword.intern(null, "highlight?");
  	StartColumnKey = Keyword.intern(null, "start-column");
  	CardsEntityKey = Keyword.intern(null, "cards-entity");
  	UpdateVar = RT.var("clojure.core", "update");
  	PartialVar = RT.var("clojure.core", "partial");
  	DissocVar = RT.var("clojure.core", "dissoc");
  	MapVar = RT.var("clojure.core", "map");
  }
  public HighlightSpanStripper() {
  }
  /// <summary>
  /// clear-highlight: the area with :highlight? removed from its cards.
  /// </summary>
  public override Object invoke(Object area) {
    // The area is used as given, and the resulting :cards-entity is a lazy sequence.
    return ((IFn)(UpdateVar.getRawRoot())).invoke(area, CardsEntityKey, ((IFn)(PartialVar.getRawRoot())).invoke(MapVar.getRawRoot(), new HighlightClearer()));
  }
  public override bool HasArity(int arity) {
    switch(arity) {
      case 1: 
        return true;
    }
    return false;
  }
}

/// <summary>
/// Entry point for card animations: it takes an anim and an area and returns the area after the
/// transform named by the anim's :card-anim.
/// </summary>
public class CardAnimDispatcher : AFunction {
  internal static Keyword HighlightScoreCardsKey;
  internal static Keyword DeckWithFlipKey;
  internal static Keyword ClearHighlightKey;
  internal static Keyword MoveAreaKey;
  internal static Keyword InitDeckKey;
  internal static Keyword CardAnimKey;
  internal static Keyword UpdateCardAreaKey;
  internal static Var DeckWithFlipVar;
  internal static Var AsInitAreaVar;
  internal static Var MoveAreaVar;
  internal static Var HighlightScoreCardsVar;
  internal static Var SeqVar;
  internal static Var SeqPredicateVar;
  internal static Var UpdateCardAreaVar;
  internal static Var ClearHighlightVar;
  static CardAnimDispatcher() {
  	HighlightScoreCardsKey = Keyword.intern("card-anim", "highlight-score-cards");
  	DeckWithFlipKey = Keyword.intern("card-anim", "deck-with-flip");
  	ClearHighlightKey = Keyword.intern("card-anim", "clear-highlight");
  	MoveAreaKey = Keyword.intern("card-anim", "move-area");
  	InitDeckKey = Keyword.intern("card-anim", "init-deck");
  	CardAnimKey = Keyword.intern(null, "card-anim");
  	UpdateCardAreaKey = Keyword.intern("card-anim", "update-card-area");
  	DeckWithFlipVar = RT.var("nornerio.integrated-client.design.game.card.card-area", "deck-with-flip");
  	AsInitAreaVar = RT.var("nornerio.integrated-client.design.game.card.card-area", "as-init-area");
  	MoveAreaVar = RT.var("nornerio.integrated-client.design.game.card.card-area", "move-area");
  	HighlightScoreCardsVar = RT.var("nornerio.integrated-client.design.game.card.card-area", "highlight-score-cards");
  	SeqVar = RT.var("clojure.core", "seq");
  	SeqPredicateVar = RT.var("clojure.core", "seq?");
  	UpdateCardAreaVar = RT.var("nornerio.integrated-client.design.game.card.card-area", "update-card-area");
  	ClearHighlightVar = RT.var("nornerio.integrated-client.design.game.card.card-area", "clear-highlight");
  }
  public CardAnimDispatcher() {
  }
  public override Object invoke(Object card_anim, Object area) {
  	Object is_seq = ((IFn)(SeqPredicateVar.getRawRoot())).invoke(card_anim);
  	// Converts a seq anim into a map before :card-anim is read.
  	Object anim_map = (is_seq is bool ? (bool)is_seq : is_seq != null) ? (Object)PersistentHashMap.create((ISeq)((IFn)(SeqVar.getRawRoot())).invoke((ISeq)card_anim)) : card_anim;
  	Object anim_type = RT.get(anim_map, CardAnimKey);
  	// This is the default result, so an unknown, missing or nil :card-anim returns the area
  	// exactly as it was given.
  	Object case_output = area;
  	// Picks a bucket from bits 22 to 24 of the keyword's hash, using shift 22 and mask 7; buckets
  	// 2 and 5 have no case.
  	switch (Util.hasheq(anim_type) >> 22 & 7) {
  	case 0: // :card-anim/highlight-score-cards
  		// Keywords are interned, so reference equality confirms the exact keyword. Any other value
  		// that falls in this bucket keeps the default.
  		if (anim_type == (Object)HighlightScoreCardsKey) {
  			// Every transform is called through its var's current root, so redefining that var
  			// changes the dispatch target without rebuilding this class.
  			case_output = ((IFn)(HighlightScoreCardsVar.getRawRoot())).invoke(anim_map, area);
  		}
  		break;
  	case 1: // :card-anim/deck-with-flip
  		if (anim_type == (Object)DeckWithFlipKey) {
  			// The anim map goes in as the first argument, which is the flip_info of the
  			// deck-with-flip transform.
  			case_output = ((IFn)(DeckWithFlipVar.getRawRoot())).invoke(anim_map, area);
  		}
  		break;
  	case 3: // :card-anim/init-deck
  		if (anim_type == (Object)InitDeckKey) {
  			// The init-deck transform needs no anim data, so only the area is passed.
  			case_output = ((IFn)(AsInitAreaVar.getRawRoot())).invoke(area);
  		}
  		break;
  	case 4: // :card-anim/update-card-area
  		if (anim_type == (Object)UpdateCardAreaKey) {
  			case_output = ((IFn)(UpdateCardAreaVar.getRawRoot())).invoke(anim_map, area);
  		}
  		break;
  	case 6: // :card-anim/move-area
  		if (anim_type == (Object)MoveAreaKey) {
  			case_output = ((IFn)(MoveAreaVar.getRawRoot())).invoke(anim_map, area);
  		}
  		break;
  	case 7: // :card-anim/clear-highlight
  		if (anim_type == (Object)ClearHighlightKey) {
  			// Clearing uses no anim data either, so it also receives only the area.
  			case_output = ((IFn)(ClearHighlightVar.getRawRoot())).invoke(area);
  		}
  		break;
  	}
  	// default
  	return case_output;
  }
  public override bool HasArity(int arity) {
    switch(arity) {
      case 2: 
        return true;
    }
    return false;
  }
}

/// <summary>
/// Function over the map M that returns (get M k). FlipDeckGrouper uses it with mapcat to read
/// groups in a chosen key order, and a missing key gives nil.
/// </summary>
public class Fn_get_from : AFunction {
  internal Object M;
  public override Object invoke(Object k) {
    return RT.get(M, k);
  }
  public override bool HasArity(int arity) {
    // Only one-argument calls are declared.
    return arity == 1;
  }
}
