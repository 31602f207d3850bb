/*
 * Registers three Clojure vars in nornerio.gd.combination and defines the function objects behind
 * two of them, which chain together over card combinations. A combination goes through -strength
 * and then strength-order-point to give a sort key. sort-combis sorts by that key and reverses the
 * result, so the strongest come first. combis->combi-types sorts the same way and reduces each
 * combination to a small map of its type, cards and replace value. Every call reads vars through
 * getRawRoot at invoke time, so those vars, -strength included, need root bindings before these
 * functions run.
 */
using System;
using clojure.lang;

namespace nornerio.gd
{
    /// <summary>
    /// Each Register method binds a function object to the root of a var in the
    /// nornerio.gd.combination namespace and copies its arglists, doc and source location into the
    /// var's metadata.
    /// </summary>
    public static class combination_expr_24
    {

        /// <summary>
        /// Binds strength-order-point to a CombinationScorer. The arglists say it takes one map
        /// destructured by :type, :level and :point. Per the doc string, the result is 10000 × type
        /// rank + 100 × level + point, meant only for ordering and not for deciding whether one
        /// group beats another. For example, a pair (rank 2) at level 5 with point 3 would score
        /// 20503.
        /// </summary>
        public static void Register()
        {
            Var fn;
            fn = RT.var("nornerio.gd.combination", "strength-order-point");
            fn.bindRoot(new CombinationScorer());
            fn.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys((object)Keyword.intern(null, "arglists"), (object)PersistentList.create((System.Collections.IList)(object)new Object[] { (APersistentVector)(object)RT.vector(new Object[] { (APersistentMap)(object)RT.mapUniqueKeys((object)Keyword.intern(null, "keys"), (object)((APersistentVector)(object)RT.vector(new object[] { Symbol.intern(null, "type"), Symbol.intern(null, "level"), Symbol.intern(null, "point") }))) }) }), (object)Keyword.intern(null, "doc"), (object)"计算牌型组合强度的排序分值,该分值用于支持所有的牌组合能够在一起进行排序，注意它不能用来判断一个牌组是否能压得过另一个牌组\n  该值由牌型强度的:type、:level、:point 三个值计算而来：\n     10000倍的type对应值 + 100倍的level值 + 1倍的point值\n     type对应值为(同花顺、天王炸在炸弹:bomb里)：\n       {:bomb 8 :connected-triples 7 :connected-pairs 6 :full-house 5 :straight 4 :triple 3 :pair 2 :single 1 :pass 0 :unplayable -1} ", (object)Keyword.intern(null, "source-span"), RT.mapUniqueKeys((object)Keyword.intern(null, "start-line"), (object)256, (object)Keyword.intern(null, "start-column"), (object)2, (object)Keyword.intern(null, "end-line"), (object)266, (object)Keyword.intern(null, "end-column"), (object)16), (object)Keyword.intern(null, "column"), (object)2, (object)Keyword.intern(null, "line"), (object)256, (object)Keyword.intern(null, "file"), (object)"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/combination.cljc"));
        }
    }
}

/// <summary>
/// Key function for sorting: passes a combination through the -strength var, then hands that
/// strength to strength-order-point.
/// </summary>
public class StrengthOrderPoint : AFunction
{
    internal static Var StrengthOrderPointVar;

    internal static Var NegativeStrengthVar;

    /// <summary>
    /// Only looks the vars up, interning them if needed. Their roots are read on every invoke, so
    /// rebinding either var changes the key without rebuilding this object.
    /// </summary>
    static StrengthOrderPoint()
    {
        StrengthOrderPointVar = RT.var("nornerio.gd.combination", "strength-order-point");
        NegativeStrengthVar = RT.var("nornerio.gd.combination", "-strength");
    }

    public StrengthOrderPoint()
    {
    }

    /// <summary>
    /// Order matters: per its arglists, strength-order-point takes the strength map with :type,
    /// :level and :point, not the raw combination, so -strength must run first.
    /// </summary>
    public override Object invoke(Object combi)
    {
        return ((IFn)((Var)StrengthOrderPointVar).getRawRoot()).invoke(((IFn)((Var)NegativeStrengthVar).getRawRoot()).invoke(combi));
    }

