/*
 * Turns game settings into a dealt starting state. The settings, a map or a seq of alternating
 * keys and values, are laid over default-rules. Their counts and card lists are renamed to
 * gen-deck's option keys, overridden by any :deal map and stripped of nil values before gen-deck
 * deals. SetOfLookupFn then reads one hand per player position, and the deal inputs are removed
 * from the returned state.
 */
using System;
using clojure.lang;
public class StartingStateBuilderFn : AFunction {
	/// <summary>
	/// Keywords and vars are interned once, when the class initializes; vars are read through
	/// getRawRoot on each call, so a redefined root takes effect without reloading this class.
	/// </summary>
	internal static Keyword DealKeyword;
	internal static Keyword CustomStrCardsKeyword;
	internal static Keyword DeckKeyword;
	internal static Keyword BottomCardsKeyword;
	internal static Keyword NextPosKeyword;
	internal static Keyword AdminPosKeyword;
	internal static Keyword DecksNumKeyword;
	internal static Keyword NbDecksKeyword;
	internal static Keyword NbPlayersKeyword;
	internal static Keyword PlayerCardsKeyword;
	internal static Keyword BottomCardsNumKeyword;
	internal static Keyword CardOrderKeyword;
	internal static Keyword NextActKeyword;
	internal static Keyword AssignStrategyKeyword;
	internal static Keyword AssignStrCardsKeyword;
	internal static Keyword NbBottomCardsKeyword;
	internal static Keyword PlayersNumKeyword;
	internal static Var SetVar;
	internal static Var MergeVar;
	internal static Var MapvVar;
	internal static Var CardOrderVar;
	internal static Var GenDeckVar;
	internal static Var AssocVar;
	internal static Var DefaultRulesVar;
	internal static Var SeqVar;
	internal static Var DissocVar;
	internal static Var IsSeqVar;
	internal static Var RangeVar;
  /// <summary>
  /// Only the (state move) call is accepted; invoke never reads move.
  /// </summary>
  public override bool HasArity(int n) {
    if (n != 2) {
      return false;
    }
    return true;
  }
	static StartingStateBuilderFn() {
		DealKeyword = Keyword.intern((String)null, "deal");
		CustomStrCardsKeyword = Keyword.intern((String)null, "custom-str-cards");
		DeckKeyword = Keyword.intern((String)null, "deck");
		BottomCardsKeyword = Keyword.intern((String)null, "bottom-cards");
		NextPosKeyword = Keyword.intern((String)null, "next-pos");
		AdminPosKeyword = Keyword.intern((String)null, "admin-pos");
		DecksNumKeyword = Keyword.intern((String)null, "decks-num");
		NbDecksKeyword = Keyword.intern((String)null, "nb-decks");
		NbPlayersKeyword = Keyword.intern((String)null, "nb-players");
		PlayerCardsKeyword = Keyword.intern((String)null, "player-cards");
		BottomCardsNumKeyword = Keyword.intern((String)null, "bottom-cards-num");
		CardOrderKeyword = Keyword.intern((String)null, "card-order");
		NextActKeyword = Keyword.intern((String)null, "next-act");
		AssignStrategyKeyword = Keyword.intern((String)null, "assign-strategy");
		AssignStrCardsKeyword = Keyword.intern((String)null, "assign-str-cards");
		NbBottomCardsKeyword = Keyword.intern((String)null, "nb-bottom-cards");
		PlayersNumKeyword = Keyword.intern((String)null, "players-num");
		SetVar = RT.var("clojure.core", "set");
		MergeVar = RT.var("clojure.core", "merge");
		MapvVar = RT.var("clojure.core", "mapv");
		CardOrderVar = RT.var("nornerio.eqw.core", "card-order");
		GenDeckVar = RT.var("norsavel.poker-utils.gen", "gen-deck");
		AssocVar = RT.var("clojure.core", "assoc");
		DefaultRulesVar = RT.var("nornerio.eqw.starting", "default-rules");
		SeqVar = RT.var("clojure.core", "seq");
		DissocVar = RT.var("clojure.core", "dissoc");
		IsSeqVar = RT.var("clojure.core", "seq?");
		RangeVar = RT.var("clojure.core", "range");
	}
  public StartingStateBuilderFn() {}
  /// <summary>
  /// Passed to gen-deck under the same key as in the state, but the final dissoc leaves it in the
  /// returned state.
  /// </summary>
  internal static readonly Keyword RemoveStrCardsKeyword = Keyword.intern((String)null, "remove-str-cards");
  /// <summary>
  /// Deals: the state over default-rules gives the deck, player and bottom-card counts and the
  /// custom, assigned, fixed or removed cards for gen-deck (extra gen-deck options under :deal); the hands
  /// become sets by position, the bottom cards a set, the card order is computed, and the admin
  /// acts next.
  /// </summary>
  public override Object invoke(Object rawState, Object move) {
    Object isSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(rawState);
    // A seq such as (:players-num 4 :decks-num 2) is first paired into a hash map; either way, the
    // settings win over default-rules wherever both set a key.
    Object state = ((IFn)MergeVar.getRawRoot()).invoke(DefaultRulesVar.getRawRoot(), (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(rawState)) : rawState);
    Object playersNum = RT.get(state, PlayersNumKeyword);
    // State keys are renamed for gen-deck: :decks-num 2 becomes :nb-decks 2, :players-num becomes
    // :nb-players, and :bottom-cards-num becomes :nb-bottom-cards. Merging :deal last lets it
    // override any of them, and a nil :deal adds nothing.
    Object opts = ((IFn)MergeVar.getRawRoot()).invoke(RT.mapUniqueKeys(NbDecksKeyword, RT.get(state, DecksNumKeyword), NbPlayersKeyword, playersNum, NbBottomCardsKeyword, RT.get(state, BottomCardsNumKeyword), DeckKeyword, RT.get(state, DeckKeyword), CustomStrCardsKeyword, RT.get(state, CustomStrCardsKeyword), AssignStrCardsKeyword, RT.get(state, AssignStrCardsKeyword), AssignStrategyKeyword, RT.get(state, AssignStrategyKeyword), RemoveStrCardsKeyword, RT.get(state, RemoveStrCardsKeyword)), RT.get(state, DealKeyword));
    // Options the state leaves unset are left out, so gen-deck uses its own defaults for them.
    IPersistentMap given = PersistentArrayMap.EMPTY;
    for (ISeq e = RT.seq(opts); e != null; e = e.next()) {
      IMapEntry entry = (IMapEntry)e.first();
      // Only nil is dropped, so false passes through. A :deal entry set to nil removes its option:
      // :deal {:deck nil} makes gen-deck ignore the state's :deck.
      if (entry.val() != null) given = given.assoc(entry.key(), entry.val());
    }
    // Only :player-cards and :bottom-cards are read from gen-deck's result.
    Object dealt = ((IFn)GenDeckVar.getRawRoot()).invoke(given);
    SetOfLookupFn handOf = new SetOfLookupFn();
    handOf.LookupKey = RT.get(dealt, PlayerCardsKeyword);
    // Mapping over (range players-num) gives exactly players-num hands, e.g. 4 players yield
    // positions 0 to 3, and a missing hand becomes an empty set. card-order receives the merged
    // settings, not the dealt state, and the admin position moves next.
    Object dealtState = ((IFn)AssocVar.getRawRoot()).invoke(state, PlayerCardsKeyword, ((IFn)MapvVar.getRawRoot()).invoke(handOf, ((IFn)RangeVar.getRawRoot()).invoke(playersNum)), BottomCardsKeyword, ((IFn)SetVar.getRawRoot()).invoke(RT.get(dealt, BottomCardsKeyword)), CardOrderKeyword, ((IFn)CardOrderVar.getRawRoot()).invoke(state), NextPosKeyword, RT.get(state, AdminPosKeyword));
    // Any pending act is cleared, along with the deck, custom and assigned cards, assign strategy
    // and :deal settings.
    return ((IFn)DissocVar.getRawRoot()).invoke(dealtState, NextActKeyword, DeckKeyword, CustomStrCardsKeyword, AssignStrCardsKeyword, AssignStrategyKeyword, DealKeyword);
  }
}
