/*
 * Rewrites the :cards-cond entry of one match produced for a single suit. NormalConnectsMatcher
 * maps it over the results of find-connects. The rewrite is done by MatchRuleBuilder, which gets
 * the same Rule and suit that this wrapper carries.
 */
using System;
using RT = clojure.lang.RT;
using clojure.lang;
using Magic;
public class CardsCondWrapper : clojure.lang.AFunction{
    static CardsCondWrapper()
    {
    }
    public override Object invoke(Object match)
    {
        // clojure.core/update calls the new MatchRuleBuilder with the current :cards-cond value
        // and stores the result under the same key, keeping every other key of match. A match
        // without :cards-cond makes the builder receive nil. The attached metadata only records a
        // source span.
        return ((IFn)(UpdateVar.getRawRoot())).invoke(match, CardsCondKey, ((IObj)new MatchRuleBuilder { Rule = Rule, suit = suit }).withMeta((IPersistentMap)RT.mapUniqueKeys(new object[]{ LineKey, 671, ColumnKey, 43, SourceSpanKey, RT.mapUniqueKeys(new object[]{ StartLineKey, 671, StartColumnKey, 43, EndLineKey, 678, EndColumnKey, 118 }) })));
    }
    public override bool HasArity(int arity)
    {
        return arity == 1;
    }
    /// <summary>
    /// Suit keyword from the vector [:s :h :c :d] in StraightFlushMatcher, passed unchanged to
    /// MatchRuleBuilder.
    /// </summary>
    internal Object suit;
    internal object Rule;
    static internal Keyword SuitKey = RT.keyword(null, "suit");
    static internal Keyword StartLineKey = RT.keyword(null, "start-line");
    static internal Keyword SourceSpanKey = RT.keyword(null, "source-span");
    static internal Keyword ReplaceKey = RT.keyword(null, "replace");
    static internal Keyword EndColumnKey = RT.keyword(null, "end-column");
    static internal Keyword TypeKey = RT.keyword(null, "type");
    static internal Keyword ColumnKey = RT.keyword(null, "column");
    static internal Keyword FilterKey = RT.keyword(null, "filter");
    static internal Keyword LineKey = RT.keyword(null, "line");
    static internal Keyword EndLineKey = RT.keyword(null, "end-line");
    static internal Keyword StartColumnKey = RT.keyword(null, "start-column");
    static internal Keyword CardsCondKey = RT.keyword(null, "cards-cond");
    static internal Var EqualsVar = RT.var("clojure.core", "=");
    static internal Var NthVar = RT.var("clojure.core", "nth");
    static internal Var IsSeqVar = RT.var("clojure.core", "seq?");
    static internal Var UpdateVar = RT.var("clojure.core", "update");
    static internal Var MapVar = RT.var("clojure.core", "map");
    static internal Var AssocVar = RT.var("clojure.core", "assoc");
    static internal Var SeqVar = RT.var("clojure.core", "seq");
    static internal Var MergeVar = RT.var("clojure.core", "merge");
}
