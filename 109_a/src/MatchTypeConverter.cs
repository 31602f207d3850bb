/// <summary>
/// Checks cards against a match definition and, when they fit, returns {:combi-type t :cards
/// cards}, plus a :replace map from each replaced original card to the card generated for it;
/// otherwise it returns nil. Validity comes from the valid-cards-of-match? var, which
/// combination_expr_22 binds to a MatchValidator, so that binding must exist before this runs. The
/// :replace pairs under :cards-cond are folded with CardPairReplacer over a state seeded with the
/// card set and deck-id 3. A straight whose final cards would all share one suit is rejected with
/// nil.
/// </summary>
public class MatchTypeConverter : clojure.lang.AFunction {
  internal static clojure.lang.Keyword SuitKey;
  internal static clojure.lang.Keyword NumKey;
  internal static clojure.lang.Keyword StartLineKey;
  internal static clojure.lang.Keyword SourceSpanKey;
  internal static clojure.lang.Keyword CandidateKey;
  internal static clojure.lang.Keyword ReplaceKey;
  internal static clojure.lang.Keyword DeckIdKey;
  internal static clojure.lang.Keyword EndColumnKey;
  internal static clojure.lang.Keyword SKey;
  internal static clojure.lang.Keyword ColumnKey;
  internal static clojure.lang.Keyword ReplacePairKey;
  internal static clojure.lang.Keyword StraightKey;
  internal static clojure.lang.Keyword LineKey;
  internal static clojure.lang.Keyword HKey;
  internal static clojure.lang.Keyword CombiTypeKey;
  internal static clojure.lang.Keyword CardsKey;
  internal static clojure.lang.Keyword EndLineKey;
  internal static clojure.lang.Keyword StartColumnKey;
  internal static clojure.lang.Keyword CardsCondKey;
  internal static clojure.lang.Var DisjVar;
  internal static clojure.lang.Var EqualsVar;
  internal static clojure.lang.Var SetVar;
  internal static clojure.lang.Var CountVar;
  internal static clojure.lang.Var IncVar;
  internal static clojure.lang.Var NotVar;
  internal static clojure.lang.Var NthVar;
  internal static clojure.lang.Var FilterVar;
  internal static clojure.lang.Var ValsVar;
  internal static clojure.lang.Var FfirstVar;
  internal static clojure.lang.Var SubMapVar;
  internal static clojure.lang.Var SeqPredVar;
  internal static clojure.lang.Var KeysVar;
  internal static clojure.lang.Var UpdateVar;
  internal static clojure.lang.Var MapVar;
  internal static clojure.lang.Var ConcatVar;
  internal static clojure.lang.Var ReduceVar;
  internal static clojure.lang.Var ApplyVar;
  internal static clojure.lang.Var ConjVar;
  internal static clojure.lang.Var GenCardVar;
  internal static clojure.lang.Var ValidCardsVar;
  internal static clojure.lang.Var SortVar;
  internal static clojure.lang.Var IntoVar;
  internal static clojure.lang.Var FirstVar;
  internal static clojure.lang.Var SeqVar;
  internal static clojure.lang.Var MergeVar;

