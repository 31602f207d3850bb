/*
 * Finds the multiplier for a card combination by scanning pattern-multiplier pairs.
 * CombiMultiplier wraps the combination in a CombiMatcher closure and hands it to some. some calls
 * the matcher on each pair in the collection's order and stops at the first truthy result. The
 * matcher returns a pair's multiplier when sub-map? accepts its pattern against the combination,
 * and nil otherwise, so no match yields nil.
 */
using System.Collections;

public class CombiMatcher : clojure.lang.AFunction {
    internal static clojure.lang.Var NthVar;
    internal static clojure.lang.Var SubMapVar;
    internal object combi;

    static CombiMatcher() {
        NthVar = clojure.lang.RT.var("clojure.core", "nth");
        SubMapVar = clojure.lang.RT.var("nornerio.eqw.utils", "sub-map?");
    }

    public CombiMatcher() {
    }

    /// <summary>
    /// Entries are read by position with nth and a nil default, so a map entry and a two-element
    /// vector both work, and a missing multiplier comes back as nil.
    /// </summary>
    public override object invoke(object entry) {
        object pattern = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(entry, 0L, null);
        object multiplier = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(entry, 1L, null);
        // combi is the captured combination, set by CombiMultiplier before the matcher is used;
        // the pattern goes in as sub-map?'s first argument.
        object matches = ((clojure.lang.IFn)SubMapVar.getRawRoot()).invoke(pattern, combi);
        // To some, a matching entry whose multiplier is nil or false looks like no match, so the
        // search continues with later entries.
        return clojure.lang.RT.booleanCast(matches) ? multiplier : null;
    }

    public override bool HasArity(int arity) {
        return arity == 1;
    }
}

public class CombiMultiplier : clojure.lang.AFunction {
    internal static clojure.lang.Keyword StartLineKey;
    internal static clojure.lang.Keyword SourceSpanKey;
    internal static clojure.lang.Keyword EndColumnKey;
    internal static clojure.lang.Keyword ColumnKey;
    internal static clojure.lang.Keyword LineKey;
    internal static clojure.lang.Keyword EndLineKey;
    internal static clojure.lang.Keyword StartColumnKey;
    internal static clojure.lang.Var NthVar;
    internal static clojure.lang.Var SomeVar;
    internal static clojure.lang.Var SubMapVar;

    static CombiMultiplier() {
        StartLineKey = clojure.lang.Keyword.intern((string)null, "start-line");
        SourceSpanKey = clojure.lang.Keyword.intern((string)null, "source-span");
        EndColumnKey = clojure.lang.Keyword.intern((string)null, "end-column");
        ColumnKey = clojure.lang.Keyword.intern((string)null, "column");
        LineKey = clojure.lang.Keyword.intern((string)null, "line");
        EndLineKey = clojure.lang.Keyword.intern((string)null, "end-line");
        StartColumnKey = clojure.lang.Keyword.intern((string)null, "start-column");
        NthVar = clojure.lang.RT.var("clojure.core", "nth");
        SomeVar = clojure.lang.RT.var("clojure.core", "some");
        SubMapVar = clojure.lang.RT.var("nornerio.eqw.utils", "sub-map?");
    }

    public CombiMultiplier() {
    }

    /// <summary>
    /// When several patterns accept the combination, the first one met wins; with a hash map of
    /// patterns that order is not defined, so an ordered collection such as a vector of pairs keeps
    /// the result stable.
    /// </summary>
    public override object invoke(object combi, object combiToMultiplier) {
        CombiMatcher matcher = new CombiMatcher();
        matcher.combi = combi;
        clojure.lang.IPersistentMap meta = clojure.lang.RT.mapUniqueKeys(
            LineKey, 1738,
            ColumnKey, 10,
            SourceSpanKey, clojure.lang.RT.mapUniqueKeys(StartLineKey, 1738, StartColumnKey, 10, EndLineKey, 1740, EndColumnKey, 24));
        return ((clojure.lang.IFn)SomeVar.getRawRoot()).invoke(((clojure.lang.IObj)matcher).withMeta(meta), combiToMultiplier);
    }

    public override bool HasArity(int arity) {
        return arity == 2;
    }
}

namespace nornerio.eqw {
    public static class core_expr_107 {
        public static void eval() {
            // The var is named combi-multplier, and callers must look it up by exactly that name.
            clojure.lang.Var var = clojure.lang.RT.var("nornerio.eqw.core", "combi-multplier");
            var.bindRoot((object)new CombiMultiplier());
            var.setMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)(object)new object[]{(clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern((string)null, "combi"), clojure.lang.Symbol.intern((string)null, "combi->multplier")})}), clojure.lang.Keyword.intern((string)null, "doc"), "计算牌型的倍数，找不到匹配的牌型返回 nil", clojure.lang.Keyword.intern((string)null, "source-span"), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "start-line"), (object)1735, clojure.lang.Keyword.intern((string)null, "start-column"), (object)2, clojure.lang.Keyword.intern((string)null, "end-line"), (object)1741, clojure.lang.Keyword.intern((string)null, "end-column"), (object)27}), clojure.lang.Keyword.intern((string)null, "column"), (object)2, clojure.lang.Keyword.intern((string)null, "line"), (object)1735, clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc"}));
        }
    }
}
