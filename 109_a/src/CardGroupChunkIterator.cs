/*
 * Reorders a recognized combination's cards so they follow its sorted substitute cards, and builds
 * comparable keys for replacement maps. SortCardsWithTypeFunction sorts as-cards, grouping by num
 * for a full house and otherwise using sort-cards. It then passes the sorted sequence to
 * CardGroupSeqFunction, which wraps a CardGroupChunkIterator in a LazySeq. The iterator looks up
 * each element's :id first in the replacement map and then in the id-to-card map, and it recurses
 * through the same CardGroupSeqFunction for the tail. CardSuitNumFunction turns a card into a
 * [suit num] vector, and CardValueSorter sorts those vectors over a map's values.
 */
using clojure.lang;

/// <summary>
/// Zero-argument body of one LazySeq. When realized, it produces the mapped values for the first
/// element or first chunk of SourceSeq, plus a lazy tail built by IterFunction. All four instance
/// fields must be set before the LazySeq is realized.
/// </summary>
public class CardGroupChunkIterator : AFunction {
    internal static Keyword IdKeyword;
    internal static Var ChunkFirstVar;
    internal static Var CountVar;
    internal static Var ChunkVar;
    internal static Var ConsVar;
    internal static Var ChunkConsVar;
    internal static Var LessThanVar;
    internal static Var ChunkBufferVar;
    internal static Var UncheckedIncVar;
    internal static Var SeqPredicateVar;
    internal static Var ChunkedSeqPredicateVar;
    internal static Var IntVar;
    internal static Var ChunkAppendVar;
    internal static Var FirstVar;
    internal static Var RestVar;
    internal static Var SeqVar;
    internal static Var ChunkRestVar;
    /// <summary>
    /// Remaining input. nil or an empty collection ends the output sequence.
    /// </summary>
    internal object SourceSeq;
    /// <summary>
    /// Consulted first for each :id. In sort-cards-with-type it holds the replacement id-to-card
    /// map.
    /// </summary>
    internal object ValueLookup;
    /// <summary>
    /// Used when ValueLookup has no entry for the id. Its value is fetched eagerly as the default
    /// argument, even when ValueLookup does hold the id.
    /// </summary>
    internal object FallbackLookup;
    /// <summary>
    /// Called with the rest of the input to build the tail. CardGroupSeqFunction passes itself
    /// here, so every tail is produced with the same two lookups.
    /// </summary>
    internal object IterFunction;

    static CardGroupChunkIterator() {
        IdKeyword = RT.keyword((string)null, "id");
        ChunkFirstVar = RT.var("clojure.core", "chunk-first");
        CountVar = RT.var("clojure.core", "count");
        ChunkVar = RT.var("clojure.core", "chunk");
        ConsVar = RT.var("clojure.core", "cons");
        ChunkConsVar = RT.var("clojure.core", "chunk-cons");
        LessThanVar = RT.var("clojure.core", "<");
        ChunkBufferVar = RT.var("clojure.core", "chunk-buffer");
        UncheckedIncVar = RT.var("clojure.core", "unchecked-inc");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        ChunkedSeqPredicateVar = RT.var("clojure.core", "chunked-seq?");
        IntVar = RT.var("clojure.core", "int");
        ChunkAppendVar = RT.var("clojure.core", "chunk-append");
        FirstVar = RT.var("clojure.core", "first");
        RestVar = RT.var("clojure.core", "rest");
        SeqVar = RT.var("clojure.core", "seq");
        ChunkRestVar = RT.var("clojure.core", "chunk-rest");
    }

    public CardGroupChunkIterator() :
            base() {
    }

