/*
 * Builds helpers for card data in the namespace nornerio.eqw.utils as function objects, each an
 * AFunction subclass whose static constructor looks up the Keywords and Vars it needs, and which
 * reads those Vars' roots when invoked. Bootstrap.Initialize runs the namespace's top-level steps
 * in a fixed order, starting by switching into the namespace, referring clojure.core, requiring
 * clojure.core.protocols and recording the namespace in *loaded-libs*. The function classes cover
 * datafying an object with metadata about where it came from, lazy n-element combinations of a
 * collection, spec maps describing card combinations and card pools, turning a move map into a
 * throw or follow move, map-subset checks, and lookup of a value by numeric range. Small closure
 * classes keep captured values in instance fields, which their creators set before the function is
 * invoked or its lazy seq is realized.
 */
using clojure.lang;

public static class Bootstrap {
    /// <summary>
    /// Runs the namespace's top-level steps in numbered order. The first step makes
    /// nornerio.eqw.utils the current namespace and loads its requirements, and every later step
    /// runs after it.
    /// </summary>
    public static void Initialize() {
        nornerio.eqw_api_expr_0.eval();
        nornerio.eqw.utils_expr_0.eval();
        nornerio.eqw.utils_expr_1.eval();
        nornerio.eqw.utils_expr_2.eval();
        nornerio.eqw.utils_expr_3.eval();
        nornerio.eqw.utils_expr_4.eval();
        nornerio.eqw.utils_expr_5.eval();
        nornerio.eqw.utils_expr_6.eval();
        nornerio.eqw.utils_expr_7.eval();
        nornerio.eqw.utils_expr_8.eval();
        nornerio.eqw.utils_expr_9.eval();
        nornerio.eqw.utils_expr_10.eval();
        nornerio.eqw.utils_expr_11.eval();
        nornerio.eqw.utils_expr_12.eval();
    }
}
/// <summary>
/// Zero-argument function run right after in-ns. It refers the public clojure.core Vars into the
/// current namespace, then requires clojure.core.protocols under the alias p. It returns require's
/// result, which its caller ignores.
/// </summary>
public class NamespaceLoader : clojure.lang.AFunction {
    internal static Var ReferVar;
    internal static Var RequireVar;
    /// <summary>
    /// The Vars are resolved once per type, but invoke reads getRawRoot on each call, so a later
    /// change to the root of refer or require is used.
    /// </summary>
    static NamespaceLoader() {
        ReferVar = clojure.lang.RT.var("clojure.core", "refer");
        RequireVar = clojure.lang.RT.var("clojure.core", "require");
    }
    public NamespaceLoader() {
    }
    public override object invoke() {
        ((clojure.lang.IFn)ReferVar.getRawRoot()).invoke((object)clojure.lang.Symbol.intern((string)null, "clojure.core"));
        return ((clojure.lang.IFn)RequireVar.getRawRoot()).invoke((object)clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern((string)null, "clojure.core.protocols"), clojure.lang.Keyword.intern((string)null, "as"), clojure.lang.Symbol.intern((string)null, "p")}));
    }
    /// <summary>
    /// Only a zero-argument call is reported as supported; any other count returns false.
    /// </summary>
    public override bool HasArity(int n) {
        if (n == 0) {
            return true;
        }
        else {
            return false;
        }
    }
}
/// <summary>
/// Adds the symbol nornerio.eqw.utils to the set held in the *loaded-libs* ref, so a later require
/// of this namespace sees it as already loaded.
/// </summary>
public class LoadedLibsRegistrar : clojure.lang.AFunction {
    internal static Var DerefVar;
    internal static Var CommuteVar;
    internal static Var ConjVar;
    static LoadedLibsRegistrar() {
        DerefVar = clojure.lang.RT.var("clojure.core", "deref");
        CommuteVar = clojure.lang.RT.var("clojure.core", "commute");
        ConjVar = clojure.lang.RT.var("clojure.core", "conj");
    }
    public LoadedLibsRegistrar() {
    }
    public override object invoke() {
        // Derefing the Var yields the ref itself, and commute applies conj to that ref's value.
        // Because commute works only inside a running transaction, eqw_api_expr_0 hands this
        // function to LockingTransaction.runInTransaction instead of calling it directly. Since
        // conj on a set ignores duplicates, running this twice leaves a single entry.
        return ((clojure.lang.IFn)CommuteVar.getRawRoot()).invoke(((clojure.lang.IFn)DerefVar.getRawRoot()).invoke((object)clojure.lang.RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), (object)clojure.lang.Symbol.intern((string)null, "nornerio.eqw.utils"));
    }
    public override bool HasArity(int n) {
        if (n == 0) {
            return true;
        }
        else {
            return false;
        }
    }
}
namespace nornerio {
    /// <summary>
    /// First top-level step: sets the current namespace, loads what it refers to and requires, then
    /// registers it as loaded.
    /// </summary>
    public static class eqw_api_expr_0 {
        public static void eval() {
            ((clojure.lang.IFn)(object)clojure.lang.RT.var("clojure.core", "in-ns").getRawRoot()).invoke((object)clojure.lang.Symbol.intern(null, "nornerio.eqw.utils"));
            ((clojure.lang.IFn)(object)new NamespaceLoader()).invoke();
            // Both sides are constant symbols with different names, so Equals is false and
            // registration runs. The test would skip registration only for the clojure.core
            // namespace itself.
            if (!clojure.lang.Symbol.intern(null, "nornerio.eqw.utils").Equals(clojure.lang.Symbol.intern(null, "clojure.core"))) {
                clojure.lang.LockingTransaction.runInTransaction((clojure.lang.IFn)(object)new LoadedLibsRegistrar());
            }
        }
    }
}
/// <summary>
/// Wraps the clojure.core.protocols datafy function. When datafy returns a new value that can carry
/// metadata, the result also records the original object under :clojure.datafy/obj and a symbol of
/// its class's full name under :clojure.datafy/class.
/// </summary>
public class ObjectDatafier : clojure.lang.AFunction {
    internal static Keyword ObjKey;
    internal static Keyword ClassKey;
    internal static Var VaryMetaVar;
    internal static Var SymbolVar;
    internal static Var ClassVar;
    internal static Var AssocVar;
    internal static Var DatafyVar;
    internal static Var InstanceOfVar;
    /// <summary>
    /// Each thread has its own call site. It starts null on every thread, and invoke creates it on
    /// first use there.
    /// </summary>
    [System.ThreadStatic]
    internal static Magic.CallSiteZeroArityMember FullNameSite;
    static ObjectDatafier() {
        ObjKey = clojure.lang.Keyword.intern("clojure.datafy", "obj");
        ClassKey = clojure.lang.Keyword.intern("clojure.datafy", "class");
        VaryMetaVar = clojure.lang.RT.var("clojure.core", "vary-meta");
        SymbolVar = clojure.lang.RT.var("clojure.core", "symbol");
        ClassVar = clojure.lang.RT.var("clojure.core", "class");
        AssocVar = clojure.lang.RT.var("clojure.core", "assoc");
        DatafyVar = clojure.lang.RT.var("clojure.core.protocols", "datafy");
        InstanceOfVar = clojure.lang.RT.var("clojure.core", "instance?");
    }
    public ObjectDatafier() {
    }
    /// <summary>
    /// Datafies x first, and then picks one of three outcomes: return the value unchanged when it
    /// is x itself, return it unchanged when it can't hold metadata, or return it with metadata
    /// added.
    /// </summary>
    public override object invoke(object x) {
        object data = ((clojure.lang.IFn)DatafyVar.getRawRoot()).invoke(x);
        object result;
        // This is an identity test, not an equality test. If datafy handed back the very same
        // object, x is returned untouched, while an equal but distinct value still gets tagged.
        if (!clojure.lang.Util.identical(data, x)) {
            // Values that don't implement IObj, such as strings or boxed numbers, can't take
            // metadata and are returned as datafy produced them.
            if (!(data is clojure.lang.IObj)) {
                result = data;
            }
            else {
                clojure.lang.IFn varyMeta = (clojure.lang.IFn)VaryMetaVar.getRawRoot();
                object assoc = AssocVar.getRawRoot();
                clojure.lang.IFn symbol = (clojure.lang.IFn)SymbolVar.getRawRoot();
                if (FullNameSite == null) {
                    FullNameSite = new Magic.CallSiteZeroArityMember("FullName");
                }
                // Reads the FullName member of x's class through the call site, so for an x of
                // class System.Collections.ArrayList the class entry becomes the symbol
                // System.Collections.ArrayList.
                object className = FullNameSite.Invoke(((clojure.lang.IFn)ClassVar.getRawRoot()).invoke(x));
                // vary-meta with assoc keeps any metadata the datafied value already had and only
                // adds or overwrites the two datafy keys.
                result = varyMeta.invoke(data, assoc, (object)ObjKey, x, (object)ClassKey, (object)(clojure.lang.Symbol)symbol.invoke(className));
            }
        }
        else {
            result = data;
        }
        return result;
    }
    public override bool HasArity(int n) {
        if (n == 1) {
            return true;
        }
        else {
            return false;
        }
    }
}
/// <summary>
/// Closure that conses a captured element onto each combination it receives. CombinationSeqBuilder
/// sets elem before passing it to map, so (invoke '(b)) with elem a returns (a b).
/// </summary>
public class ElementPrepender : clojure.lang.AFunction {
    internal static Var ConsVar;
    internal object elem;
    static ElementPrepender() {
        ConsVar = clojure.lang.RT.var("clojure.core", "cons");
    }
    public ElementPrepender() {
    }
    public override object invoke(object comb) {
        return ((clojure.lang.IFn)ConsVar.getRawRoot()).invoke(elem, comb);
    }
    public override bool HasArity(int n) {
        if (n == 1) {
            return true;
        }
        else {
            return false;
        }
    }
}
/// <summary>
/// Body of the lazy seq made by SpanCombinationSeqBuilder. It runs once, when the seq is first
/// read, and produces all combinations of Size elements taken from coll.
/// </summary>
public class CombinationSeqBuilder : clojure.lang.AFunction {
    internal static Keyword StartLineKey;
    internal static Keyword SourceSpanKey;
    internal static Keyword EndColumnKey;
    internal static Keyword ColumnKey;
    internal static Keyword LineKey;
    internal static Keyword EndLineKey;
    internal static Keyword StartColumnKey;
    internal static Var FirstVar;
    internal static Var RestVar;
    internal static Var ConcatVar;
    internal static Var SeqVar;
    internal static Var MapVar;
    internal static Var DecVar;
    internal static Var ConsVar;
    /// <summary>
    /// The collection still to choose from, as set by the creator before the LazySeq is realized.
    /// </summary>
    internal object coll;
    /// <summary>
    /// The SpanCombinationSeqBuilder instance itself, called back for the two smaller subproblems.
    /// </summary>
    internal object combinations;
    /// <summary>
    /// The number of elements each combination must hold. It is passed to dec, so it must be a
    /// number.
    /// </summary>
    internal object Size;
    static CombinationSeqBuilder() {
        StartLineKey = clojure.lang.Keyword.intern((string)null, "start-line");
        SourceSpanKey = clojure.lang.Keyword.intern((string)null, "source-span");
        EndColumnKey = clojure.lang.Keyword.intern((string)null, "end-column");
        ColumnKey = clojure.lang.Keyword.intern((string)null, "column");
        LineKey = clojure.lang.Keyword.intern((string)null, "line");
        EndLineKey = clojure.lang.Keyword.intern((string)null, "end-line");
        StartColumnKey = clojure.lang.Keyword.intern((string)null, "start-column");
        FirstVar = clojure.lang.RT.var("clojure.core", "first");
        RestVar = clojure.lang.RT.var("clojure.core", "rest");
        ConcatVar = clojure.lang.RT.var("clojure.core", "concat");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
        MapVar = clojure.lang.RT.var("clojure.core", "map");
        DecVar = clojure.lang.RT.var("clojure.core", "dec");
        ConsVar = clojure.lang.RT.var("clojure.core", "cons");
    }
    public CombinationSeqBuilder() {
    }
    /// <summary>
    /// Example with Size 2 and coll [a b c]: elem is a, (combinations 1 (b c)) gives ((b) (c)), and
    /// prepending a turns that into ((a b) (a c)). Then (combinations 2 (b c)) gives ((b c)), so
    /// the result is ((a b) (a c) (b c)).
    /// </summary>
    public override object invoke() {
        clojure.lang.ISeq items = (clojure.lang.ISeq)(object)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke(coll);
        object result = null;
        // When no elements are left, no combination of a positive size exists. Returning nil here
        // ends the recursion, so a Size larger than the collection's count yields an empty seq.
        if ((object)items == null) {
            result = null;
        }
        else {
            clojure.lang.ISeq remaining = items;
            object elem = ((clojure.lang.IFn)FirstVar.getRawRoot()).invoke((object)remaining);
            clojure.lang.IFn concat = (clojure.lang.IFn)ConcatVar.getRawRoot();
            clojure.lang.IFn map = (clojure.lang.IFn)MapVar.getRawRoot();
            ElementPrepender prepend = new ElementPrepender();
            prepend.elem = elem;
            // concat keeps the combinations that contain the first element ahead of those that
            // don't, which preserves coll's order. Each recursive call returns right away with a
            // LazySeq, or with the one-item list for size zero, so deeper work happens only as the
            // result is read. The metadata map on the prepender only sets keys such as :line and
            // :source-span and does not change what it returns.
            result = concat.invoke((object)map.invoke((object)((clojure.lang.IObj)prepend).withMeta((clojure.lang.IPersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{LineKey, (object)34, ColumnKey, (object)17, SourceSpanKey, (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{StartLineKey, (object)34, StartColumnKey, (object)17, EndLineKey, (object)34, EndColumnKey, (object)44})})), (object)((clojure.lang.IFn)combinations).invoke((object)((clojure.lang.IFn)DecVar.getRawRoot()).invoke(Size), (object)(clojure.lang.ISeq)((clojure.lang.IFn)RestVar.getRawRoot()).invoke((object)remaining))), (object)((clojure.lang.IFn)combinations).invoke(Size, (object)(clojure.lang.ISeq)((clojure.lang.IFn)RestVar.getRawRoot()).invoke((object)remaining)));
        }
        return result;
    }
    public override bool HasArity(int n) {
        if (n == 0) {
            return true;
        }
        else {
            return false;
        }
    }
}
/// <summary>
/// (combinations n coll): returns every n-element combination of coll as a seq of seqs, in coll's
/// order, computed lazily.
/// </summary>
public class SpanCombinationSeqBuilder : clojure.lang.AFunction {
    internal static Keyword StartLineKey;
    internal static Keyword SourceSpanKey;
    internal static Keyword EndColumnKey;
    internal static Keyword ColumnKey;
    internal static Keyword LineKey;
    internal static Keyword EndLineKey;
    internal static Keyword StartColumnKey;
    internal static Var FirstVar;
    internal static Var RestVar;
    internal static Var ConcatVar;
    internal static Var SeqVar;
    internal static Var MapVar;
    internal static Var EqualsVar;
    internal static Var DecVar;
    internal static Var ConsVar;
    static SpanCombinationSeqBuilder() {
        StartLineKey = clojure.lang.Keyword.intern((string)null, "start-line");
        SourceSpanKey = clojure.lang.Keyword.intern((string)null, "source-span");
        EndColumnKey = clojure.lang.Keyword.intern((string)null, "end-column");
        ColumnKey = clojure.lang.Keyword.intern((string)null, "column");
        LineKey = clojure.lang.Keyword.intern((string)null, "line");
        EndLineKey = clojure.lang.Keyword.intern((string)null, "end-line");
        StartColumnKey = clojure.lang.Keyword.intern((string)null, "start-column");
        FirstVar = clojure.lang.RT.var("clojure.core", "first");
        RestVar = clojure.lang.RT.var("clojure.core", "rest");
        ConcatVar = clojure.lang.RT.var("clojure.core", "concat");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
        MapVar = clojure.lang.RT.var("clojure.core", "map");
        EqualsVar = clojure.lang.RT.var("clojure.core", "=");
        DecVar = clojure.lang.RT.var("clojure.core", "dec");
        ConsVar = clojure.lang.RT.var("clojure.core", "cons");
    }
    public SpanCombinationSeqBuilder() {
    }
    public override object invoke(object n, object coll) {
        // Zero elements have one combination, the empty one; otherwise the lazy body conses the
        // first element onto the (n-1)-combinations of the rest, then takes the n-combinations of
        // the rest.
        object zero = ((clojure.lang.IFn)EqualsVar.getRawRoot()).invoke(n, (object)0L);
        // Clojure truthiness is used here and throughout: only nil and false count as false.
        if (zero is bool ? (bool)zero : zero != null) {
            // A list holding one empty list. Prepending onto its single () is what ends each
            // combination, so cons a () becomes (a).
            return clojure.lang.PersistentList.create(new object[]{clojure.lang.PersistentList.EMPTY});
        }
        CombinationSeqBuilder body = new CombinationSeqBuilder();
        body.coll = coll;
        // The body recurses through this instance directly, not through a Var lookup.
        body.combinations = this;
        // n is not range-checked. A negative n never equals 0, so the recursion just uses up coll
        // and yields an empty seq, the same as an n above coll's count.
        body.Size = n;
        return new clojure.lang.LazySeq((clojure.lang.IFn)body);
    }
    public override bool HasArity(int n) {
        if (n == 2) {
            return true;
        }
        else {
            return false;
        }
    }
}
namespace nornerio.eqw {
    /// <summary>
    /// Its body is empty, so calling it from Initialize has no effect.
    /// </summary>
    public static class utils_expr_2 {
        public static void eval() {
        }
    }
}
/// <summary>
/// Builds the combination descriptor {:combi-type t :cards-count n} from a cards-type and the cards
/// played.
/// </summary>
public class CombiSpecChecker : clojure.lang.AFunction {
    internal static Keyword CardsCountKey;
    internal static Keyword CombiTypeKey;
    internal static Keyword ThrowKey;
    internal static Keyword TractorKey;
    internal static Keyword PairFlushKey;
    internal static Var FirstVar;
    internal static Var IsVectorVar;
    internal static Var AssocVar;
    internal static Var CountVar;
    internal static Var EqualsVar;
    static CombiSpecChecker() {
        CardsCountKey = clojure.lang.Keyword.intern((string)null, "cards-count");
        CombiTypeKey = clojure.lang.Keyword.intern((string)null, "combi-type");
        ThrowKey = clojure.lang.Keyword.intern((string)null, "throw");
        TractorKey = clojure.lang.Keyword.intern((string)null, "tractor");
        PairFlushKey = clojure.lang.Keyword.intern((string)null, "pair-flush");
        FirstVar = clojure.lang.RT.var("clojure.core", "first");
        IsVectorVar = clojure.lang.RT.var("clojure.core", "vector?");
        AssocVar = clojure.lang.RT.var("clojure.core", "assoc");
        CountVar = clojure.lang.RT.var("clojure.core", "count");
        EqualsVar = clojure.lang.RT.var("clojure.core", "=");
    }
    public CombiSpecChecker() {
    }
    public override object invoke(object cardsType, object cards) {
        // A cards-type vector is [:tractor level]: one pair is a :pair-flush, more pairs a
        // :tractor; keyword types (:single, :throw) keep their name. The count goes with every type.
        object combiType = cardsType;
        // Any vector qualifies, whatever its contents. With 2 cards the result is {:combi-type
        // :pair-flush :cards-count 2}, with 6 cards {:combi-type :tractor :cards-count 6}, and a
        // keyword type :throw with 5 cards gives {:combi-type :throw :cards-count 5}.
        object isVector = ((clojure.lang.IFn)IsVectorVar.getRawRoot()).invoke(cardsType);
        if (isVector is bool ? (bool)isVector : isVector != null) {
            object pair = ((clojure.lang.IFn)EqualsVar.getRawRoot()).invoke((object)2L, ((clojure.lang.IFn)CountVar.getRawRoot()).invoke(cards));
            combiType = (pair is bool ? (bool)pair : pair != null) ? PairFlushKey : TractorKey;
        }
        // Starts from a one-key map and assocs the count onto it. Nil cards count as 0.
        return ((clojure.lang.IFn)AssocVar.getRawRoot()).invoke((object)clojure.lang.RT.mapUniqueKeys(new object[]{CombiTypeKey, combiType}), (object)CardsCountKey, ((clojure.lang.IFn)CountVar.getRawRoot()).invoke(cards));
    }
    public override bool HasArity(int n) {
        if (n == 2) {
            return true;
        }
        else {
            return false;
        }
    }
}
namespace nornerio.eqw {
    /// <summary>
    /// Its body is empty, so calling it from Initialize has no effect.
    /// </summary>
    public static class utils_expr_4 {
        public static void eval() {
        }
    }
}
/// <summary>
/// Builds a match spec that lets a player pick between 1 and all of the given cards from that pool.
/// </summary>
public class PoolSpecBuilder : clojure.lang.AFunction {
    internal static Keyword MinKey;
    internal static Keyword PoolKey;
    internal static Keyword TypeKey;
    internal static Keyword CardsTypeKey;
    internal static Keyword CardsCountKey;
    internal static Keyword FilterKey;
    internal static Keyword MaxKey;
    internal static Keyword MatchKey;
    internal static Keyword CardsCondKey;
    internal static Var CountVar;
    internal static Var RepeatVar;
    static PoolSpecBuilder() {
        MinKey = clojure.lang.Keyword.intern((string)null, "min");
        PoolKey = clojure.lang.Keyword.intern((string)null, "pool");
        TypeKey = clojure.lang.Keyword.intern((string)null, "type");
        CardsTypeKey = clojure.lang.Keyword.intern((string)null, "cards-type");
        CardsCountKey = clojure.lang.Keyword.intern((string)null, "cards-count");
        FilterKey = clojure.lang.Keyword.intern((string)null, "filter");
        MaxKey = clojure.lang.Keyword.intern((string)null, "max");
        MatchKey = clojure.lang.Keyword.intern((string)null, "match");
        CardsCondKey = clojure.lang.Keyword.intern((string)null, "cards-cond");
        CountVar = clojure.lang.RT.var("clojure.core", "count");
        RepeatVar = clojure.lang.RT.var("clojure.core", "repeat");
    }
    public PoolSpecBuilder() {
    }
    /// <summary>
    /// For three cards the result is {:cards-type :match, :cards-cond {:type :filter, :pool cards,
    /// :filter ({} {} {})}, :cards-count {:min 1 :max 3}}: one empty filter map per card. With nil
    /// or empty cards, :max is 0 while :min stays 1.
    /// </summary>
    public clojure.lang.APersistentMap invokeTyped(object cards) {
        return (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{CardsTypeKey, MatchKey, CardsCondKey, (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{TypeKey, FilterKey, PoolKey, cards, FilterKey, ((clojure.lang.IFn)RepeatVar.getRawRoot()).invoke((object)clojure.lang.RT.count(cards), (object)clojure.lang.PersistentArrayMap.EMPTY)}), CardsCountKey, (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{MinKey, (object)1L, MaxKey, (object)clojure.lang.RT.count(cards)})});
    }
    /// <summary>
    /// The untyped entry point delegates to invokeTyped and returns the same map.
    /// </summary>
    public override object invoke(object cards) {
        return invokeTyped(cards);
    }
    public override bool HasArity(int n) {
        if (n == 1) {
            return true;
        }
        else {
            return false;
        }
    }
}
/// <summary>
/// Builds a match spec whose pool is cards plus noneCards. Its filter list holds the cards
/// themselves followed by timesForNone empty maps. Unlike PoolSpecBuilder, it adds no :cards-count.
/// </summary>
public class CardsSpecBuilder : clojure.lang.AFunction {
    internal static Keyword PoolKey;
    internal static Keyword TypeKey;
    internal static Keyword CardsTypeKey;
    internal static Keyword FilterKey;
    internal static Keyword MatchKey;
    internal static Keyword CardsCondKey;
    internal static Var IntoVar;
    internal static Var ConcatVar;
    internal static Var RepeatVar;
    static CardsSpecBuilder() {
        PoolKey = clojure.lang.Keyword.intern((string)null, "pool");
        TypeKey = clojure.lang.Keyword.intern((string)null, "type");
        CardsTypeKey = clojure.lang.Keyword.intern((string)null, "cards-type");
        FilterKey = clojure.lang.Keyword.intern((string)null, "filter");
        MatchKey = clojure.lang.Keyword.intern((string)null, "match");
        CardsCondKey = clojure.lang.Keyword.intern((string)null, "cards-cond");
        IntoVar = clojure.lang.RT.var("clojure.core", "into");
        ConcatVar = clojure.lang.RT.var("clojure.core", "concat");
        RepeatVar = clojure.lang.RT.var("clojure.core", "repeat");
    }
    public CardsSpecBuilder() {
    }
    /// <summary>
    /// into appends to a vector but prepends to a list, so the pool's order follows cards'
    /// collection type. With cards [a b], noneCards [c d] and timesForNone 1, the pool is [a b c d]
    /// and the filter is (a b {}).
    /// </summary>
    public clojure.lang.APersistentMap invokeTyped(object cards, object noneCards, object timesForNone) {
        return (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{CardsTypeKey, MatchKey, CardsCondKey, (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{TypeKey, FilterKey, PoolKey, ((clojure.lang.IFn)IntoVar.getRawRoot()).invoke(cards, noneCards), FilterKey, ((clojure.lang.IFn)ConcatVar.getRawRoot()).invoke(cards, (object)((clojure.lang.IFn)RepeatVar.getRawRoot()).invoke(timesForNone, (object)clojure.lang.PersistentArrayMap.EMPTY))})});
    }
    public override object invoke(object cards, object noneCards, object timesForNone) {
        return invokeTyped(cards, noneCards, timesForNone);
    }
    public override bool HasArity(int n) {
        if (n == 3) {
            return true;
        }
        else {
            return false;
        }
    }
}
/// <summary>
/// Turns a move description into a concrete move. Without :possible it returns the move map itself;
/// otherwise it calls throw-move or follow-move from this namespace, chosen by whether :possible
/// has a :select-count.
/// </summary>
public class MoveResolver : clojure.lang.AFunction {
    internal static Keyword CardsKey;
    internal static Keyword CardsPoolKey;
    internal static Keyword PossibleKey;
    internal static Keyword SelectCountKey;
    internal static Var FollowMoveVar;
    internal static Var SetVar;
    internal static Var NotVar;
    internal static Var ThrowMoveVar;
    internal static Var SeqVar;
    internal static Var IsSeqVar;
    static MoveResolver() {
        CardsKey = clojure.lang.Keyword.intern((string)null, "cards");
        CardsPoolKey = clojure.lang.Keyword.intern((string)null, "cards-pool");
        PossibleKey = clojure.lang.Keyword.intern((string)null, "possible");
        SelectCountKey = clojure.lang.Keyword.intern((string)null, "select-count");
        FollowMoveVar = clojure.lang.RT.var("nornerio.eqw.utils", "follow-move");
        SetVar = clojure.lang.RT.var("clojure.core", "set");
        NotVar = clojure.lang.RT.var("clojure.core", "not");
        ThrowMoveVar = clojure.lang.RT.var("nornerio.eqw.utils", "throw-move");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
        IsSeqVar = clojure.lang.RT.var("clojure.core", "seq?");
    }
    public MoveResolver() {
    }
    public override object invoke(object move) {
        object args = move;
        object argsIsSeq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(args);
        // Keyword-argument style: a seq input such as (:cards x :possible y) is read as
        // alternating keys and values and turned into a hash map, while a map input is used as is.
        object options = (argsIsSeq is bool ? (bool)argsIsSeq : argsIsSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)(object)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((object)(clojure.lang.ISeq)args)) : args;
        object moveMap = options;
        object cards = clojure.lang.RT.get(options, (object)CardsKey);
        object possible = clojure.lang.RT.get(options, (object)PossibleKey);
        object result = null;
        // A missing, nil or false :possible returns the move map. For a seq input that is the hash
        // map built from it, not the original seq.
        if (!(possible is bool ? (bool)possible : possible != null)) {
            result = moveMap;
        }
        else {
            object possibleArgs = possible;
            object possibleIsSeq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(possibleArgs);
            // :possible is read the same way as the move, either as a map or as a seq of key/value
            // pairs.
            object possibleMap = (possibleIsSeq is bool ? (bool)possibleIsSeq : possibleIsSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)(object)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((object)(clojure.lang.ISeq)possibleArgs)) : possibleArgs;
            object cardsPool = clojure.lang.RT.get(possibleMap, (object)CardsPoolKey);
            object selectCount = clojure.lang.RT.get(possibleMap, (object)SelectCountKey);
            // A nil or false :select-count sends only the pool to throw-move. Otherwise
            // follow-move receives the move's cards as a set, so duplicate cards collapse to one,
            // together with the pool and the count.
            result = !(selectCount is bool ? (bool)selectCount : selectCount != null) ? ((clojure.lang.IFn)ThrowMoveVar.getRawRoot()).invoke(cardsPool) : ((clojure.lang.IFn)FollowMoveVar.getRawRoot()).invoke(((clojure.lang.IFn)SetVar.getRawRoot()).invoke(cards), cardsPool, selectCount);
        }
        return result;
    }
    public override bool HasArity(int n) {
        if (n == 1) {
            return true;
        }
        else {
            return false;
        }
    }
}
namespace nornerio.eqw {
    /// <summary>
    /// Its body is empty, so calling it from Initialize has no effect.
    /// </summary>
    public static class utils_expr_8 {
        public static void eval() {
        }
    }
}
/// <summary>
/// Predicate over one key. When Expected holds the key, it returns whether Actual's value under
/// that key equals Expected's; otherwise it returns contains?'s false.
/// </summary>
public class KeyMatchPredicate : clojure.lang.AFunction {
    internal static Var ContainsVar;
    internal static Var EqualsVar;
    internal object Expected;
    internal object Actual;
    static KeyMatchPredicate() {
        ContainsVar = clojure.lang.RT.var("clojure.core", "contains?");
        EqualsVar = clojure.lang.RT.var("clojure.core", "=");
    }
    public KeyMatchPredicate() {
    }
    public override object invoke(object prop) {
        object contained = ((clojure.lang.IFn)ContainsVar.getRawRoot()).invoke(Expected, prop);
        // Checking contains? first matters. Without it, a key absent from Expected would compare
        // nil with Actual's value, and a nil value in Actual would wrongly match.
        return (contained is bool ? (bool)contained : contained != null) ? (object)((clojure.lang.IFn)EqualsVar.getRawRoot()).invoke((object)clojure.lang.RT.get(Actual, prop), (object)clojure.lang.RT.get(Expected, prop)) : contained;
    }
    public override bool HasArity(int n) {
        if (n == 1) {
            return true;
        }
        else {
            return false;
        }
    }
}
/// <summary>
/// Tests whether map1 is a submap of map2: every key of map1 must be present in map2 with an equal
/// value. Extra keys in map2 are ignored.
/// </summary>
public class MapSubsetPredicate : clojure.lang.AFunction, Magic.Function<bool, object, object> {
    internal static Var ContainsVar;
    internal static Var EveryVar;
    internal static Var EqualsVar;
    internal static Var KeysVar;
    static MapSubsetPredicate() {
        ContainsVar = clojure.lang.RT.var("clojure.core", "contains?");
        EveryVar = clojure.lang.RT.var("clojure.core", "every?");
        EqualsVar = clojure.lang.RT.var("clojure.core", "=");
        KeysVar = clojure.lang.RT.var("clojure.core", "keys");
    }
    public MapSubsetPredicate() {
    }
    /// <summary>
    /// Example: map1 {:a 1} with map2 {:a 1 :b 2} gives true, while map1 {:a 1 :c 3} gives false
    /// because map2 lacks :c.
    /// </summary>
    public bool invokeTyped(object map1, object map2) {
        clojure.lang.IFn every = (clojure.lang.IFn)EveryVar.getRawRoot();
        KeyMatchPredicate matches = new KeyMatchPredicate();
        matches.Expected = map2;
        matches.Actual = map1;
        // keys of an empty map is nil, and every? over nil is true, so an empty or nil map1 counts
        // as a subset of any map2. every? stops at the first failing key.
        object allMatch = every.invoke((object)matches, (object)((clojure.lang.IFn)KeysVar.getRawRoot()).invoke(map1));
        return allMatch is bool ? (bool)allMatch : allMatch != null;
    }
    public override object invoke(object map1, object map2) {
        // The boxed form returns the shared True/False constants instead of boxing a new bool on
        // each call.
        return invokeTyped(map1, map2) ? (object)Magic.Constants.True : (object)Magic.Constants.False;
    }
    public override bool HasArity(int n) {
        if (n == 2) {
            return true;
        }
        else {
            return false;
        }
    }
}
namespace nornerio.eqw {
    /// <summary>
    /// Its body is empty, so calling it from Initialize has no effect.
    /// </summary>
    public static class utils_expr_10 {
        public static void eval() {
        }
    }
}
/// <summary>
/// Checks one [[low high] value] entry against the captured number. It returns value when low &lt;=
/// number &lt;= high and nil otherwise.
/// </summary>
public class IndexRangeChecker : clojure.lang.AFunction {
    internal static Var NthVar;
    internal static Var LessOrEqualVar;
    internal object number;
    static IndexRangeChecker() {
        NthVar = clojure.lang.RT.var("clojure.core", "nth");
        LessOrEqualVar = clojure.lang.RT.var("clojure.core", "<=");
    }
    public IndexRangeChecker() {
    }
    public override object invoke(object entry) {
        // nth is called with a nil default, so a short entry or range yields nil for the missing
        // positions instead of throwing an index error.
        object range = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(entry, (object)0L, (object)null);
        object low = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(range, (object)0L, (object)null);
        object high = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(range, (object)1L, (object)null);
        object value = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(entry, (object)1L, (object)null);
        // Both bounds are inclusive. For the entry [[1 5] :x], the number 5 returns :x and 6
        // returns nil.
        object inRange = ((clojure.lang.IFn)LessOrEqualVar.getRawRoot()).invoke(low, number, high);
        return (inRange is bool ? (bool)inRange : inRange != null) ? value : null;
    }
    public override bool HasArity(int n) {
        if (n == 1) {
            return true;
        }
        else {
            return false;
        }
    }
}
/// <summary>
/// Looks up the value paired with the first range that contains number, in a seq of [[low high]
/// value] entries, and returns nil when no range matches.
/// </summary>
public class SpanMatchFinder : clojure.lang.AFunction {
    internal static Keyword StartLineKey;
    internal static Keyword SourceSpanKey;
    internal static Keyword EndColumnKey;
    internal static Keyword ColumnKey;
    internal static Keyword LineKey;
    internal static Keyword EndLineKey;
    internal static Keyword StartColumnKey;
    internal static Var NthVar;
    internal static Var LessOrEqualVar;
    internal static Var SomeVar;
    static SpanMatchFinder() {
        StartLineKey = clojure.lang.Keyword.intern((string)null, "start-line");
        SourceSpanKey = clojure.lang.Keyword.intern((string)null, "source-span");
        EndColumnKey = clojure.lang.Keyword.intern((string)null, "end-column");
        ColumnKey = clojure.lang.Keyword.intern((string)null, "column");
        LineKey = clojure.lang.Keyword.intern((string)null, "line");
        EndLineKey = clojure.lang.Keyword.intern((string)null, "end-line");
        StartColumnKey = clojure.lang.Keyword.intern((string)null, "start-column");
        NthVar = clojure.lang.RT.var("clojure.core", "nth");
        LessOrEqualVar = clojure.lang.RT.var("clojure.core", "<=");
        SomeVar = clojure.lang.RT.var("clojure.core", "some");
    }
    public SpanMatchFinder() {
    }
    public override object invoke(object ranges, object number) {
        clojure.lang.IFn some = (clojure.lang.IFn)SomeVar.getRawRoot();
        IndexRangeChecker checker = new IndexRangeChecker();
        checker.number = number;
        // some stops at the first truthy result, so with overlapping ranges the earlier entry
        // wins. An entry whose range matches but whose value is nil or false is skipped and the
        // search goes on. With [[[0 9] :low] [[10 19] :mid]] and 12, the result is :mid.
        return some.invoke((object)((clojure.lang.IObj)checker).withMeta((clojure.lang.IPersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{LineKey, (object)153, ColumnKey, (object)10, SourceSpanKey, (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{StartLineKey, (object)153, StartColumnKey, (object)10, EndLineKey, (object)155, EndColumnKey, (object)25})})), ranges);
    }
    public override bool HasArity(int n) {
        if (n == 2) {
            return true;
        }
        else {
            return false;
        }
    }
}
namespace nornerio.eqw {
    /// <summary>
    /// Its body is empty, so calling it from Initialize has no effect.
    /// </summary>
    public static class utils_expr_12 {
        public static void eval() {
        }
    }
}
