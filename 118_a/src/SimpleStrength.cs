/*
 * Scores a group of cards as the sum of per-card values from RankDistance plus 100 for each pair
 * found by pairs. RankDistance is given the state and a base that is one above the highest value
 * in the state's :card-order map.
 */
using clojure.lang;
using Magic;

public class SimpleStrength : AFunction
{
  internal static Keyword CardOrderKeyword;
  internal static Var CardRankVar;
  internal static Var PairsVar;
  internal static Var MaxVar;
  internal static Var SubtractVar;
  internal static Var ValsVar;
  internal static Var ReduceVar;
  internal static Var MapVar;
  internal static Var CountVar;
  internal static Var AddVar;
  internal static Var MultiplyVar;
  
  static SimpleStrength() {
    CardOrderKeyword = Keyword.intern(null, "card-order");
    CardRankVar = RT.var("nornerio.eqw.core", "card-rank");
    PairsVar = RT.var("nornerio.eqw.core", "pairs");
    MaxVar = RT.var("clojure.core", "max");
    SubtractVar = RT.var("clojure.core", "-");
    ValsVar = RT.var("clojure.core", "vals");
    ReduceVar = RT.var("clojure.core", "reduce");
    MapVar = RT.var("clojure.core", "map");
    CountVar = RT.var("clojure.core", "count");
    AddVar = RT.var("clojure.core", "+");
    MultiplyVar = RT.var("clojure.core", "*");
  }
  
  public override object invoke(object state, object cards){
    // With :card-order values up to 14, card_strength is 15. An empty map makes reduce call max
    // with no arguments, which throws.
    object card_strength = ((IFn)AddVar.getRawRoot()).invoke(1L, ((IFn)ReduceVar.getRawRoot()).invoke(MaxVar.getRawRoot(), ((IFn)ValsVar.getRawRoot()).invoke(((IFn)CardOrderKeyword).invoke(state))));
    object strength_map = new RankDistance() { BaseRank = card_strength, state = state };
    int pair_count = RT.count(((IFn)PairsVar.getRawRoot()).invoke(cards));
    // An empty card group sums to 0 before the pair bonus is added; two pairs add 200.
    return ((IFn)AddVar.getRawRoot()).invoke(((IFn)ReduceVar.getRawRoot()).invoke(AddVar.getRawRoot(), ((IFn)MapVar.getRawRoot()).invoke(strength_map, cards)), pair_count * 100L);
  }

  public override bool HasArity(int arity) {
    return arity == 2;
  }
}
