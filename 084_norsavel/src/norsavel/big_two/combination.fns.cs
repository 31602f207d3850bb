/*
 * Implements the function objects of a Big Two combination namespace on the ClojureCLR runtime: a
 * cached field lookup, lazy filtering and pairing of cards, combination constructors, a print
 * method and small accessors and comparisons. Each class looks up its Vars once in a static
 * constructor and calls getRawRoot at every invocation, so redefining a Var's root changes later
 * calls but thread-local bindings are ignored. The lazy sequences come in pairs: a builder
 * function wraps a step object in a LazySeq, and the step object calls the builder back through
 * its iter field to produce the rest. Instance fields such as combi, typeKey and type are read
 * when the step runs, so their owners must set them before the first call.
 */
using System.IO;
using clojure.lang;
using Magic;

/// <summary>
/// Keyword lookup thunk that returns the TypesDef field straight from a BTCombination, skipping the
/// map lookup, when the target's class matches the one captured here.
/// </summary>
public sealed class TypesDefLookupThunk : IObj, ILookupThunk {
    /// <summary>
    /// Class the thunk was built for; compared by reference identity, not equality.
    /// </summary>
    readonly object gclass;
    readonly IPersistentMap __meta;

    public TypesDefLookupThunk(object gclass) {
        this.gclass = gclass;
    }

    public TypesDefLookupThunk(IPersistentMap meta, object gclass)
      : this(gclass) {
        __meta = meta;
    }

    /// <summary>
    /// Applies the BTCombination class function to the target and compares the result with gclass.
    /// On a match it casts and reads TypesDef. On a mismatch it returns the thunk itself, which a
    /// Clojure lookup site takes as a miss and then does the slower lookup.
    /// </summary>
    public object get(object target) {
        return !Util.identical(((IFn)norsavel.big_two.combination.BTCombination.ClassVar.getRawRoot()).invoke(target),
          gclass) ? (object)(this) : ((norsavel.big_two.combination.BTCombination)target).TypesDef;
    }

    /// <summary>
    /// Builds a new thunk with the given metadata and the same class, leaving this instance
    /// unchanged.
    /// </summary>
    public IObj withMeta(IPersistentMap meta) {
        return new TypesDefLookupThunk(meta, gclass);
    }

    public IPersistentMap meta() {
        return __meta;
    }
}