    /// <summary>
    /// Only arity 1 is accepted, matching the single argument of invoke.
    /// </summary>
    public override bool HasArity(int n)
    {
        if (n != 1)
            return false;

        return true;
    }
}

/// <summary>
/// Sorts a collection of combinations from strongest to weakest by their order point.
/// </summary>
public class SortCombis : AFunction
{
    internal static Keyword StartLineKey;

    internal static Keyword SourceSpanKey;

    internal static Keyword EndColumnKey;

    internal static Keyword ColumnKey;

    internal static Keyword LineKey;

    internal static Keyword EndLineKey;

    internal static Keyword StartColumnKey;

    internal static Var SortByVar;

    internal static Var StrengthOrderPointFn;

    internal static Var NegativeStrengthFn;

    internal static Var ReverseVar;

    /// <summary>
    /// These keywords only build the key function's source metadata. The vars are resolved once
    /// here and read through getRawRoot on each call.
    /// </summary>
    static SortCombis()
    {
        StartLineKey = Keyword.intern(null, "start-line");
        SourceSpanKey = Keyword.intern(null, "source-span");
        EndColumnKey = Keyword.intern(null, "end-column");
        ColumnKey = Keyword.intern(null, "column");
        LineKey = Keyword.intern(null, "line");
        EndLineKey = Keyword.intern(null, "end-line");
        StartColumnKey = Keyword.intern(null, "start-column");
        SortByVar = RT.var("clojure.core", "sort-by");
        StrengthOrderPointFn = RT.var("nornerio.gd.combination", "strength-order-point");
        NegativeStrengthFn = RT.var("nornerio.gd.combination", "-strength");
        ReverseVar = RT.var("clojure.core", "reverse");
    }

    public SortCombis()
    {
    }

    /// <summary>
    /// sort-by orders ascending by the key from a fresh StrengthOrderPoint, and reverse turns that
    /// into descending order. Because sort-by is stable, combinations with equal keys come out in
    /// the opposite of their input order after reversal. The metadata on the key function only
    /// records a source position and does not affect sorting. The result is a seq, not a vector.
    /// </summary>
    public override Object invoke(Object combis)
    {
        return
            ((IFn)((Var)ReverseVar).getRawRoot()).invoke((
                (Object)((IFn)((Var)SortByVar).getRawRoot()).invoke(
                    (Object)(((IObj)new StrengthOrderPoint()).withMeta(
                        (IPersistentMap)(APersistentMap)RT.mapUniqueKeys(
                            LineKey, (Object)272, ColumnKey, (Object)18, SourceSpanKey, RT.mapUniqueKeys(StartLineKey, 
                                (Object)272, StartColumnKey, (Object)18, EndLineKey, (Object)272, EndColumnKey, (Object)70))) as 
                                    IFn), combis)));
    }

    public override bool HasArity(int n)
    {
        if (n != 1)
            return false;

        return true;
    }
}

namespace nornerio.gd
{
    public static class combination_expr_25
    {

        /// <summary>
        /// Binds sort-combis to a SortCombis instance with arglists [combis]. CombisToCombiTypes
        /// reaches it through this var, so this must run before that function is used.
        /// </summary>
        public static void Register()
        {
            Var fn;
            fn = RT.var("nornerio.gd.combination", "sort-combis");
            fn.bindRoot(new SortCombis());
            fn.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys((object)Keyword.intern(null, "arglists"), (object)PersistentList.create((System.Collections.IList)(object)new Object[] { (APersistentVector)(object)RT.vector(new Object[] { Symbol.intern(null, "combis") }) }), (object)Keyword.intern(null, "doc"), (object)"对多个牌型组合进行排序", (object)Keyword.intern(null, "source-span"), RT.mapUniqueKeys((object)Keyword.intern(null, "start-line"), (object)268, (object)Keyword.intern(null, "start-column"), (object)2, (object)Keyword.intern(null, "end-line"), (object)273, (object)Keyword.intern(null, "end-column"), (object)17), (object)Keyword.intern(null, "column"), (object)2, (object)Keyword.intern(null, "line"), (object)268, (object)Keyword.intern(null, "file"), (object)"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/combination.cljc"));
        }
    }
}