    public override object invoke() {
        object sourceSeq = this.SourceSeq;
        // seq turns nil and empty collections into null, which ends the lazy sequence without
        // emitting anything.
        ISeq seq = (ISeq)((IFn)SeqVar.getRawRoot()).invoke(sourceSeq);
        if (seq == null) {
            return null;
        }
        // Chunked inputs such as vectors are handled a whole chunk at a time, so the output keeps
        // the input's chunking. Other seqs are handled one element at a time.
        object chunked = ((IFn)ChunkedSeqPredicateVar.getRawRoot()).invoke(seq);
        if (!RT.booleanCast(chunked)) {
            object group = ((IFn)FirstVar.getRawRoot()).invoke(seq);
            object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(group);
            // An element that is itself a seq is read as alternating keys and values. For example,
            // the list (:id 7 :num 3) becomes {:id 7 :num 3}. A map is used as is.
            object groupMap = RT.booleanCast(isSeq) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)group)) : group;
            object id = RT.get(groupMap, IdKeyword);
            // If neither lookup has the id, nil is emitted in that position instead of the element
            // being dropped. Each input element therefore yields exactly one output element.
            return ((IFn)ConsVar.getRawRoot()).invoke(
                RT.get(ValueLookup, id, RT.get(FallbackLookup, id)),
                ((IFn)IterFunction).invoke((ISeq)((IFn)RestVar.getRawRoot()).invoke(seq)));
        }
        // The buffer is sized to the chunk's count, so chunk-append is called exactly once per
        // slot. For example, a 5-card vector gives one chunk of 5 and one buffer of 5.
        IChunk chunk = (IChunk)((IFn)ChunkFirstVar.getRawRoot()).invoke(seq);
        int size = RT.count(chunk);
        ChunkBuffer buffer = (ChunkBuffer)((IFn)ChunkBufferVar.getRawRoot()).invoke(size);
        for (int i = 0; i < size; i++) {
            object item = ((Indexed)chunk).nth(i);
            object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(item);
            object itemMap = RT.booleanCast(isSeq) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)item)) : item;
            object id = RT.get(itemMap, IdKeyword);
            ((IFn)ChunkAppendVar.getRawRoot()).invoke(buffer, RT.get(ValueLookup, id, RT.get(FallbackLookup, id)));
        }
        // chunk seals the filled buffer into an IChunk. The remainder after chunk-rest is handed
        // to IterFunction, which wraps it lazily, so later chunks are processed only when reached.
        return ((IFn)ChunkConsVar.getRawRoot()).invoke(
            (IChunk)((IFn)ChunkVar.getRawRoot()).invoke(buffer),
            ((IFn)IterFunction).invoke((ISeq)((IFn)ChunkRestVar.getRawRoot()).invoke(seq)));
    }

    /// <summary>
    /// Only the zero-argument call is accepted, which is how LazySeq calls its body.
    /// </summary>
    public override bool HasArity(int var0) {
        switch (var0) {
            case 0:
                return true;
            default:
                return false;
        }
    }

}

/// <summary>
/// Returns, for a sequence of card maps, a lazy sequence of the cards found by :id. Every iterator
/// it creates reads this instance's ValueLookup and FallbackLookup. Nothing is looked up until the
/// result is walked.
/// </summary>
public class CardGroupSeqFunction : AFunction, Magic.Function<LazySeq, object> {
    internal static Keyword IdKeyword;
    internal static Var ChunkFirstVar;
    internal static Var CountVar;
    internal static Var ChunkVar;
    internal static Var ConsVar;
    internal static Var ChunkConsVar;
    internal static Var LessThanVar;
    internal static Var ChunkBufferVar;
    internal static Var UncheckedIncVar;
    internal static Var SeqPredicateVar;
    internal static Var ChunkedSeqPredicateVar;
    internal static Var IntVar;
    internal static Var ChunkAppendVar;
    internal static Var FirstVar;
    internal static Var RestVar;
    internal static Var SeqVar;
    internal static Var ChunkRestVar;
    /// <summary>
    /// Both lookups must be set before the first call, since each new iterator reads them from this
    /// instance.
    /// </summary>
    internal object ValueLookup;
    internal object FallbackLookup;

    static CardGroupSeqFunction() {
        IdKeyword = RT.keyword((string)null, "id");
        ChunkFirstVar = RT.var("clojure.core", "chunk-first");
        CountVar = RT.var("clojure.core", "count");
        ChunkVar = RT.var("clojure.core", "chunk");
        ConsVar = RT.var("clojure.core", "cons");
        ChunkConsVar = RT.var("clojure.core", "chunk-cons");
        LessThanVar = RT.var("clojure.core", "<");
        ChunkBufferVar = RT.var("clojure.core", "chunk-buffer");
        UncheckedIncVar = RT.var("clojure.core", "unchecked-inc");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        ChunkedSeqPredicateVar = RT.var("clojure.core", "chunked-seq?");
        IntVar = RT.var("clojure.core", "int");
        ChunkAppendVar = RT.var("clojure.core", "chunk-append");
        FirstVar = RT.var("clojure.core", "first");
        RestVar = RT.var("clojure.core", "rest");
        SeqVar = RT.var("clojure.core", "seq");
        ChunkRestVar = RT.var("clojure.core", "chunk-rest");
    }