/// <summary>
/// One step of a lazy sequence that keeps only the cards whose :name gives exactly one result from
/// of-type for combi and typeKey. It handles chunked sources a chunk at a time and others one
/// element at a time.
/// </summary>
public class OfTypeChunkSeq
  : AFunction {
    #region Vars

    internal static Keyword NameKeyword;
    internal static Var EqualsVar;
    internal static Var ChunkFirstVar;
    internal static Var CountVar;
    internal static Var ChunkVar;
    internal static Var ConsVar;
    internal static Var ChunkConsVar;
    internal static Var LessThanVar;
    internal static Var ChunkBufferVar;
    internal static Var OfTypeVar;
    internal static Var UncheckedIncVar;
    internal static Var ChunkedSeqPredVar;
    internal static Var IntVar;
    internal static Var ChunkAppendVar;
    internal static Var FirstVar;
    internal static Var RestVar;
    internal static Var SeqVar;
    internal static Var ChunkRestVar;

    #endregion

    /// <summary>
    /// Sequence still to be walked when this step is realized.
    /// </summary>
    internal object source;
    internal norsavel.big_two.combination.BTCombination combi;
    internal object typeKey;
    /// <summary>
    /// Function that builds the lazy rest; OfTypeLazySeqFn sets it to itself so every later step
    /// filters with the same combi and typeKey.
    /// </summary>
    internal object iter;

    static OfTypeChunkSeq() {
        NameKeyword = Keyword.intern(null, "name");
        EqualsVar = RT.var("clojure.core", "=");
        ChunkFirstVar = RT.var("clojure.core", "chunk-first");
        CountVar = RT.var("clojure.core", "count");
        ChunkVar = RT.var("clojure.core", "chunk");
        ConsVar = RT.var("clojure.core", "cons");
        ChunkConsVar = RT.var("clojure.core", "chunk-cons");
        LessThanVar = RT.var("clojure.core", "<");
        ChunkBufferVar = RT.var("clojure.core", "chunk-buffer");
        OfTypeVar = RT.var("norsavel.big-two.combination", "of-type");
        UncheckedIncVar = RT.var("clojure.core", "unchecked-inc");
        ChunkedSeqPredVar = RT.var("clojure.core", "chunked-seq?");
        IntVar = RT.var("clojure.core", "int");
        ChunkAppendVar = RT.var("clojure.core", "chunk-append");
        FirstVar = RT.var("clojure.core", "first");
        RestVar = RT.var("clojure.core", "rest");
        SeqVar = RT.var("clojure.core", "seq");
        ChunkRestVar = RT.var("clojure.core", "chunk-rest");
    }
    public OfTypeChunkSeq() { }
    public override object invoke() {
        object s = source;
        // A non-matching unchunked element moves s forward and loops instead of recursing, so a
        // long run of misses uses constant stack and finds the next match in one realization.
        while (true) {
            ISeq seq = (ISeq)((IFn)SeqVar.getRawRoot()).invoke(s);
            if (seq == null) {
                return null;
            }
            object chunked = ((IFn)ChunkedSeqPredVar.getRawRoot()).invoke(seq);
            // Clojure truthiness: only false and null count as false, so a non-bool result counts
            // as true whenever it is non-null.
            if (!((chunked is bool) ? (bool)chunked : chunked != null)) {
                object card = ((IFn)FirstVar.getRawRoot()).invoke(seq);
                object name = ((IFn)NameKeyword).invoke(card);
                // A card is kept only when of-type returns exactly one item; zero items or two or
                // more drop it. Example: of-type returning (x) keeps the card, while () or (x y)
                // skips it.
                bool matches = 1L == RT.count(((IFn)OfTypeVar.getRawRoot()).invoke(combi, typeKey, name));
                if (!matches) {
                    s = ((IFn)RestVar.getRawRoot()).invoke(seq);
                    continue;
                }
                // Only the first matching card is produced now; the rest stays a new unrealized
                // lazy seq.
                return ((IFn)ConsVar.getRawRoot()).invoke(card, ((IFn)iter).invoke(((IFn)RestVar.getRawRoot()).invoke(seq)));
            }
            // Chunked path: every element of the current chunk is tested now, and the kept ones go
            // into a buffer sized for the whole chunk.
            IChunk chunk = (IChunk)((IFn)ChunkFirstVar.getRawRoot()).invoke(seq);
            int size = RT.count(chunk);
            ChunkBuffer buffer = (ChunkBuffer)((IFn)ChunkBufferVar.getRawRoot()).invoke(size);
            for (int n = 0; n < size; n++) {
                object item = ((Indexed)chunk).nth(n);
                object itemName = ((IFn)NameKeyword).invoke(item);
                if (1L == RT.count(((IFn)OfTypeVar.getRawRoot()).invoke(combi, typeKey, itemName))) {
                    ((IFn)ChunkAppendVar.getRawRoot()).invoke(buffer, item);
                }
            }
            // If nothing in the chunk matched, chunk-cons in clojure.core returns the rest alone,
            // so no empty chunk reaches the caller.
            return ((IFn)ChunkConsVar.getRawRoot()).invoke(
              ((IFn)ChunkVar.getRawRoot()).invoke(buffer),
              ((IFn)iter).invoke(((IFn)ChunkRestVar.getRawRoot()).invoke(seq)));
        }
    }
    public override bool HasArity(int x) {
        return x == 0;
    }
}

