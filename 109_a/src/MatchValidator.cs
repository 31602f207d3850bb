/// <summary>
/// Decides whether cards satisfy a match's :cards-cond through three count checks, returning false
/// at the first that fails. First, the :filter conditions must number as many as the cards. Second,
/// the cards accepted by a MapLookupFunction over universalCards must number as many as the
/// :replace conditions. Third, folding RemoveCandidateFunction over the :filter conditions,
/// starting from {:valid-cards [] :candidate (set cards)}, must leave as many :valid-cards as
/// cards. invokeTyped does the work for typed callers, and invoke boxes its result for Clojure
/// callers.
/// </summary>
public class MatchValidator : clojure.lang.AFunction, Magic.Function<bool, object, object, object> {
  internal static clojure.lang.Keyword StartLineKey;
  internal static clojure.lang.Keyword SourceSpanKey;
  internal static clojure.lang.Keyword CandidateKey;
  internal static clojure.lang.Keyword ReplaceKey;
  internal static clojure.lang.Keyword EndColumnKey;
  internal static clojure.lang.Keyword ColumnKey;
  internal static clojure.lang.Keyword FilterKey;
  internal static clojure.lang.Keyword LineKey;
  internal static clojure.lang.Keyword EndLineKey;
  internal static clojure.lang.Keyword StartColumnKey;
  internal static clojure.lang.Keyword ValidCardsKey;
  internal static clojure.lang.Keyword CardsCondKey;
  internal static clojure.lang.Var DisjVar;
  internal static clojure.lang.Var EqualsVar;
  internal static clojure.lang.Var SetVar;
  internal static clojure.lang.Var CountVar;
  internal static clojure.lang.Var FilterVar;
  internal static clojure.lang.Var SubMapVar;
  internal static clojure.lang.Var SeqPredVar;
  internal static clojure.lang.Var UpdateVar;
  internal static clojure.lang.Var ReduceVar;
  internal static clojure.lang.Var ConjVar;
  internal static clojure.lang.Var ReducedVar;
  internal static clojure.lang.Var GetInVar;
  internal static clojure.lang.Var FirstVar;
  internal static clojure.lang.Var SeqVar;

  static MatchValidator() {
    StartLineKey = clojure.lang.Keyword.intern(((string)null), "start-line");
    SourceSpanKey = clojure.lang.Keyword.intern(((string)null), "source-span");
    CandidateKey = clojure.lang.Keyword.intern(((string)null), "candidate");
    ReplaceKey = clojure.lang.Keyword.intern(((string)null), "replace");
    EndColumnKey = clojure.lang.Keyword.intern(((string)null), "end-column");
    ColumnKey = clojure.lang.Keyword.intern(((string)null), "column");
    FilterKey = clojure.lang.Keyword.intern(((string)null), "filter");
    LineKey = clojure.lang.Keyword.intern(((string)null), "line");
    EndLineKey = clojure.lang.Keyword.intern(((string)null), "end-line");
    StartColumnKey = clojure.lang.Keyword.intern(((string)null), "start-column");
    ValidCardsKey = clojure.lang.Keyword.intern(((string)null), "valid-cards");
    CardsCondKey = clojure.lang.Keyword.intern(((string)null), "cards-cond");
    DisjVar = clojure.lang.RT.@var("clojure.core", "disj");
    EqualsVar = clojure.lang.RT.@var("clojure.core", "=");
    SetVar = clojure.lang.RT.@var("clojure.core", "set");
    CountVar = clojure.lang.RT.@var("clojure.core", "count");
    FilterVar = clojure.lang.RT.@var("clojure.core", "filter");
    SubMapVar = clojure.lang.RT.@var("nornerio.gd.combination", "sub-map?");
    SeqPredVar = clojure.lang.RT.@var("clojure.core", "seq?");
    UpdateVar = clojure.lang.RT.@var("clojure.core", "update");
    ReduceVar = clojure.lang.RT.@var("clojure.core", "reduce");
    ConjVar = clojure.lang.RT.@var("clojure.core", "conj");
    ReducedVar = clojure.lang.RT.@var("clojure.core", "reduced");
    GetInVar = clojure.lang.RT.@var("clojure.core", "get-in");
    FirstVar = clojure.lang.RT.@var("clojure.core", "first");
    SeqVar = clojure.lang.RT.@var("clojure.core", "seq");
  }

