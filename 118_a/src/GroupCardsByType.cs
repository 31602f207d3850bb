/*
 * Splits a hand into tractors, pairs and leftover singles. The groupings from all-types-cards are
 * reduced to non-overlapping tractors first, and their cards are removed from the hand. The
 * remaining cards are then paired, and whatever is left unpaired becomes the singles set. The
 * result is a map with :tractors, :pairs and :singles.
 */
using System;
using clojure.lang;
using Magic;

public class GroupCardsByType : AFunction
{
  internal static Keyword TractorsKey;
  internal static Keyword SingleKey;
  internal static Keyword SinglesKey;
  internal static Keyword PairsKey;
  internal static Keyword TractorKey;
  internal static Var PairsVar;
  internal static Var SetVar;
  internal static Var RemoveSubTractorVar;
  internal static Var ApplyVar;
  internal static Var AllTypesCardsVar;
  internal static Var SecondVar;
  internal static Var IdentityVar;
  internal static Var RemoveVar;
  internal static Var DissocVar;
  internal static Var UnionVar;
  internal static Var MapcatVar;
  
  static GroupCardsByType() {
    TractorsKey = Keyword.intern(null, "tractors");
    SingleKey = Keyword.intern(null, "single");
    SinglesKey = Keyword.intern(null, "singles");
    PairsKey = Keyword.intern(null, "pairs");
    TractorKey = Keyword.intern(null, "tractor");
    PairsVar = RT.var("nornerio.eqw.core", "pairs");
    SetVar = RT.var("clojure.core", "set");
    RemoveSubTractorVar = RT.var("nornerio.eqw.core", "remove-sub-tractor");
    ApplyVar = RT.var("clojure.core", "apply");
    AllTypesCardsVar = RT.var("nornerio.eqw.core", "all-types-cards");
    SecondVar = RT.var("clojure.core", "second");
    IdentityVar = RT.var("clojure.core", "identity");
    RemoveVar = RT.var("clojure.core", "remove");
    DissocVar = RT.var("clojure.core", "dissoc");
    UnionVar = RT.var("clojure.set", "union");
    MapcatVar = RT.var("clojure.core", "mapcat");
  }
  
  public APersistentMap invokeTyped(object state, object cards){
    var pairs = ((IFn)AllTypesCardsVar.getRawRoot()).invoke(state, cards);
    // Drops the :single entry and the [:tractor 1] entry. mapcat second then concatenates the
    // values of the remaining map entries into one sequence of candidate tractors before overlaps
    // are removed.
    var tractors = ((IFn)RemoveSubTractorVar.getRawRoot()).invoke(((IFn)MapcatVar.getRawRoot()).invoke(SecondVar.getRawRoot(), ((IFn)DissocVar.getRawRoot()).invoke(pairs, SingleKey, RT.vector(TractorKey, 1L))));
    // Union of all kept tractors; with no tractors, calling union with no arguments yields an
    // empty set, so nothing is removed below.
    var all_combinations = ((IFn)ApplyVar.getRawRoot()).invoke(UnionVar.getRawRoot(), tractors);
    // The set acts as the predicate, so every card that belongs to a kept tractor is dropped from
    // the hand before pairing.
    var remaining_cards = ((IFn)RemoveVar.getRawRoot()).invoke(all_combinations, cards);
    var pairs_all_combinations = ((IFn)PairsVar.getRawRoot()).invoke(remaining_cards);
    var single_cards = ((IFn)MapcatVar.getRawRoot()).invoke(IdentityVar.getRawRoot(), pairs_all_combinations);
    // Singles are the remaining cards that appear in no pair, collected into a set.
    return ((APersistentMap)(RT.mapUniqueKeys(new Object[] {TractorsKey, tractors, PairsKey, pairs_all_combinations, SinglesKey, ((IFn)SetVar.getRawRoot()).invoke(((IFn)RemoveVar.getRawRoot()).invoke(((IFn)SetVar.getRawRoot()).invoke(single_cards), remaining_cards))})));
  }

  public override object invoke(object state, object cards){
    return invokeTyped(state, cards);
  }

  public override bool HasArity(int arity) {
    return arity == 2;
  }
}