/// <summary>
/// Entry point of the of-type filter: given a source, returns an unrealized LazySeq whose steps are
/// OfTypeChunkSeq instances.
/// </summary>
public class OfTypeLazySeqFn
  : AFunction, Function<LazySeq, object> {
    #region Vars

    internal static Keyword NameKeyword;
    internal static Var EqualsVar;
    internal static Var ChunkFirstVar;
    internal static Var CountVar;
    internal static Var ChunkVar;
    internal static Var ConsVar;
    internal static Var ChunkConsVar;
    internal static Var LessThanVar;
    internal static Var ChunkBufferVar;
    internal static Var OfTypeVar;
    internal static Var UncheckedIncVar;
    internal static Var ChunkedSeqPredVar;
    internal static Var IntVar;
    internal static Var ChunkAppendVar;
    internal static Var FirstVar;
    internal static Var RestVar;
    internal static Var SeqVar;
    internal static Var ChunkRestVar;

    #endregion

    internal norsavel.big_two.combination.BTCombination combi;
    internal object typeKey;

    static OfTypeLazySeqFn() {
        NameKeyword = Keyword.intern(null, "name");
        EqualsVar = RT.var("clojure.core", "=");
        ChunkFirstVar = RT.var("clojure.core", "chunk-first");
        CountVar = RT.var("clojure.core", "count");
        ChunkVar = RT.var("clojure.core", "chunk");
        ConsVar = RT.var("clojure.core", "cons");
        ChunkConsVar = RT.var("clojure.core", "chunk-cons");
        LessThanVar = RT.var("clojure.core", "<");
        ChunkBufferVar = RT.var("clojure.core", "chunk-buffer");
        OfTypeVar = RT.var("norsavel.big-two.combination", "of-type");
        UncheckedIncVar = RT.var("clojure.core", "unchecked-inc");
        ChunkedSeqPredVar = RT.var("clojure.core", "chunked-seq?");
        IntVar = RT.var("clojure.core", "int");
        ChunkAppendVar = RT.var("clojure.core", "chunk-append");
        FirstVar = RT.var("clojure.core", "first");
        RestVar = RT.var("clojure.core", "rest");
        SeqVar = RT.var("clojure.core", "seq");
        ChunkRestVar = RT.var("clojure.core", "chunk-rest");
    }
    public OfTypeLazySeqFn() { }

    /// <summary>
    /// Copies combi and typeKey into the step object when this is called, so a later change to
    /// these fields affects only sequences started afterwards, not ones already built.
    /// </summary>
    public virtual LazySeq invokeTyped(object x) {
        OfTypeChunkSeq fn = new OfTypeChunkSeq();
        fn.source = x;
        fn.combi = this.combi;
        fn.typeKey = this.typeKey;
        // Passing this as iter makes each step's rest come through this same function, chaining
        // one LazySeq per step.
        fn.iter = this;
        return new LazySeq((IFn)fn);
    }

    public override object invoke(object x) {
        return invokeTyped(x);
    }

    public override bool HasArity(int x) {
        return x == 1;
    }
}

/// <summary>
/// Predicate that is true when the argument's :num equals expected under Clojure =, which compares
/// numbers by category and value.
/// </summary>
public class MatchesNum
  : AFunction {
    #region Constants

    internal static Keyword NumKeyword;
    internal static Var EqualsVar;

    #endregion

    /// <summary>
    /// Value the :num entry is compared with; set by the creator before use.
    /// </summary>
    internal object expected;

    static MatchesNum() {
        NumKeyword = Keyword.intern(null, "num");
        EqualsVar = RT.var("clojure.core", "=");
    }
    public MatchesNum() { }
    public override object invoke(object num) {
        return ((IFn)EqualsVar.getRawRoot())
          .invoke(expected, ((IFn)NumKeyword).invoke(num));
    }
    public override bool HasArity(int x) {
        return x == 1;
    }
}

/// <summary>
/// Two-argument constructor that stores type and cards exactly as given, with no sorting or checks,
/// unlike CombinationBuilder.
/// </summary>
public class CombinationFactory : AFunction, Function<norsavel.big_two.combination.BTCombination, object, object> {
    public CombinationFactory() { }
    public override norsavel.big_two.combination.BTCombination invokeTyped(object type, object cards) {
        return new norsavel.big_two.combination.BTCombination(type, cards);
    }
    public override object invoke(object type, object cards) {
        return invokeTyped(type, cards);
    }
    public override bool HasArity(int x) {
        return x == 2;
    }
}