  static MatchTypeConverter() {
    SuitKey = clojure.lang.Keyword.intern(((string)null), "suit");
    NumKey = clojure.lang.Keyword.intern(((string)null), "num");
    StartLineKey = clojure.lang.Keyword.intern(((string)null), "start-line");
    SourceSpanKey = clojure.lang.Keyword.intern(((string)null), "source-span");
    CandidateKey = clojure.lang.Keyword.intern(((string)null), "candidate");
    ReplaceKey = clojure.lang.Keyword.intern(((string)null), "replace");
    DeckIdKey = clojure.lang.Keyword.intern(((string)null), "deck-id");
    EndColumnKey = clojure.lang.Keyword.intern(((string)null), "end-column");
    SKey = clojure.lang.Keyword.intern(((string)null), "s");
    ColumnKey = clojure.lang.Keyword.intern(((string)null), "column");
    ReplacePairKey = clojure.lang.Keyword.intern(((string)null), "replace-pair");
    StraightKey = clojure.lang.Keyword.intern(((string)null), "straight");
    LineKey = clojure.lang.Keyword.intern(((string)null), "line");
    HKey = clojure.lang.Keyword.intern(((string)null), "h");
    CombiTypeKey = clojure.lang.Keyword.intern(((string)null), "combi-type");
    CardsKey = clojure.lang.Keyword.intern(((string)null), "cards");
    EndLineKey = clojure.lang.Keyword.intern(((string)null), "end-line");
    StartColumnKey = clojure.lang.Keyword.intern(((string)null), "start-column");
    CardsCondKey = clojure.lang.Keyword.intern(((string)null), "cards-cond");
    DisjVar = clojure.lang.RT.@var("clojure.core", "disj");
    EqualsVar = clojure.lang.RT.@var("clojure.core", "=");
    SetVar = clojure.lang.RT.@var("clojure.core", "set");
    CountVar = clojure.lang.RT.@var("clojure.core", "count");
    IncVar = clojure.lang.RT.@var("clojure.core", "inc");
    NotVar = clojure.lang.RT.@var("clojure.core", "not");
    NthVar = clojure.lang.RT.@var("clojure.core", "nth");
    FilterVar = clojure.lang.RT.@var("clojure.core", "filter");
    ValsVar = clojure.lang.RT.@var("clojure.core", "vals");
    FfirstVar = clojure.lang.RT.@var("clojure.core", "ffirst");
    SubMapVar = clojure.lang.RT.@var("nornerio.gd.combination", "sub-map?");
    SeqPredVar = clojure.lang.RT.@var("clojure.core", "seq?");
    KeysVar = clojure.lang.RT.@var("clojure.core", "keys");
    UpdateVar = clojure.lang.RT.@var("clojure.core", "update");
    MapVar = clojure.lang.RT.@var("clojure.core", "map");
    ConcatVar = clojure.lang.RT.@var("clojure.core", "concat");
    ReduceVar = clojure.lang.RT.@var("clojure.core", "reduce");
    ApplyVar = clojure.lang.RT.@var("clojure.core", "apply");
    ConjVar = clojure.lang.RT.@var("clojure.core", "conj");
    GenCardVar = clojure.lang.RT.@var("nornerio.gd.combination.type", "gen-card");
    ValidCardsVar = clojure.lang.RT.@var("nornerio.gd.combination", "valid-cards-of-match?");
    SortVar = clojure.lang.RT.@var("clojure.core", "sort");
    IntoVar = clojure.lang.RT.@var("clojure.core", "into");
    FirstVar = clojure.lang.RT.@var("clojure.core", "first");
    SeqVar = clojure.lang.RT.@var("clojure.core", "seq");
    MergeVar = clojure.lang.RT.@var("clojure.core", "merge");
  }

  public MatchTypeConverter() {}