/// <summary>
/// Reduces one combination to {:combi-type, :cards, :replace}, adding :cards-count for connected
/// types.
/// </summary>
public class CombiTypeMapper : AFunction
{
    internal static Keyword ReplaceKey;

    internal static Keyword TypeKey;

    internal static Keyword CardsCountKey;

    internal static Keyword ConnectedTriplesKey;

    internal static Keyword CombiTypeKey;

    internal static Keyword CardsKey;

    internal static Keyword ConnectedPairsKey;

    internal static Var IsSeqVar;

    internal static Var SeqVar;

    internal static Var MergeVar;

    static CombiTypeMapper()
    {
        ReplaceKey = Keyword.intern(null, "replace");
        TypeKey = Keyword.intern(null, "type");
        CardsCountKey = Keyword.intern(null, "cards-count");
        ConnectedTriplesKey = Keyword.intern(null, "connected-triples");
        CombiTypeKey = Keyword.intern(null, "combi-type");
        CardsKey = Keyword.intern(null, "cards");
        ConnectedPairsKey = Keyword.intern(null, "connected-pairs");
        IsSeqVar = RT.var("clojure.core", "seq?");
        SeqVar = RT.var("clojure.core", "seq");
        MergeVar = RT.var("clojure.core", "merge");
    }

    public CombiTypeMapper()
    {
    }

    /// <summary>
    /// Accepts a map or a seq of alternating keys and values; a seq is first turned into a hash
    /// map, as Clojure map destructuring treats seqs. For example, {:type :connected-pairs, :cards
    /// [3 3 4 4 5 5]} yields {:combi-type :connected-pairs, :cards [3 3 4 4 5 5], :replace nil,
    /// :cards-count 6}, while a :pair gets no :cards-count. :replace is always present and is nil
    /// when the input lacks it.
    /// </summary>
    public override Object invoke(Object combi)
    {
        Object c = RT.booleanCast(((IFn)IsSeqVar.getRawRoot()).invoke(combi)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(combi)) : combi;
        Object type = RT.get(c, TypeKey);
        Object cards = RT.get(c, CardsKey);
        // Connected pairs and connected triples also tell how many cards they join.
        Object connected = ((IFn)RT.set(ConnectedPairsKey, ConnectedTriplesKey)).invoke(type);
        // The set used as a function returns the type itself when it is one of the two connected
        // types and nil otherwise. merge ignores a nil second map, so other types keep just the
        // three keys.
        return ((IFn)MergeVar.getRawRoot()).invoke(RT.mapUniqueKeys(CombiTypeKey, type, CardsKey, cards, ReplaceKey, RT.get(c, ReplaceKey)),
            RT.booleanCast(connected) ? RT.mapUniqueKeys(CardsCountKey, RT.count(cards)) : null);
    }

    /// <summary>
    /// Single-argument arity only, like invoke.
    /// </summary>
    public override bool HasArity(int n)
    {
        if (n != 1)
            return false;

        return true;
    }
}

/// <summary>
/// Turns a collection of combinations into a vector of combination-type maps, ordered strongest
/// first.
/// </summary>
public class CombisToCombiTypes : AFunction
{
    internal static Keyword StartLineKey;

    internal static Keyword SourceSpanKey;

    internal static Keyword ReplaceKey;

    internal static Keyword EndColumnKey;

    internal static Keyword TypeKey;

    internal static Keyword ColumnKey;

    internal static Keyword CardsCountKey;

    internal static Keyword LineKey;

    internal static Keyword ConnectedTriplesKey;

    internal static Keyword CombiTypeKey;

    internal static Keyword CardsKey;

    internal static Keyword EndLineKey;

    internal static Keyword StartColumnKey;

    internal static Keyword ConnectedPairsKey;

    internal static Var MapvVar;

    internal static Var SortCombisVar;

    internal static Var IsSeqVar;