/// <summary>
/// Builds a BTCombination from a map through the record's create method.
/// </summary>
public class CombinationFromMap
  : AFunction, Function<norsavel.big_two.combination.BTCombination, object> {
    #region Vars

    internal static Var IntoVar;
    internal static Var InstanceVar;

    #endregion

    static CombinationFromMap() {
        IntoVar = RT.var("clojure.core", "into");
        InstanceVar = RT.var("clojure.core", "instance?");
    }
    public CombinationFromMap() { }
    /// <summary>
    /// Arguments that are not already Clojure maps (not MapEquivalence) are poured into an empty
    /// PersistentArrayMap with into, so create always gets an IPersistentMap; an argument into
    /// cannot handle raises an error here.
    /// </summary>
    public override norsavel.big_two.combination.BTCombination invokeTyped(object map) {
        return norsavel.big_two.combination.BTCombination.create((IPersistentMap)(
          !(map is MapEquivalence) ? ((IFn)IntoVar.getRawRoot()).invoke(
          PersistentArrayMap.EMPTY,
          map) : map));
    }
    public override object invoke(object map) {
        return invokeTyped(map);
    }
    public override bool HasArity(int x) {
        return x == 1;
    }
}

namespace norsavel.big_two {
    /// <summary>
    /// Registers CombinationPrinter as the print-method for BTCombination; until this runs,
    /// printing a combination uses the default method.
    /// </summary>
    public static class combination_expr_13 {
        public static void Register() {
            ((MultiFn)RT.var("clojure.core", "print-method")
              .getRawRoot()).addMethod(
              typeof(norsavel.big_two.combination.BTCombination),
              new CombinationPrinter());
        }
    }
}

/// <summary>
/// Print method that writes a combination as the tag "#BTCombination " followed by str of its
/// cards.
/// </summary>
public class CombinationPrinter
  : AFunction {
    #region Vars

    internal static Keyword CardsKeyword;
    internal static Var StrVar;

    #endregion

    static CombinationPrinter() {
        CardsKeyword = Keyword.intern(null, "cards");
        StrVar = RT.var("clojure.core", "str");
    }
    public CombinationPrinter() { }
    public void invokeTyped(
      norsavel.big_two.combination.BTCombination x,
      TextWriter wtr) {
        // str joins the tag and the cards' string form into one string, which is written to the
        // writer in a single call.
        wtr.Write((string)((IFn)StrVar.getRawRoot())
          .invoke("#BTCombination ", x.cards));
    }
    public override object invoke(object x, object wtr) {
        invokeTyped((norsavel.big_two.combination.BTCombination)x, (TextWriter)wtr);
        // Print methods are called for their output only, so null is returned.
        return null;
    }
    public override bool HasArity(int x) {
        return x == 2;
    }
}

/// <summary>
/// Combination constructor that orders the cards unless any card is unknown; it takes cards alone
/// or a type and cards.
/// </summary>
public class CombinationBuilder
  : AFunction, Function<norsavel.big_two.combination.BTCombination, object, object> {
    #region Vars

    internal static Var DefaultTypesVar;
    internal static Var SortCardsVar;
    internal static Var VecVar;
    internal static Var UnknownCardPredVar;
    internal static Var SomeVar;

    #endregion

    static CombinationBuilder() {
        DefaultTypesVar = RT.var("norsavel.big-two.combination.type", "default-types-def");
        SortCardsVar = RT.var("norsavel.big-two.combination.rank", "sort-cards");
        VecVar = RT.var("clojure.core", "vec");
        UnknownCardPredVar = RT.var("norsavel.poker-utils.card", "unknown-card?");
        SomeVar = RT.var("clojure.core", "some");
    }
    public CombinationBuilder() { }
    /// <summary>
    /// With only cards, the type is the current root of default-types-def, read at each call.
    /// </summary>
    public override object invoke(object cards) {
        return ((IFn)this).invoke(DefaultTypesVar.getRawRoot(), cards);
    }
    public override norsavel.big_two.combination.BTCombination invokeTyped(
      object type,
      object cards) {
        // some returns the first truthy result of unknown-card? or null, so a single unknown card
        // is enough to skip sorting; null or empty cards give null.
        object hasUnknown = ((IFn)SomeVar.getRawRoot()).invoke(
          UnknownCardPredVar.getRawRoot(),
          cards);
        bool unknown = (hasUnknown is bool)
          ? (bool)hasUnknown
          : (hasUnknown != null);
        // Known cards go through sort-cards; if any card is unknown they are only turned into a
        // vector with their order kept.
        return new norsavel.big_two.combination.BTCombination(
          type,
          !unknown
            ? ((IFn)SortCardsVar.getRawRoot()).invoke(cards)
            : ((IFn)VecVar.getRawRoot()).invoke(cards));
    }

    public override object invoke(object type, object cards) {
        return invokeTyped(type, cards);
    }

    public override bool HasArity(int x) {
        return (x == 1)
          || (x == 2);
    }
}