    public CardGroupSeqFunction() :
            base() {
    }

    /// <summary>
    /// Each call creates one iterator for the given input. Passing this as IterFunction lets the
    /// iterator build its tail by calling back into the same function.
    /// </summary>
    public LazySeq invokeTyped(object sourceSeq) {
        return new LazySeq(new CardGroupChunkIterator() {
            SourceSeq = sourceSeq,
            ValueLookup = ValueLookup,
            FallbackLookup = FallbackLookup,
            IterFunction = this
        });
    }

    public override object invoke(object sourceSeq) {
        return invokeTyped(sourceSeq);
    }

    public override bool HasArity(int var0) {
        switch (var0) {
            case 1:
                return true;
            default:
                return false;
        }
    }

}

public class SortCardsWithTypeFunction : AFunction {
    internal static Keyword FullHouseKeyword;
    internal static Keyword NumKeyword;
    internal static Keyword StartLineKeyword;
    internal static Keyword SourceSpanKeyword;
    internal static Keyword ReplaceKeyword;
    internal static Keyword AsCardsKeyword;
    internal static Keyword EndColumnKeyword;
    internal static Keyword ColumnKeyword;
    internal static Keyword StraightFlushKeyword;
    internal static Keyword StraightKeyword;
    internal static Keyword LineKeyword;
    internal static Keyword ConnectedTriplesKeyword;
    internal static Keyword IdKeyword;
    internal static Keyword CombiTypeKeyword;
    internal static Keyword CardsKeyword;
    internal static Keyword EndLineKeyword;
    internal static Keyword StartColumnKeyword;
    internal static Keyword ConnectedPairsKeyword;
    internal static Var EqualsVar;
    internal static Var ChunkFirstVar;
    internal static Var SortByVar;
    internal static Var CountVar;
    internal static Var ChunkVar;
    internal static Var ConsVar;
    internal static Var NthVar;
    internal static Var ChunkConsVar;
    internal static Var LessThanVar;
    internal static Var ChunkBufferVar;
    internal static Var UncheckedIncVar;
    internal static Var SeqPredicateVar;
    internal static Var MapVar;
    internal static Var SortCardsVar;
    internal static Var ConcatVar;
    internal static Var ApplyVar;
    internal static Var ChunkedSeqPredicateVar;
    internal static Var ReverseVar;
    internal static Var IntVar;
    internal static Var ChunkAppendVar;
    internal static Var GroupByVar;
    internal static Var IntoVar;
    internal static Var FirstVar;
    internal static Var RestVar;
    internal static Var SeqVar;
    internal static Var MergeVar;
    internal static Var ChunkRestVar;

    static SortCardsWithTypeFunction() {
        FullHouseKeyword = RT.keyword((string)null, "full-house");
        NumKeyword = RT.keyword((string)null, "num");
        StartLineKeyword = RT.keyword((string)null, "start-line");
        SourceSpanKeyword = RT.keyword((string)null, "source-span");
        ReplaceKeyword = RT.keyword((string)null, "replace");
        AsCardsKeyword = RT.keyword((string)null, "as-cards");
        EndColumnKeyword = RT.keyword((string)null, "end-column");
        ColumnKeyword = RT.keyword((string)null, "column");
        StraightFlushKeyword = RT.keyword((string)null, "straight-flush");
        StraightKeyword = RT.keyword((string)null, "straight");
        LineKeyword = RT.keyword((string)null, "line");
        ConnectedTriplesKeyword = RT.keyword((string)null, "connected-triples");
        IdKeyword = RT.keyword((string)null, "id");
        CombiTypeKeyword = RT.keyword((string)null, "combi-type");
        CardsKeyword = RT.keyword((string)null, "cards");
        EndLineKeyword = RT.keyword((string)null, "end-line");
        StartColumnKeyword = RT.keyword((string)null, "start-column");
        ConnectedPairsKeyword = RT.keyword((string)null, "connected-pairs");
        EqualsVar = RT.var("clojure.core", "=");
        ChunkFirstVar = RT.var("clojure.core", "chunk-first");
        SortByVar = RT.var("clojure.core", "sort-by");
        CountVar = RT.var("clojure.core", "count");
        ChunkVar = RT.var("clojure.core", "chunk");
        ConsVar = RT.var("clojure.core", "cons");
        NthVar = RT.var("clojure.core", "nth");
        ChunkConsVar = RT.var("clojure.core", "chunk-cons");
        LessThanVar = RT.var("clojure.core", "<");
        ChunkBufferVar = RT.var("clojure.core", "chunk-buffer");
        UncheckedIncVar = RT.var("clojure.core", "unchecked-inc");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        MapVar = RT.var("clojure.core", "map");
        SortCardsVar = RT.var("nornerio.gd.combination", "sort-cards");
        ConcatVar = RT.var("clojure.core", "concat");
        ApplyVar = RT.var("clojure.core", "apply");
        ChunkedSeqPredicateVar = RT.var("clojure.core", "chunked-seq?");
        ReverseVar = RT.var("clojure.core", "reverse");
        IntVar = RT.var("clojure.core", "int");
        ChunkAppendVar = RT.var("clojure.core", "chunk-append");
        GroupByVar = RT.var("clojure.core", "group-by");
        IntoVar = RT.var("clojure.core", "into");
        FirstVar = RT.var("clojure.core", "first");
        RestVar = RT.var("clojure.core", "rest");
        SeqVar = RT.var("clojure.core", "seq");
        MergeVar = RT.var("clojure.core", "merge");
        ChunkRestVar = RT.var("clojure.core", "chunk-rest");
    }