    internal static Var SeqVar;

    internal static Var MergeVar;

    /// <summary>
    /// Most keywords here only build the mapper's source metadata. The others mirror the ones
    /// CombiTypeMapper resolves for itself.
    /// </summary>
    static CombisToCombiTypes()
    {
        StartLineKey = Keyword.intern(null, "start-line");
        SourceSpanKey = Keyword.intern(null, "source-span");
        ReplaceKey = Keyword.intern(null, "replace");
        EndColumnKey = Keyword.intern(null, "end-column");
        TypeKey = Keyword.intern(null, "type");
        ColumnKey = Keyword.intern(null, "column");
        CardsCountKey = Keyword.intern(null, "cards-count");
        LineKey = Keyword.intern(null, "line");
        ConnectedTriplesKey = Keyword.intern(null, "connected-triples");
        CombiTypeKey = Keyword.intern(null, "combi-type");
        CardsKey = Keyword.intern(null, "cards");
        EndLineKey = Keyword.intern(null, "end-line");
        StartColumnKey = Keyword.intern(null, "start-column");
        ConnectedPairsKey = Keyword.intern(null, "connected-pairs");
        MapvVar = RT.var("clojure.core", "mapv");
        SortCombisVar = RT.var("nornerio.gd.combination", "sort-combis");
        IsSeqVar = RT.var("clojure.core", "seq?");
        SeqVar = RT.var("clojure.core", "seq");
        MergeVar = RT.var("clojure.core", "merge");
    }

    public CombisToCombiTypes()
    {
    }

    /// <summary>
    /// Goes through the sort-combis var rather than a SortCombis instance, so it sees any rebinding
    /// of that var. mapv then applies a fresh CombiTypeMapper to each sorted combination and
    /// returns a vector, which is empty for empty input. Sorting runs on the original combinations,
    /// so the order key is computed before they are reduced.
    /// </summary>
    public override Object invoke(Object combis)
    {
        return ((IFn)((Var)MapvVar).getRawRoot()).invoke(
            (Object)
            (((IObj)new CombiTypeMapper()).withMeta(
                (IPersistentMap)(APersistentMap)RT.mapUniqueKeys(
                    LineKey, (Object)280, ColumnKey, (Object)15, SourceSpanKey, RT.mapUniqueKeys(StartLineKey, (Object)280, 
                        StartColumnKey, (Object)15, EndLineKey, (Object)284, EndColumnKey, 
                        (Object)64))) as IFn), ((IFn)((Var)SortCombisVar).getRawRoot()).invoke(combis));
    }

    /// <summary>
    /// Single-argument arity only, like invoke.
    /// </summary>
    public override bool HasArity(int n)
    {
        if (n != 1)
            return false;

        return true;
    }
}

namespace nornerio.gd
{
    public static class combination_expr_26
    {

        /// <summary>
        /// Exposes CombisToCombiTypes as combis-&gt;combi-types with arglists [combis]. Its doc
        /// says it converts a group of combination objects into a list of combination types.
        /// </summary>
        public static void Register()
        {
            Var fn;
            fn = RT.var("nornerio.gd.combination", "combis->combi-types");
            fn.bindRoot(new CombisToCombiTypes());
            fn.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys((object)Keyword.intern(null, "arglists"), (object)PersistentList.create((System.Collections.IList)(object)new Object[] { (APersistentVector)(object)RT.vector(new Object[] { Symbol.intern(null, "combis") }) }), (object)Keyword.intern(null, "doc"), (object)"从一组牌组合对象转换牌型列表", (object)Keyword.intern(null, "source-span"), RT.mapUniqueKeys((object)Keyword.intern(null, "start-line"), (object)275, (object)Keyword.intern(null, "start-column"), (object)2, (object)Keyword.intern(null, "end-line"), (object)284, (object)Keyword.intern(null, "end-column"), (object)67), (object)Keyword.intern(null, "column"), (object)2, (object)Keyword.intern(null, "line"), (object)275, (object)Keyword.intern(null, "file"), (object)"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/combination.cljc"));
        }
    }
}