/// <summary>
/// Predicate that is true when the combination's :cards is empty; a missing :cards gives null,
/// which empty? treats as empty.
/// </summary>
public class IsEmptyCombi
  : AFunction {
    #region Vars

    internal static Keyword CardsKeyword;
    internal static Var EmptyPredVar;

    #endregion

    static IsEmptyCombi() {
        CardsKeyword = Keyword.intern(null, "cards");
        EmptyPredVar = RT.var("clojure.core", "empty?");
    }
    public IsEmptyCombi() { }
    public override object invoke(object combi) {
        return ((IFn)EmptyPredVar.getRawRoot()).invoke(((IFn)CardsKeyword).invoke(combi));
    }
    public override bool HasArity(int x) {
        return x == 1;
    }
}

public class CombiTypeName
  : AFunction {
    #region Vars

    internal static Keyword NameKeyword;
    internal static Var CombiTypeVar;

    #endregion

    static CombiTypeName() {
        NameKeyword = Keyword.intern(null, "name");
        CombiTypeVar = RT.var("norsavel.big-two.combination", "-type");
    }
    public CombiTypeName() { }
    /// <summary>
    /// Reads :name from the combination's type map as returned by -type.
    /// </summary>
    public override object invoke(object combi) {
        return ((IFn)NameKeyword).invoke(((IFn)CombiTypeVar.getRawRoot()).invoke(combi));
    }
    public override bool HasArity(int x) {
        return x == 1;
    }
}

/// <summary>
/// Reads the expected card count, :cards-cnt, from the combination's type map.
/// </summary>
public class CombiCardCount
  : AFunction {
    #region Vars

    internal static Keyword CardsCntKeyword;
    internal static Var CombiTypeVar;

    #endregion

    static CombiCardCount() {
        CardsCntKeyword = Keyword.intern(null, "cards-cnt");
        CombiTypeVar = RT.var("norsavel.big-two.combination", "-type");
    }
    public CombiCardCount() { }
    public override object invoke(object combi) {
        return ((IFn)CardsCntKeyword).invoke(((IFn)CombiTypeVar.getRawRoot()).invoke(combi));
    }
    public override bool HasArity(int x) {
        return x == 1;
    }
}

/// <summary>
/// Two-combination test that is true only when combi is a single and the :num of its first card
/// equals the :num of the other's last card.
/// </summary>
public class CombiBeats
  : AFunction {
    #region Vars

    internal static Keyword NumKeyword;
    internal static Keyword SingleKeyword;
    internal static Keyword CardsKeyword;
    internal static Var EqualsVar;
    internal static Var LastVar;
    internal static Var FirstVar;
    internal static Var CombiNameVar;

    #endregion

    static CombiBeats() {
        NumKeyword = Keyword.intern(null, "num");
        SingleKeyword = Keyword.intern(null, "single");
        CardsKeyword = Keyword.intern(null, "cards");
        EqualsVar = RT.var("clojure.core", "=");
        LastVar = RT.var("clojure.core", "last");
        FirstVar = RT.var("clojure.core", "first");
        CombiNameVar = RT.var("norsavel.big-two.combination", "combi-name");
    }
    public CombiBeats() { }
    public override object invoke(object combi, object other) {
        // All three values are computed before the single check; an empty cards list gives null
        // from first or last, and :num of null is null, so no exception comes from here.
        object otherNum = ((IFn)NumKeyword).invoke(((IFn)LastVar.getRawRoot()).invoke(((IFn)CardsKeyword).invoke(other)));
        object kind = ((IFn)CombiNameVar.getRawRoot()).invoke(combi);
        object combiNum = ((IFn)NumKeyword).invoke(((IFn)FirstVar.getRawRoot()).invoke(((IFn)CardsKeyword).invoke(combi)));
        object isSingle = ((IFn)EqualsVar.getRawRoot()).invoke(SingleKeyword, kind);
        // Works as Clojure and: a falsy single check is returned as it is (false), otherwise the
        // num comparison decides. Example: combi named :single, first card num 5, other's last
        // card num 5 gives true; any non-single gives false.
        return !(!(isSingle is bool)
          ? isSingle != null
          : (bool)isSingle) ? isSingle : ((IFn)EqualsVar.getRawRoot()).invoke(otherNum, combiNum);
    }
    public override bool HasArity(int x) {
        return x == 2;
    }
}

