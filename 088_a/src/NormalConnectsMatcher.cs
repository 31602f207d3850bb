/*
 * Finds, for one suit, the connects that find-connects reports among that suit's non-king normal
 * cards, and turns each one into a match whose cards condition is rebuilt for that suit.
 * StraightFlushMatcher creates one instance per call and maps it over the four suits. That one
 * instance shares the card pool, the universal-match result and the options across those suits.
 */
using System;
using RT = clojure.lang.RT;
using clojure.lang;
using Magic;
public class NormalConnectsMatcher : clojure.lang.AFunction{
    static NormalConnectsMatcher()
    {
    }
    public override Object invoke(Object suit)
    {
        // SuitEqualityPredicate keeps only this suit's cards, so find-connects below never sees
        // cards of other suits.
        object suitCards = ((IFn)(FilterVar.getRawRoot())).invoke(new SuitEqualityPredicate { suit = suit }, NormalWithoutKing);
        // The options map gets its :normal-without-king replaced by the suit-only cards, and all
        // other option keys are passed on. :straight-flush and the numbers 5 and 1 are handed to
        // find-connects as given.
        object connects = ((IFn)(FindConnectsVar.getRawRoot())).invoke(((IFn)(AssocVar.getRawRoot())).invoke(Options, NormalWithoutKingKey, suitCards), StraightFlushKey, 5L, 1L);
        // Each find-connects result goes through CardsCondWrapper, which rebuilds its :cards-cond
        // with the universal-match result and this suit.
        return ((IFn)(MapVar.getRawRoot())).invoke(((IObj)new CardsCondWrapper { Rule = UniversalMatch, suit = suit }).withMeta((IPersistentMap)RT.mapUniqueKeys(new object[]{ LineKey, 669, ColumnKey, 33, SourceSpanKey, RT.mapUniqueKeys(new object[]{ StartLineKey, 669, StartColumnKey, 33, EndLineKey, 678, EndColumnKey, 120 }) })), connects);
    }
    public override bool HasArity(int arity)
    {
        return arity == 1;
    }
    internal object NormalWithoutKing;
    internal object UniversalMatch;
    /// <summary>
    /// Options map from StraightFlushMatcher, already converted from keyword arguments, used as the
    /// base for the assoc above.
    /// </summary>
    internal object Options;
    static internal Keyword SuitKey = RT.keyword(null, "suit");
    static internal Keyword NormalWithoutKingKey = RT.keyword(null, "normal-without-king");
    static internal Keyword StartLineKey = RT.keyword(null, "start-line");
    static internal Keyword SourceSpanKey = RT.keyword(null, "source-span");
    static internal Keyword ReplaceKey = RT.keyword(null, "replace");
    static internal Keyword EndColumnKey = RT.keyword(null, "end-column");
    static internal Keyword TypeKey = RT.keyword(null, "type");
    static internal Keyword ColumnKey = RT.keyword(null, "column");
    static internal Keyword StraightFlushKey = RT.keyword(null, "straight-flush");
    static internal Keyword FilterKey = RT.keyword(null, "filter");
    static internal Keyword LineKey = RT.keyword(null, "line");
    static internal Keyword EndLineKey = RT.keyword(null, "end-line");
    static internal Keyword StartColumnKey = RT.keyword(null, "start-column");
    static internal Keyword CardsCondKey = RT.keyword(null, "cards-cond");
    static internal Var EqualsVar = RT.var("clojure.core", "=");
    static internal Var FindConnectsVar = RT.var("nornerio.gd.combination.type", "find-connects");
    static internal Var NthVar = RT.var("clojure.core", "nth");
    static internal Var FilterVar = RT.var("clojure.core", "filter");
    static internal Var IsSeqVar = RT.var("clojure.core", "seq?");
    static internal Var UpdateVar = RT.var("clojure.core", "update");
    static internal Var MapVar = RT.var("clojure.core", "map");
    static internal Var AssocVar = RT.var("clojure.core", "assoc");
    static internal Var SeqVar = RT.var("clojure.core", "seq");
    static internal Var MergeVar = RT.var("clojure.core", "merge");
}
