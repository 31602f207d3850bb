/// <summary>
/// Computes one numeric score for a combination map as 10000 × the rank of its :type + 100 × :level
/// + :point, so scores order first by type, then level, then point. Ranks run pass 0, single 1,
/// pair 2, triple 3, straight 4, full-house 5, connected-pairs 6, connected-triples 7 and bomb 8,
/// with unplayable at -1, below pass.
/// </summary>
public class CombinationScorer : clojure.lang.AFunction {
  internal static clojure.lang.Keyword FullHouseKey;
  internal static clojure.lang.Keyword SingleKey;
  internal static clojure.lang.Keyword PairKey;
  internal static clojure.lang.Keyword TypeKey;
  internal static clojure.lang.Keyword LevelKey;
  internal static clojure.lang.Keyword StraightKey;
  internal static clojure.lang.Keyword UnplayableKey;
  internal static clojure.lang.Keyword ConnectedTriplesKey;
  internal static clojure.lang.Keyword TripleKey;
  internal static clojure.lang.Keyword PointKey;
  internal static clojure.lang.Keyword ConnectedPairsKey;
  internal static clojure.lang.Keyword PassKey;
  internal static clojure.lang.Keyword BombKey;
  internal static clojure.lang.Var MultiplyVar;
  internal static clojure.lang.Var SeqPredVar;
  internal static clojure.lang.Var AddVar;
  internal static clojure.lang.Var SeqVar;

  static CombinationScorer() {
    FullHouseKey = clojure.lang.Keyword.intern(((string)null), "full-house");
    SingleKey = clojure.lang.Keyword.intern(((string)null), "single");
    PairKey = clojure.lang.Keyword.intern(((string)null), "pair");
    TypeKey = clojure.lang.Keyword.intern(((string)null), "type");
    LevelKey = clojure.lang.Keyword.intern(((string)null), "level");
    StraightKey = clojure.lang.Keyword.intern(((string)null), "straight");
    UnplayableKey = clojure.lang.Keyword.intern(((string)null), "unplayable");
    ConnectedTriplesKey = clojure.lang.Keyword.intern(((string)null), "connected-triples");
    TripleKey = clojure.lang.Keyword.intern(((string)null), "triple");
    PointKey = clojure.lang.Keyword.intern(((string)null), "point");
    ConnectedPairsKey = clojure.lang.Keyword.intern(((string)null), "connected-pairs");
    PassKey = clojure.lang.Keyword.intern(((string)null), "pass");
    BombKey = clojure.lang.Keyword.intern(((string)null), "bomb");
    MultiplyVar = clojure.lang.RT.@var("clojure.core", "*");
    SeqPredVar = clojure.lang.RT.@var("clojure.core", "seq?");
    AddVar = clojure.lang.RT.@var("clojure.core", "+");
    SeqVar = clojure.lang.RT.@var("clojure.core", "seq");
  }

  public CombinationScorer() {}

  public override object invoke(object combinationArg) {
    object combination = combinationArg;
    object isSeq = ((clojure.lang.IFn) (object) SeqPredVar.getRawRoot()) .invoke(combination);
    // A seq argument is read as keyword arguments and turned into a map before the :type, :level
    // and :point lookups.
    object combinationMap = (isSeq is bool ? (bool) isSeq : isSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq) (object) ((clojure.lang.IFn) (object) SeqVar.getRawRoot()) .invoke((clojure.lang.ISeq) combination)) : combination;
    object type = clojure.lang.RT.@get(combinationMap, (object) TypeKey);
    object level = clojure.lang.RT.@get(combinationMap, (object) LevelKey);
    object point = clojure.lang.RT.@get(combinationMap, (object) PointKey);
    // The keyword map is called as a function on the type, so a :type missing from this table
    // looks up nil; only these ten keywords get a rank.
    clojure.lang.APersistentMap typeRanks = (clojure.lang.APersistentMap) (object) clojure.lang.RT.mapUniqueKeys(new object[] {FullHouseKey, (object) 5L, SingleKey, (object) 1L, PairKey, (object) 2L, StraightKey, (object) 4L, UnplayableKey, (object) (-1L), ConnectedTriplesKey, (object) 7L, TripleKey, (object) 3L, ConnectedPairsKey, (object) 6L, PassKey, (object) 0L, BombKey, (object) 8L});
    // Example: {:type :pair :level 3 :point 12} scores 2 × 10000 + 3 × 100 + 12 = 20312. Type
    // outranks level and point only while 100 × level + point stays between 0 and 9999, and level
    // outranks point only while point stays between 0 and 99.
    return ( (clojure.lang.IFn) (object) AddVar.getRawRoot()) .invoke((object) ( (clojure.lang.IFn) (object) MultiplyVar.getRawRoot()) .invoke((object) 10000L, (object) ((clojure.lang.IFn) (object) typeRanks).invoke(type)), (object) ( (clojure.lang.IFn) (object) MultiplyVar.getRawRoot()) .invoke((object) 100L, level), point);
  }

  /// <summary>
  /// Only arity 1 is reported as supported.
  /// </summary>
  public override bool HasArity(int arity) {
    if (arity != 1) {
      return false;
    }
    return true;
  }
}
