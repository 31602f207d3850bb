/*
 * Generates candidate five-card full-house combinations and runs the per-type card search over a
 * list of combination types, as AFunction subclasses that call Clojure vars through their current
 * roots. FindTypesCardsFunction first pre-processes the cards against the universal cards. It then
 * mapcats a TypeCardsFinder closure over the combination types and hands the joined results to
 * filter-valid-types. TypeCardsFinder forwards each type to the find-type-cards multimethod, for
 * which FullHouseFinder is registered as the :full-house method.
 */
using clojure.lang;
using Magic;

public class FullHouseFinder:AFunction
{
  internal static Keyword FullHouseKey;

  internal static Keyword NumKey;

  internal static Var MapcatVar;

  internal static Var EqualsVar;

  internal static Var SetVar;

  internal static Var SortByVar;

  internal static Var CountVar;

  internal static Var CartesianProductVar;

  internal static Var FilterVar;

  internal static Var VerifyCardsTypesVar;

  internal static Var MapVar;

  internal static Var ConcatVar;

  internal static Var DistinctVar;

  internal static Var ApplyVar;

  internal static Var SameNumWithUniversalCombiVar;

  public FullHouseFinder()
  {
	}
  static FullHouseFinder()
  {
    FullHouseKey = Keyword.intern(null, "full-house");
    NumKey = Keyword.intern(null, "num");
    MapcatVar = RT.var("clojure.core", "mapcat");
    EqualsVar = RT.var("clojure.core", "=");
    SetVar = RT.var("clojure.core", "set");
    SortByVar = RT.var("clojure.core", "sort-by");
    CountVar = RT.var("clojure.core", "count");
    CartesianProductVar = RT.var("clojure.math.combinatorics", "cartesian-product");
    FilterVar = RT.var("clojure.core", "filter");
    VerifyCardsTypesVar = RT.var("nornerio.gd.combination.type", "verify-cards-types");
    MapVar = RT.var("clojure.core", "map");
    ConcatVar = RT.var("clojure.core", "concat");
    DistinctVar = RT.var("clojure.core", "distinct");
    ApplyVar = RT.var("clojure.core", "apply");
    SameNumWithUniversalCombiVar = RT.var("nornerio.gd.combination.type", "same-num-with-universal-combi");
  }

  /// <summary>
  /// Read inside out: the results of same-num-with-universal-combi for 3 and for 2 are crossed by
  /// cartesian-product, each pair is joined by ConcatSequencesFunction and turned into a set,
  /// distinct drops repeated sets, FiveCardsPredicate filters them, SortByNumFunction is mapped
  /// over the rest, and a FullHouseVerifier holding the universal cards is mapcat over those. A
  /// final distinct removes repeats among its outputs. With 2 results for 3 and 3 for 2, six pairs
  /// enter; every step is lazy until consumed.
  /// </summary>
  public override object invoke(object combiType, object cards, object universalCards)
  {
    return ((IFn)DistinctVar.getRawRoot()).invoke(((IFn)MapcatVar.getRawRoot()).invoke(new FullHouseVerifier
    {
	  Context = universalCards}
	, ((IFn)MapVar.getRawRoot()).invoke(new SortByNumFunction(), ((IFn)FilterVar.getRawRoot()).invoke(new FiveCardsPredicate(), ((IFn)DistinctVar.getRawRoot()).invoke(((IFn)MapVar.getRawRoot()).invoke(SetVar.getRawRoot(), ((IFn)MapVar.getRawRoot()).invoke(new ConcatSequencesFunction(), ((IFn)CartesianProductVar.getRawRoot()).invoke(((IFn)SameNumWithUniversalCombiVar.getRawRoot()).invoke(cards, 3L), ((IFn)SameNumWithUniversalCombiVar.getRawRoot()).invoke(cards, 2L)))))))));
  }

  public override bool HasArity(int arity)
  {
    switch (arity)
    {
      case 3:
        return true;
      default:
        return false;
    }
  }
}

/// <summary>
/// Closure used by mapcat; both fields must be set before invoke, which passes them unchanged as
/// the second and third arguments of find-type-cards.
/// </summary>
public class TypeCardsFinder:AFunction
{
  internal static Var FindTypeCardsVar;

  internal object Cards;

  internal object CombiTypes;

  public TypeCardsFinder()
  {
	}
  static TypeCardsFinder()
  {
    FindTypeCardsVar = RT.var("nornerio.gd.combination.type", "find-type-cards");
  }

  public override object invoke(object combiType)
  {
	return ((IFn)FindTypeCardsVar.getRawRoot()).invoke(combiType, Cards, CombiTypes);
  }

  public override bool HasArity(int arity)
  {
    switch (arity)
    {
      case 1:
        return true;
      default:
        return false;
    }
  }
}

public class FindTypesCardsFunction:AFunction
{
  internal static Var MapcatVar;

  internal static Var FindTypeCardsVar;

  internal static Var PreProcessCardsVar;

  internal static Var FilterValidTypesVar;

  public FindTypesCardsFunction()
  {
	}
  static FindTypesCardsFunction()
  {
    MapcatVar = RT.var("clojure.core", "mapcat");
    FindTypeCardsVar = RT.var("nornerio.gd.combination.type", "find-type-cards");
    PreProcessCardsVar = RT.var("nornerio.gd.combination.type", "pre-process-cards");
    FilterValidTypesVar = RT.var("nornerio.gd.combination.type", "filter-valid-types");
  }

  public override object invoke(object cards, object combiTypes, object universalCards)
  {
	// Runs first because the finder built below captures this result rather than the raw cards.
	object processed = ((IFn)PreProcessCardsVar.getRawRoot()).invoke(cards, universalCards);
	// CombiTypes receives the universal cards, so find-type-cards gets type, processed cards and
	// universal cards in the same order FullHouseFinder.invoke takes them.
	object ai = ((IFn)FilterValidTypesVar.getRawRoot()).invoke(((IFn)MapcatVar.getRawRoot()).invoke(new TypeCardsFinder
    {
	  Cards = processed
	  , CombiTypes = universalCards}
	, combiTypes));
	return ai;
  }

  public override bool HasArity(int arity)
  {
    switch (arity)
    {
      case 3:
        return true;
      default:
        return false;
    }
  }
}