  /// <summary>
  /// cards is a collection of card maps read by :suit, and universalCards is passed on unchanged to
  /// the validator.
  /// </summary>
  public override object invoke(object cards, object matchArg, object universalCards) {
    object matchValue = matchArg;
    object isSeq = ((clojure.lang.IFn) (object) SeqPredVar .getRawRoot()) .invoke(matchValue);
    bool seqFlag;
    if (!(isSeq is bool)) {
      seqFlag = isSeq != null;
    } else {
      seqFlag = (bool) isSeq;
    }
    object matchValueMap;
    if (!seqFlag) {
      matchValueMap = matchValue;
    } else {
      // match may arrive as a keyword-argument seq. It is rebuilt as a hash map so :combi-type and
      // :cards-cond can be read.
      matchValueMap = clojure.lang.PersistentHashMap.create((clojure.lang.ISeq) (object) ((clojure.lang.IFn) (object) SeqVar .getRawRoot()) .invoke((clojure.lang.ISeq) matchValue));
    }
    object matchMap = matchValueMap;
    object match = matchMap;
    object combiType = clojure.lang.RT.@get(matchMap, (object) CombiTypeKey);
    object cardsCond = clojure.lang.RT.@get(matchMap, (object) CardsCondKey);
    // Any result other than nil or false counts as valid. A falsy result makes the whole call
    // return nil without running the replacement.
    object valid = ((clojure.lang.IFn) (object) ValidCardsVar .getRawRoot()) .invoke(cards, match, universalCards);
    bool isValid;
    if (!(valid is bool)) {
      isValid = valid != null;
    } else {
      isValid = (bool) valid;
    }
    object result;
    if (!isValid) {
      result = null;
    } else {
      // replaceConds is the sequence of [pattern replacement] pairs. firstPattern is the pattern
      // of the first pair, or nil when there are none.
      object replaceConds = ((clojure.lang.IFn) (object) ReplaceKey) .invoke(cardsCond);
      object firstPattern = ((clojure.lang.IFn) (object) FfirstVar.getRawRoot()) .invoke(replaceConds);
      clojure.lang.IFn firstFn = (clojure.lang.IFn) (object) FirstVar .getRawRoot();
      clojure.lang.IFn sortFn = (clojure.lang.IFn) (object) SortVar .getRawRoot();
      clojure.lang.IFn mapFn = (clojure.lang.IFn) (object) MapVar .getRawRoot();
      clojure.lang.Keyword suitKey = SuitKey;
      clojure.lang.IFn filterFn = (clojure.lang.IFn) (object) FilterVar .getRawRoot();
      NotSubMatcher notMatcher = new NotSubMatcher();
      notMatcher.Target = firstPattern;
      // firstSuit is the alphabetically smallest suit keyword among cards that do not satisfy
      // sub-map? against the first pattern. For example, suits :s, :h and :s give :h. It is nil
      // when every card matches, since first of an empty sort is nil.
      object firstSuit = firstFn.invoke((object) sortFn.invoke((object) mapFn.invoke((object) suitKey, (object) filterFn.invoke((object) notMatcher, cards))));
      object isStraight = ((clojure.lang.IFn) (object) EqualsVar.getRawRoot()) .invoke((object) StraightKey, combiType);
      object straightCheck = isStraight;
      bool straightFlag;
      if (!(isStraight is bool)) {
        straightFlag = straightCheck != null;
      } else {
        straightFlag = (bool) straightCheck;
      }
      object straightOfHearts;
      if (!straightFlag) {
        straightOfHearts = isStraight;
      } else {
        straightOfHearts = ((clojure.lang.IFn) (object) EqualsVar.getRawRoot()) .invoke((object) HKey, firstSuit);
      }
      bool heartsFlag;
      if (!(straightOfHearts is bool)) {
        heartsFlag = straightOfHearts != null;
      } else {
        heartsFlag = (bool) straightOfHearts;
      }
      // The generated-card suit is :s only for a :straight whose firstSuit is :h. It is :h in
      // every other case, including non-straights and straights whose firstSuit is nil or another
      // suit.
      clojure.lang.Keyword chosenSuit;
      if (!heartsFlag) {
        chosenSuit = HKey;
      } else {
        chosenSuit = SKey;
      }
      clojure.lang.Keyword mode = chosenSuit;
      clojure.lang.IFn intoFn = (clojure.lang.IFn) (object) IntoVar .getRawRoot();
      clojure.lang.PersistentArrayMap emptyMap = clojure.lang.PersistentArrayMap.EMPTY;
      clojure.lang.IFn replacePairFn = (clojure.lang.IFn) (object) ReplacePairKey;
      clojure.lang.IFn reduceFn = (clojure.lang.IFn) (object) ReduceVar .getRawRoot();
      // Mode has to be set before the reduce starts, because each step merges it into the
      // replacement as the default :suit.
      CardPairReplacer replacer = new CardPairReplacer();
      replacer.Mode = mode;
      clojure.lang.IObj replacerObj = (clojure.lang.IObj) (object) ( (clojure.lang.IObj) (object) replacer);
      object[] metaArgs = new object[6];
      metaArgs[0] = LineKey;
      metaArgs[1] = (object) 238;
      metaArgs[2] = ColumnKey;
      metaArgs[3] = (object) 33;
      metaArgs[4] = SourceSpanKey;
      object[] metaArray = metaArgs;
      int spanIndex = 5;
      object[] spanArgs = new object[8];
      spanArgs[0] = StartLineKey;
      spanArgs[1] = (object) 238;
      spanArgs[2] = StartColumnKey;
      spanArgs[3] = (object) 33;
      spanArgs[4] = EndLineKey;
      spanArgs[5] = (object) 243;
      spanArgs[6] = EndColumnKey;
      spanArgs[7] = (object) 64;
      metaArray[spanIndex] = (clojure.lang.APersistentMap) (object) clojure.lang.RT.mapUniqueKeys(spanArgs);
      // withMeta attaches a metadata map of :line, :column and a :source-span map, and the reduce
      // below uses the function it returns.
      clojure.lang.IObj replacerWithMeta = replacerObj.withMeta((clojure.lang.IPersistentMap) (object) (clojure.lang.APersistentMap) (object) clojure.lang.RT.mapUniqueKeys(metaArgs));
      object[] initArgs = new object[6];
      initArgs[0] = ReplacePairKey;
      initArgs[1] = clojure.lang.PersistentVector.EMPTY;
      initArgs[2] = CandidateKey;
      // The candidate pool is a set and each step removes the card it claims, so one original card
      // is matched by at most one pair.
      initArgs[3] = ((clojure.lang.IFn) (object) SetVar.getRawRoot()) .invoke(cards);
      initArgs[4] = DeckIdKey;
      // Generated cards take deck-id 3 for the first pair, 4 for the second, and so on, since each
      // step increments it.
      initArgs[5] = (object) 3L;
      // The final state is read with :replace-pair and poured into a map of original card to
      // generated card. Duplicate originals, such as nil from pairs with no matching card,
      // collapse to the last pair's entry.
      object replacements = intoFn.invoke((object) emptyMap, (object) replacePairFn.invoke((object) reduceFn.invoke((object) replacerWithMeta, (object) (clojure.lang.APersistentMap) (object) clojure.lang.RT.mapUniqueKeys(initArgs), replaceConds)));
      // Re-reads :combi-type from match, giving the same value as combiType above.
      object isStraightType = ((clojure.lang.IFn) (object) EqualsVar.getRawRoot()) .invoke((object) StraightKey, (object) ( (clojure.lang.IFn) (object) CombiTypeKey) .invoke(match));
      object straightTypeCheck = isStraightType;
      bool straightTypeFlag;
      if (!(isStraightType is bool)) {
        straightTypeFlag = straightTypeCheck != null;
      } else {
        straightTypeFlag = (bool) straightTypeCheck;
      }
      object isFlush;
      if (!straightTypeFlag) {
        isFlush = isStraightType;
      } else {
        // For a straight, the suits of the generated cards and of the cards left unreplaced are
        // collected in a set, and exactly one distinct suit marks a single-suit straight. With an
        // empty replacements map, keys gives nil and apply disj returns the whole card set, so
        // only the original suits count.
        bool singleSuit = 1L == clojure.lang.RT.count((object) ((clojure.lang.IFn) (object) SetVar.getRawRoot()) .invoke((object) ((clojure.lang.IFn) (object) MapVar .getRawRoot()) .invoke((object) SuitKey, (object) ((clojure.lang.IFn) (object) ConcatVar.getRawRoot()) .invoke((object) ((clojure.lang.IFn) (object) ValsVar.getRawRoot()) .invoke(replacements), (object) ((clojure.lang.IFn) (object) ApplyVar.getRawRoot()) .invoke((object) DisjVar.getRawRoot(), (object) ((clojure.lang.IFn) (object) SetVar.getRawRoot()) .invoke(cards), (object) ((clojure.lang.IFn) (object) KeysVar.getRawRoot()) .invoke(replacements))))));
        if (!singleSuit) {
          isFlush = Magic.Constants.False;
        } else {
          isFlush = Magic.Constants.True;
        }
      }
      bool flushFlag;
      if (!(isFlush is bool)) {
        flushFlag = isFlush != null;
      } else {
        flushFlag = (bool) isFlush;
      }
      // A single-suit straight is rejected with nil; every other valid case builds the result map.
      if (!flushFlag) {
        clojure.lang.IFn mergeFn = (clojure.lang.IFn) (object) MergeVar .getRawRoot();
        object[] baseArgs = new object[4];
        baseArgs[0] = CombiTypeKey;
        baseArgs[1] = combiType;
        baseArgs[2] = CardsKey;
        baseArgs[3] = cards;
        clojure.lang.APersistentMap baseMap = (clojure.lang.APersistentMap) (object) clojure.lang.RT.mapUniqueKeys(baseArgs);
        clojure.lang.APersistentMap replaceMap;
        // replacements is empty when replaceConds had no pairs. merge with nil then leaves baseMap
        // alone, so the result has no :replace key.
        if ((clojure.lang.ISeq) (object) ((clojure.lang.IFn) (object) SeqVar .getRawRoot()) .invoke(replacements) == null) {
          replaceMap = null;
        } else {
          object[] replaceArgs = new object[2];
          replaceArgs[0] = ReplaceKey;
          replaceArgs[1] = replacements;
          replaceMap = (clojure.lang.APersistentMap) (object) clojure.lang.RT.mapUniqueKeys(replaceArgs);
        }
        result = mergeFn.invoke((object) baseMap, (object) replaceMap);
      } else {
        result = null;
      }
    }
    return result;
  }

  /// <summary>
  /// Only arity 3 is reported as supported.
  /// </summary>
  public override bool HasArity(int arity) {
    if (arity != 3) {
      return false;
    }
    return true;
  }
}
