/// <summary>
/// Acts as a two-argument reducing step that turns one [pattern replacement] pair into a replaced
/// card. From the state map it takes the :candidate set and :deck-id, and picks the first candidate
/// that sub-map? accepts against the pattern. It then builds a new card with gen-card from the deck
/// id and from the suit and number of the replacement merged over the Mode suit. It returns the
/// state with that [old new] vector conj'd onto :replace-pair, the old card removed from
/// :candidate, and :deck-id incremented. Mode must be set before the first call; MatchTypeConverter
/// sets it and drives the reduction.
/// </summary>
public class CardPairReplacer : clojure.lang.AFunction {
  internal static clojure.lang.Keyword SuitKey;
  internal static clojure.lang.Keyword NumKey;
  internal static clojure.lang.Keyword CandidateKey;
  internal static clojure.lang.Keyword DeckIdKey;
  internal static clojure.lang.Keyword ReplacePairKey;
  internal static clojure.lang.Var DisjVar;
  internal static clojure.lang.Var IncVar;
  internal static clojure.lang.Var NthVar;
  internal static clojure.lang.Var FilterVar;
  internal static clojure.lang.Var SubMapVar;
  internal static clojure.lang.Var SeqPredVar;
  internal static clojure.lang.Var UpdateVar;
  internal static clojure.lang.Var ConjVar;
  internal static clojure.lang.Var GenCardVar;
  internal static clojure.lang.Var FirstVar;
  internal static clojure.lang.Var SeqVar;
  internal static clojure.lang.Var MergeVar;
  /// <summary>
  /// Default suit for generated cards. A :suit in the replacement map overrides it, because the
  /// replacement is merged second.
  /// </summary>
  internal clojure.lang.Keyword Mode;

  static CardPairReplacer() {
    SuitKey = clojure.lang.Keyword.intern(((string)null), "suit");
    NumKey = clojure.lang.Keyword.intern(((string)null), "num");
    CandidateKey = clojure.lang.Keyword.intern(((string)null), "candidate");
    DeckIdKey = clojure.lang.Keyword.intern(((string)null), "deck-id");
    ReplacePairKey = clojure.lang.Keyword.intern(((string)null), "replace-pair");
    DisjVar = clojure.lang.RT.@var("clojure.core", "disj");
    IncVar = clojure.lang.RT.@var("clojure.core", "inc");
    NthVar = clojure.lang.RT.@var("clojure.core", "nth");
    FilterVar = clojure.lang.RT.@var("clojure.core", "filter");
    SubMapVar = clojure.lang.RT.@var("nornerio.gd.combination", "sub-map?");
    SeqPredVar = clojure.lang.RT.@var("clojure.core", "seq?");
    UpdateVar = clojure.lang.RT.@var("clojure.core", "update");
    ConjVar = clojure.lang.RT.@var("clojure.core", "conj");
    GenCardVar = clojure.lang.RT.@var("nornerio.gd.combination.type", "gen-card");
    FirstVar = clojure.lang.RT.@var("clojure.core", "first");
    SeqVar = clojure.lang.RT.@var("clojure.core", "seq");
    MergeVar = clojure.lang.RT.@var("clojure.core", "merge");
  }

  public CardPairReplacer() {}

  public override object invoke(object stateArg, object pairArg) {
    object state = stateArg;
    object isSeq = ((clojure.lang.IFn) (object) SeqPredVar .getRawRoot()) .invoke(state);
    // A seq state is read as keyword arguments and rebuilt as a hash map, so the :candidate and
    // :deck-id lookups work on either form.
    object stateMap = (isSeq is bool ? (bool) isSeq : isSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq) (object) ((clojure.lang.IFn) (object) SeqVar .getRawRoot()) .invoke((clojure.lang.ISeq) state)) : state;
    object wholeState = stateMap;
    object candidates = clojure.lang.RT.@get(stateMap, (object) CandidateKey);
    object deckId = clojure.lang.RT.@get(stateMap, (object) DeckIdKey);
    object pair = pairArg;
    // nth with a nil default means a pair shorter than two items yields nil for the missing
    // pattern or replacement instead of throwing.
    object pattern = ( (clojure.lang.IFn) (object) NthVar .getRawRoot()) .invoke(pair, (object) 0L, (object) null);
    object replacement = ( (clojure.lang.IFn) (object) NthVar .getRawRoot()) .invoke(pair, (object) 1L, (object) null);
    clojure.lang.IFn first = (clojure.lang.IFn) (object) FirstVar .getRawRoot();
    clojure.lang.IFn filter = (clojure.lang.IFn) (object) FilterVar .getRawRoot();
    SubMapMatcher matcher = new SubMapMatcher();
    matcher.Pattern = pattern;
    // Takes the first match in the candidate set's iteration order. With no match, matchedCard is
    // nil, disj leaves :candidate unchanged, and [nil new-card] is still appended.
    object matchedCard = first.invoke((object) filter.invoke((object) matcher, candidates));
    object cardSpec = ((clojure.lang.IFn) (object) MergeVar .getRawRoot()) .invoke((object) (clojure.lang.APersistentMap) (object) clojure.lang.RT.mapUniqueKeys(new object[] {SuitKey, Mode}), replacement);
    object isSpecSeq = ((clojure.lang.IFn) (object) SeqPredVar .getRawRoot()) .invoke(cardSpec);
    object specMap = (isSpecSeq is bool ? (bool) isSpecSeq : isSpecSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq) (object) ((clojure.lang.IFn) (object) SeqVar .getRawRoot()) .invoke((clojure.lang.ISeq) cardSpec)) : cardSpec;
    object suit = clojure.lang.RT.@get(specMap, (object) SuitKey);
    object num = clojure.lang.RT.@get(specMap, (object) NumKey);
    // Example: state {:candidate #{c1 c2} :deck-id 3 :replace-pair []}, pair [p {:num 5}], Mode
    // :h, and only c1 matching p gives {:replace-pair [[c1 (gen-card 3 :h 5)]] :candidate #{c2}
    // :deck-id 4}.
    return ( (clojure.lang.IFn) (object) UpdateVar .getRawRoot()) .invoke((object) ( (clojure.lang.IFn) (object) UpdateVar .getRawRoot()) .invoke((object) ( (clojure.lang.IFn) (object) UpdateVar .getRawRoot()) .invoke(wholeState, (object) ReplacePairKey, (object) ConjVar.getRawRoot(), (object) (clojure.lang.APersistentVector) (object) clojure.lang.RT.vector(new object[] {matchedCard, ((clojure.lang.IFn) (object) GenCardVar .getRawRoot()) .invoke(deckId, suit, num)})), (object) CandidateKey, (object) DisjVar.getRawRoot(), matchedCard), (object) DeckIdKey, (object) IncVar.getRawRoot());
  }

  /// <summary>
  /// Only arity 2 is reported as supported.
  /// </summary>
  public override bool HasArity(int arity) {
    if (arity != 2) {
      return false;
    }
    return true;
  }
}