/// <summary>
/// Comparator that orders collections by their last element, in descending order.
/// </summary>
public class LastCardComparer
  : AFunction, Function<int, object, object> {
    #region Vars

    internal static Var LastVar;

    #endregion

    static LastCardComparer() {
        LastVar = RT.var("clojure.core", "last");
    }
    public LastCardComparer() { }
    /// <summary>
    /// The arguments are swapped, which reverses the order. Example: x = [1 3], y = [2 5] gives
    /// compare(5, 3) &gt; 0, so x sorts after y.
    /// </summary>
    public int invokeTyped(object x, object y) {
        return Util.compare(((IFn)LastVar.getRawRoot()).invoke(y), ((IFn)LastVar.getRawRoot()).invoke(x));
    }
    public override object invoke(object x, object y) {
        return invokeTyped(x, y);
    }
    public override bool HasArity(int x) {
        return x == 2;
    }
}

/// <summary>
/// Turns a [cards single] pair into [combination single [card-count strength]] for the combination
/// type held in typeId.
/// </summary>
public class CombiToVector
  : AFunction {
    #region Vars

    internal static Var CountVar;
    internal static Var NthVar;
    internal static Var BtCombinationVar;
    internal static Var StrengthVar;

    #endregion

    /// <summary>
    /// Type passed to bt-combination for every pair; set by the creator.
    /// </summary>
    internal object typeId;

    static CombiToVector() {
        CountVar = RT.var("clojure.core", "count");
        NthVar = RT.var("clojure.core", "nth");
        BtCombinationVar = RT.var("norsavel.big-two.combination", "bt-combination");
        StrengthVar = RT.var("norsavel.big-two.combination", "-strength");
    }
    public CombiToVector() { }
    public override APersistentVector invokeTyped(object pair) {
        object xs = pair;
        // nth with a default of null lets a short or null pair give null for the missing parts
        // instead of throwing.
        object cards = ((IFn)NthVar.getRawRoot()).invoke(xs, 0L, null);
        object single = ((IFn)NthVar.getRawRoot()).invoke(xs, 1L, null);
        object combi = ((IFn)BtCombinationVar.getRawRoot()).invoke(typeId, cards);
        // Clojure vectors of equal length compare element by element, so the inner vector orders
        // by card count first and strength second.
        return (APersistentVector)RT.vector(new object[] {
          combi,
          single,
          (APersistentVector)RT.vector(new object[] { RT.count(cards), ((IFn)StrengthVar.getRawRoot()).invoke(combi, single) }) });
    }
    public override object invoke(object pair) {
        return invokeTyped(pair);
    }
    public override bool HasArity(int x) {
        return x == 1;
    }
}