    public SortCardsWithTypeFunction() :
            base() {
    }

    /// <summary>
    /// Accepts the combination either as a map or as a seq of alternating keys and values. The four
    /// fields come from the destructured map, but merge at the end works on the argument as given,
    /// so the other keys of a map argument pass through unchanged.
    /// </summary>
    public override object invoke(object type_cards) {
        object typeMap = RT.booleanCast(((IFn)SeqPredicateVar.getRawRoot()).invoke(type_cards)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(type_cards)) : type_cards;
        object combi_type = RT.get(typeMap, CombiTypeKeyword);
        object cards = RT.get(typeMap, CardsKeyword);
        object as_cards = RT.get(typeMap, AsCardsKeyword);
        object replace = RT.get(typeMap, ReplaceKeyword);
        object sorted_as_cards;
        // = receives the keyword first. A missing :combi-type reads as nil and takes the else
        // branch.
        if (RT.booleanCast(((IFn)EqualsVar.getRawRoot()).invoke(FullHouseKeyword, combi_type))) {
            // The triple goes first: each same-num group sorted, the larger group before the smaller.
            object groups = ((IFn)MapVar.getRawRoot()).invoke(new SortCardGroupFunction(), ((IFn)GroupByVar.getRawRoot()).invoke(NumKeyword, as_cards));
            // sort-by count orders the mapped groups from smallest to largest, and reverse puts
            // the largest first. For example, groups of size 2 and 3 end up in the order 3 then 2.
            // apply concat then flattens them into one sequence. sort-by is stable, so reverse
            // also swaps groups of equal size.
            sorted_as_cards = ((IFn)ApplyVar.getRawRoot()).invoke(ConcatVar.getRawRoot(), ((IFn)ReverseVar.getRawRoot()).invoke(((IFn)SortByVar.getRawRoot()).invoke(CountVar.getRawRoot(), groups)));
        } else {
            // The flag passed to sort-cards is true only for :straight, :straight-flush,
            // :connected-pairs and :connected-triples. Every other type, including nil, passes
            // false.
            object can_a_as_1 = RT.booleanCast(RT.set(StraightKeyword, StraightFlushKeyword, ConnectedPairsKeyword, ConnectedTriplesKeyword).contains(combi_type)) ? Magic.Constants.True : Magic.Constants.False;
            sorted_as_cards = ((IFn)SortCardsVar.getRawRoot()).invoke(as_cards, can_a_as_1);
        }
        // A replacement card in as-cards stands where the wild card it replaces goes in cards.
        object replace_id_to_card = ((IFn)IntoVar.getRawRoot()).invoke(PersistentArrayMap.EMPTY, ((IFn)MapVar.getRawRoot()).invoke(new PairByIdFunction(), replace));
        object id_to_card = ((IFn)IntoVar.getRawRoot()).invoke(PersistentArrayMap.EMPTY, ((IFn)MapVar.getRawRoot()).invoke(new KeyByIdFunction(), cards));
        // Each sorted as-card is swapped for the card under the same :id, trying the replacement
        // map first and then cards. An id found in neither gives nil at that position.
        object sorted_cards = new CardGroupSeqFunction() { ValueLookup = replace_id_to_card, FallbackLookup = id_to_card }.invoke(sorted_as_cards);
        // into [] realizes both sequences, so all lookups run here. :cards and :as-cards come back
        // as vectors that match index by index.
        return ((IFn)MergeVar.getRawRoot()).invoke(type_cards, RT.mapUniqueKeys(CardsKeyword, ((IFn)IntoVar.getRawRoot()).invoke(PersistentVector.EMPTY, sorted_cards), AsCardsKeyword, ((IFn)IntoVar.getRawRoot()).invoke(PersistentVector.EMPTY, sorted_as_cards)));
    }

