/*
 * Builds the per-suit form of a cards condition. The :filter items are rewritten by SuitReplacer
 * and the :replace items by SuitAssocVectorMapper, both bound to this instance's suit. Only :type,
 * :filter and :replace survive, so any other key of the incoming condition is dropped.
 */
using System;
using RT = clojure.lang.RT;
using clojure.lang;
using Magic;
public class MatchRuleBuilder : clojure.lang.AFunction{
    static MatchRuleBuilder()
    {
    }
    public override Object invoke(Object args)
    {
        object i = args;
        object isSeq = ((IFn)(IsSeqVar.getRawRoot())).invoke(i);
        // Accepts either a map or a seq of alternating keys and values; a seq is turned into a
        // hash map first.
        object m = RT.booleanCast(isSeq) ? PersistentHashMap.create((ISeq)((IFn)(SeqVar.getRawRoot())).invoke((ISeq)i)) : i;
        object type = RT.get(m, TypeKey);
        object filter = RT.get(m, FilterKey);
        object replace = RT.get(m, ReplaceKey);
        // :type is copied as is. :filter becomes a lazy sequence, which is empty when the input
        // has no filter.
        object filterRule = RT.mapUniqueKeys(new object[]{ TypeKey, type, FilterKey, ((IFn)(MapVar.getRawRoot())).invoke(new SuitReplacer { TargetSuit = Rule, suit = suit }, filter) });
        object replaceRule = null;
        // seq returns nil for both nil and an empty collection, so in those cases :replace is left
        // out entirely rather than stored as an empty sequence.
        if (((IFn)(SeqVar.getRawRoot())).invoke(replace) != null)
        {
            replaceRule = RT.mapUniqueKeys(new object[]{ ReplaceKey, ((IFn)(MapVar.getRawRoot())).invoke(((IObj)new SuitAssocVectorMapper { suit = suit }).withMeta((IPersistentMap)RT.mapUniqueKeys(new object[]{ LineKey, 678, ColumnKey, 69, SourceSpanKey, RT.mapUniqueKeys(new object[]{ StartLineKey, 678, StartColumnKey, 69, EndLineKey, 678, EndColumnKey, 105 }) })), replace) });
        }
        // merge with a nil second map returns filterRule unchanged, so the result has :replace
        // only when the input held a non-empty one.
        return ((IFn)(MergeVar.getRawRoot())).invoke(filterRule, replaceRule);
    }
    public override bool HasArity(int arity)
    {
        return arity == 1;
    }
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
    static internal Var EqualsVar = RT.var("clojure.core", "=");
    static internal Var NthVar = RT.var("clojure.core", "nth");
    static internal Var IsSeqVar = RT.var("clojure.core", "seq?");
    static internal Var MapVar = RT.var("clojure.core", "map");
    static internal Var AssocVar = RT.var("clojure.core", "assoc");
    static internal Var SeqVar = RT.var("clojure.core", "seq");
    static internal Var MergeVar = RT.var("clojure.core", "merge");
}