  public MatchValidator() {}

  public bool invokeTyped(object cards, object match, object universalCards) {
    // get-in gives nil when :cards-cond or the inner key is absent, and count of nil is 0.
    object filterConds = ( (clojure.lang.IFn) (object) GetInVar .getRawRoot()) .invoke(match, (clojure.lang.APersistentVector) (object) clojure.lang.RT.vector(new object[] {CardsCondKey, FilterKey}));
    object replaceConds = ( (clojure.lang.IFn) (object) GetInVar .getRawRoot()) .invoke(match, (clojure.lang.APersistentVector) (object) clojure.lang.RT.vector(new object[] {CardsCondKey, ReplaceKey}));
    // Example: empty cards with no conditions pass all three checks, since every count is 0 and
    // reducing over nil returns the initial state with an empty :valid-cards.
    bool sameCount = clojure.lang.RT.count(filterConds) == clojure.lang.RT.count(cards);
    bool result;
    if (! sameCount) {
      result = sameCount;
    } else {
      int replaceCount = clojure.lang.RT.count(replaceConds);
      clojure.lang.IFn filter = (clojure.lang.IFn) (object) FilterVar .getRawRoot();
      MapLookupFunction lookup = new MapLookupFunction();
      lookup.TargetMap = universalCards;
      // Only counts are compared here. Which cards pass the filter is not checked against the
      // :replace conditions themselves.
      bool universalMatches = replaceCount == clojure.lang.RT.count((object) filter.invoke((object) lookup, cards));
      // The candidate set is built from cards, so duplicate cards collapse in it, while the final
      // comparison still uses the full count of cards.
      result = universalMatches ? clojure.lang.RT.count((object) ( (clojure.lang.IFn) (object) ValidCardsKey) .invoke((object) ( (clojure.lang.IFn) (object) ReduceVar .getRawRoot()) .invoke((object) ( (clojure.lang.IObj) (object) ( (clojure.lang.IObj) (object) new RemoveCandidateFunction())) .withMeta((clojure.lang.IPersistentMap) (object) (clojure.lang.APersistentMap) (object) clojure.lang.RT.mapUniqueKeys(new object[] {LineKey, (object) 216, ColumnKey, (object) 25, SourceSpanKey, (clojure.lang.APersistentMap) (object) clojure.lang.RT.mapUniqueKeys(new object[] {StartLineKey, (object) 216, StartColumnKey, (object) 25, EndLineKey, (object) 220, EndColumnKey, (object) 43})})), (object) (clojure.lang.APersistentMap) (object) clojure.lang.RT.mapUniqueKeys(new object[] {ValidCardsKey, clojure.lang.PersistentVector.EMPTY, CandidateKey, ( (clojure.lang.IFn) (object) SetVar .getRawRoot()) .invoke(cards)}), filterConds))) == clojure.lang.RT.count(cards) : universalMatches;
    }
    // result is already a bool here, so booleanCast only passes it through.
    return clojure.lang.RT.booleanCast(result);
  }

  /// <summary>
  /// Boxes the typed result as the shared True or False constants, so Clojure callers such as
  /// MatchTypeConverter get a boolean object.
  /// </summary>
  public override object invoke(object cards, object match, object universalCards) {
    return invokeTyped(cards, match, universalCards) ? (object) Magic.Constants.True : (object) Magic.Constants.False;
  }

  public override bool HasArity(int arity) {
    if (arity != 3) {
      return false;
    }
    return true;
  }
}