    public override bool HasArity(int var0) {
        switch (var0) {
            case 1:
                return true;
            default:
                return false;
        }
    }

}

public class CardSuitNumFunction : AFunction {
    internal static Keyword SuitKeyword;
    internal static Keyword NumKeyword;
    internal static Var SeqPredicateVar;
    internal static Var SeqVar;

    static CardSuitNumFunction() {
        SuitKeyword = RT.keyword((string)null, "suit");
        NumKeyword = RT.keyword((string)null, "num");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        SeqVar = RT.var("clojure.core", "seq");
    }

    public CardSuitNumFunction() :
            base() {
    }

    /// <summary>
    /// Reads a card given as a map or as a key/value seq and returns [suit num]. Missing keys give
    /// nil, so {:suit :h} yields [:h nil].
    /// </summary>
    public APersistentVector invokeTyped(object card) {
        object pcard = card;
        object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(pcard);
        object cardMap = RT.booleanCast(isSeq) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)pcard)) : pcard;
        object suit = RT.get(cardMap, SuitKeyword);
        object num = RT.get(cardMap, NumKeyword);
        return (APersistentVector)RT.vector(new object[] { suit, num });
    }

    public override object invoke(object card) {
        return invokeTyped(card);
    }

    public override bool HasArity(int var0) {
        switch (var0) {
            case 1:
                return true;
            default:
                return false;
        }
    }

}

public class CardValueSorter : AFunction {
    internal static Keyword SuitKeyword;
    internal static Keyword NumKeyword;
    internal static Keyword StartLineKeyword;
    internal static Keyword SourceSpanKeyword;
    internal static Keyword EndColumnKeyword;
    internal static Keyword ColumnKeyword;
    internal static Keyword LineKeyword;
    internal static Keyword EndLineKeyword;
    internal static Keyword StartColumnKeyword;
    internal static Var ValsVar;
    internal static Var SeqPredicateVar;
    internal static Var MapVar;
    internal static Var SortVar;
    internal static Var SeqVar;

    static CardValueSorter() {
        SuitKeyword = RT.keyword((string)null, "suit");
        NumKeyword = RT.keyword((string)null, "num");
        StartLineKeyword = RT.keyword((string)null, "start-line");
        SourceSpanKeyword = RT.keyword((string)null, "source-span");
        EndColumnKeyword = RT.keyword((string)null, "end-column");
        ColumnKeyword = RT.keyword((string)null, "column");
        LineKeyword = RT.keyword((string)null, "line");
        EndLineKeyword = RT.keyword((string)null, "end-line");
        StartColumnKeyword = RT.keyword((string)null, "start-column");
        ValsVar = RT.var("clojure.core", "vals");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        MapVar = RT.var("clojure.core", "map");
        SortVar = RT.var("clojure.core", "sort");
        SeqVar = RT.var("clojure.core", "seq");
    }

    public CardValueSorter() :
            base() {
    }

    /// <summary>
    /// Builds a key for a replacement map that ignores its keys: each value becomes [suit num], and
    /// the pairs are sorted. Vectors of equal length compare element by element, so the order is by
    /// suit, then num. A nil or empty map gives an empty sequence. Two maps with different keys but
    /// the same value cards give equal keys.
    /// </summary>
    public override object invoke(object replace) {
        return ((IFn)SortVar.getRawRoot()).invoke(((IFn)MapVar.getRawRoot()).invoke(new CardSuitNumFunction().withMeta(RT.mapUniqueKeys(new object[] { LineKeyword, 144, ColumnKeyword, 44, SourceSpanKeyword, RT.mapUniqueKeys(new object[] { StartLineKeyword, 144, StartColumnKeyword, 44, EndLineKeyword, 144, EndColumnKeyword, 79 }) })), ((IFn)ValsVar.getRawRoot()).invoke(replace)));
    }

    public override bool HasArity(int var0) {
        switch (var0) {
            case 1:
                return true;
            default:
                return false;
        }
    }

}
