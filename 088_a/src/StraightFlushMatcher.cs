/*
 * Implements the :straight-flush method of find-type-matches, collecting candidate matches for
 * each of the four suits and concatenating them. Control passes from here to one
 * NormalConnectsMatcher call per suit and on through find-connects. Each result then goes through
 * CardsCondWrapper and MatchRuleBuilder, where the suit-specific filter and replace rules are
 * built.
 */
using System;
using RT = clojure.lang.RT;
using clojure.lang;
using Magic;
public class StraightFlushMatcher : clojure.lang.AFunction{
    static StraightFlushMatcher()
    {
    }
    /// <summary>
    /// i is not read. args carries the options, and m is used only as the argument to
    /// universal-match.
    /// </summary>
    public override Object invoke(Object i, Object args, Object m)
    {
        object isSeq = ((IFn)(IsSeqVar.getRawRoot())).invoke(args);
        // Keyword-argument seqs become a hash map and a map is used directly. The same value
        // becomes the Options of the NormalConnectsMatcher instance.
        object arg_process = RT.booleanCast(isSeq) ? PersistentHashMap.create((ISeq)((IFn)(SeqVar.getRawRoot())).invoke((ISeq)args)) : args;
        object normal_without_king = RT.get(arg_process, NormalWithoutKingKey);
        // Computed once per call and shared by all four suits.
        object universal_cards = ((IFn)(UniversalMatchVar.getRawRoot())).invoke(m);
        // mapcat runs NormalConnectsMatcher once per suit and flattens the results in the order
        // :s, :h, :c, :d, so all :s matches precede the :h ones and so on. A suit with no connects
        // adds nothing.
        return ((IFn)(MapcatVar.getRawRoot())).invoke(((IObj)new NormalConnectsMatcher { NormalWithoutKing = normal_without_king, UniversalMatch = universal_cards, Options = arg_process }).withMeta((IPersistentMap)RT.mapUniqueKeys(new object[]{ LineKey, 665, ColumnKey, 19, SourceSpanKey, RT.mapUniqueKeys(new object[]{ StartLineKey, 665, StartColumnKey, 19, EndLineKey, 678, EndColumnKey, 124 }) })), RT.vector(new object[]{ SKey, HKey, CKey, DKey }));
    }
    public override bool HasArity(int arity)
    {
        return arity == 3;
    }
    static internal Keyword SuitKey = RT.keyword(null, "suit");
    static internal Keyword NormalWithoutKingKey = RT.keyword(null, "normal-without-king");
    static internal Keyword StartLineKey = RT.keyword(null, "start-line");
    static internal Keyword SourceSpanKey = RT.keyword(null, "source-span");
    static internal Keyword ReplaceKey = RT.keyword(null, "replace");
    static internal Keyword EndColumnKey = RT.keyword(null, "end-column");
    static internal Keyword TypeKey = RT.keyword(null, "type");
    static internal Keyword SKey = RT.keyword(null, "s");
    static internal Keyword ColumnKey = RT.keyword(null, "column");
    static internal Keyword StraightFlushKey = RT.keyword(null, "straight-flush");
    static internal Keyword CKey = RT.keyword(null, "c");
    static internal Keyword FilterKey = RT.keyword(null, "filter");
    static internal Keyword LineKey = RT.keyword(null, "line");
    static internal Keyword HKey = RT.keyword(null, "h");
    static internal Keyword EndLineKey = RT.keyword(null, "end-line");
    static internal Keyword StartColumnKey = RT.keyword(null, "start-column");
    static internal Keyword DKey = RT.keyword(null, "d");
    static internal Keyword CardsCondKey = RT.keyword(null, "cards-cond");
    static internal Var MapcatVar = RT.var("clojure.core", "mapcat");
    static internal Var EqualsVar = RT.var("clojure.core", "=");
    static internal Var FindConnectsVar = RT.var("nornerio.gd.combination.type", "find-connects");
    static internal Var NthVar = RT.var("clojure.core", "nth");
    static internal Var FilterVar = RT.var("clojure.core", "filter");
    static internal Var IsSeqVar = RT.var("clojure.core", "seq?");
    static internal Var UpdateVar = RT.var("clojure.core", "update");
    static internal Var MapVar = RT.var("clojure.core", "map");
    static internal Var UniversalMatchVar = RT.var("nornerio.gd.combination.type", "universal-match");
    static internal Var AssocVar = RT.var("clojure.core", "assoc");
    static internal Var SeqVar = RT.var("clojure.core", "seq");
    static internal Var MergeVar = RT.var("clojure.core", "merge");
}