/// <summary>
/// One step of a lazy sequence that turns each element x of source into the vector [x type],
/// keeping the source's chunking and dropping nothing.
/// </summary>
public class TypedPairSeq
  : AFunction {
    #region Vars

    internal static Var ChunkFirstVar;
    internal static Var CountVar;
    internal static Var ChunkVar;
    internal static Var ConsVar;
    internal static Var ChunkConsVar;
    internal static Var LessThanVar;
    internal static Var ChunkBufferVar;
    internal static Var UncheckedIncVar;
    internal static Var ChunkedSeqPredVar;
    internal static Var IntVar;
    internal static Var ChunkAppendVar;
    internal static Var FirstVar;
    internal static Var RestVar;
    internal static Var SeqVar;
    internal static Var ChunkRestVar;

    #endregion

    internal object source;
    internal object type;
    internal object iter;

    static TypedPairSeq() {
        ChunkFirstVar = RT.var("clojure.core", "chunk-first");
        CountVar = RT.var("clojure.core", "count");
        ChunkVar = RT.var("clojure.core", "chunk");
        ConsVar = RT.var("clojure.core", "cons");
        ChunkConsVar = RT.var("clojure.core", "chunk-cons");
        LessThanVar = RT.var("clojure.core", "<");
        ChunkBufferVar = RT.var("clojure.core", "chunk-buffer");
        UncheckedIncVar = RT.var("clojure.core", "unchecked-inc");
        ChunkedSeqPredVar = RT.var("clojure.core", "chunked-seq?");
        IntVar = RT.var("clojure.core", "int");
        ChunkAppendVar = RT.var("clojure.core", "chunk-append");
        FirstVar = RT.var("clojure.core", "first");
        RestVar = RT.var("clojure.core", "rest");
        SeqVar = RT.var("clojure.core", "seq");
        ChunkRestVar = RT.var("clojure.core", "chunk-rest");
    }
    public TypedPairSeq() { }
    /// <summary>
    /// Unlike the filtering step, each element yields output, so no loop is needed: an empty source
    /// ends the sequence at once.
    /// </summary>
    public override object invoke() {
        ISeq seq = (ISeq)((IFn)SeqVar.getRawRoot()).invoke(source);
        if (seq == null) {
            return null;
        }
        object chunked = ((IFn)ChunkedSeqPredVar.getRawRoot()).invoke(seq);
        // Unchunked sources yield one pair now and defer the rest through iter.
        if (!((chunked is bool) ? (bool)chunked : chunked != null)) {
            object item = ((IFn)FirstVar.getRawRoot()).invoke(seq);
            return ((IFn)ConsVar.getRawRoot()).invoke(
              RT.vector(new object[] { item, type }),
              ((IFn)iter).invoke(((IFn)RestVar.getRawRoot()).invoke(seq)));
        }
        // Chunked sources have every element of the chunk paired now; the output chunk has the
        // same size as the input chunk.
        IChunk chunk = (IChunk)((IFn)ChunkFirstVar.getRawRoot()).invoke(seq);
        int size = RT.count(chunk);
        ChunkBuffer buffer = (ChunkBuffer)((IFn)ChunkBufferVar.getRawRoot()).invoke(size);
        for (int n = 0; n < size; n++) {
            object chunkItem = ((Indexed)chunk).nth(n);
            ((IFn)ChunkAppendVar.getRawRoot()).invoke(buffer, RT.vector(new object[] { chunkItem, type }));
        }
        return ((IFn)ChunkConsVar.getRawRoot()).invoke(
          ((IFn)ChunkVar.getRawRoot()).invoke(buffer),
          ((IFn)iter).invoke(((IFn)ChunkRestVar.getRawRoot()).invoke(seq)));
    }
    public override bool HasArity(int x) {
        return x == 0;
    }
}

/// <summary>
/// Entry point of the pairing sequence: wraps a TypedPairSeq in a LazySeq and passes itself as iter
/// for the rest.
/// </summary>
public class TypedPairSeqFn
  : AFunction, Function<LazySeq, object> {
    #region Vars

    internal static Var ChunkFirstVar;
    internal static Var CountVar;
    internal static Var ChunkVar;
    internal static Var ConsVar;
    internal static Var ChunkConsVar;
    internal static Var LessThanVar;
    internal static Var ChunkBufferVar;
    internal static Var UncheckedIncVar;
    internal static Var ChunkedSeqPredVar;
    internal static Var IntVar;
    internal static Var ChunkAppendVar;
    internal static Var FirstVar;
    internal static Var RestVar;
    internal static Var SeqVar;
    internal static Var ChunkRestVar;

    #endregion

    internal object type;

    static TypedPairSeqFn() {
        ChunkFirstVar = RT.var("clojure.core", "chunk-first");
        CountVar = RT.var("clojure.core", "count");
        ChunkVar = RT.var("clojure.core", "chunk");
        ConsVar = RT.var("clojure.core", "cons");
        ChunkConsVar = RT.var("clojure.core", "chunk-cons");
        LessThanVar = RT.var("clojure.core", "<");
        ChunkBufferVar = RT.var("clojure.core", "chunk-buffer");
        UncheckedIncVar = RT.var("clojure.core", "unchecked-inc");
        ChunkedSeqPredVar = RT.var("clojure.core", "chunked-seq?");
        IntVar = RT.var("clojure.core", "int");
        ChunkAppendVar = RT.var("clojure.core", "chunk-append");
        FirstVar = RT.var("clojure.core", "first");
        RestVar = RT.var("clojure.core", "rest");
        SeqVar = RT.var("clojure.core", "seq");
        ChunkRestVar = RT.var("clojure.core", "chunk-rest");
    }
    public TypedPairSeqFn() { }
    /// <summary>
    /// type is copied into the step when called, so each sequence keeps the type it started with.
    /// </summary>
    public override LazySeq invokeTyped(object source) {
        TypedPairSeq fn = new TypedPairSeq();
        fn.source = source;
        fn.type = type;
        fn.iter = this;
        return new LazySeq((IFn)fn);
    }

    public override object invoke(object source) {
        return invokeTyped(source);
    }

    public override bool HasArity(int x) {
        return x == 1;
    }
}

/// <summary>
/// Given a type, pairs every item that of-type returns for combi, typeKey and that type's :name
/// with the type itself, lazily.
/// </summary>
public class TypedCombiFilter
  : AFunction {
    #region Vars

    internal static Keyword NameKeyword;
    internal static Var ChunkFirstVar;
    internal static Var CountVar;
    internal static Var ChunkVar;
    internal static Var ConsVar;
    internal static Var ChunkConsVar;
    internal static Var LessThanVar;
    internal static Var ChunkBufferVar;
    internal static Var OfTypeVar;
    internal static Var UncheckedIncVar;
    internal static Var ChunkedSeqPredVar;
    internal static Var IntVar;
    internal static Var ChunkAppendVar;
    internal static Var FirstVar;
    internal static Var RestVar;
    internal static Var SeqVar;
    internal static Var ChunkRestVar;

    #endregion

    /// <summary>
    /// combi and typeKey are read on each call and must be set by the creator beforehand.
    /// </summary>
    internal object combi;
    internal object typeKey;

    static TypedCombiFilter() {
        NameKeyword = Keyword.intern(null, "name");
        ChunkFirstVar = RT.var("clojure.core", "chunk-first");
        CountVar = RT.var("clojure.core", "count");
        ChunkVar = RT.var("clojure.core", "chunk");
        ConsVar = RT.var("clojure.core", "cons");
        ChunkConsVar = RT.var("clojure.core", "chunk-cons");
        LessThanVar = RT.var("clojure.core", "<");
        ChunkBufferVar = RT.var("clojure.core", "chunk-buffer");
        OfTypeVar = RT.var("norsavel.big-two.combination", "of-type");
        UncheckedIncVar = RT.var("clojure.core", "unchecked-inc");
        ChunkedSeqPredVar = RT.var("clojure.core", "chunked-seq?");
        IntVar = RT.var("clojure.core", "int");
        ChunkAppendVar = RT.var("clojure.core", "chunk-append");
        FirstVar = RT.var("clojure.core", "first");
        RestVar = RT.var("clojure.core", "rest");
        SeqVar = RT.var("clojure.core", "seq");
        ChunkRestVar = RT.var("clojure.core", "chunk-rest");
    }
    public TypedCombiFilter() { }
    /// <summary>
    /// A fresh TypedPairSeqFn is built per call, so each type gets its own pairing sequence with no
    /// shared state.
    /// </summary>
    public override object invoke(object type) {
        TypedPairSeqFn fn = new TypedPairSeqFn();
        fn.type = type;
        IFn iter = fn;
        // of-type runs when this is called; only the pairing of its result is deferred.
        return iter.invoke(
          ((IFn)OfTypeVar.getRawRoot()).invoke(
            combi,
            typeKey,
            ((IFn)NameKeyword).invoke(type)));
    }
    public override bool HasArity(int x) {
        return x == 1;
    }
}
