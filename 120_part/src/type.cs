/// <summary>
/// Holds no state and runs a fixed list of expression objects through their eval methods.
/// </summary>
public static class CombinationLoader {
    /// <summary>
    /// Calls eval on each expression in the listed order. An expression that relies on definitions
    /// made by an earlier one has to stay below it. An exception from any call stops every call
    /// after it.
    /// </summary>
    public static void Initialize() {
        norsavel.big_two.combination_expr_3.eval();
        norsavel.big_two.combination.type_expr_1.eval();
        norsavel.big_two.combination.type_expr_2.eval();
        norsavel.big_two.combination.type_expr_3.eval();
        norsavel.big_two.combination.type_expr_4.eval();
        norsavel.big_two.combination.type_expr_5.eval();
    }
}

/// <summary>
/// Zero-argument function that prepares the current namespace. It refers clojure.core and then
/// requires three namespaces under the aliases p-combi, rank and s. Those are the namespaces whose
/// Vars the sorting classes below look up.
/// </summary>
public class ReferRequireFn : clojure.lang.AFunction {
    internal static clojure.lang.Var ReferVar;
    internal static clojure.lang.Var RequireVar;
    /// <summary>
    /// Vars are resolved once, when the class is first used. Each invoke then reads getRawRoot, so
    /// a redefined root value is picked up on the next call, but thread-local bindings of these
    /// Vars are ignored.
    /// </summary>
    static ReferRequireFn() {
        ReferVar = clojure.lang.RT.var("clojure.core", "refer");
        RequireVar = clojure.lang.RT.var("clojure.core", "require");
    }
    public override object invoke() {
        // Pushes an empty binding frame that is paired with popThreadBindings in the finally
        // block. The thread's binding stack stays balanced even when refer or require throws.
        clojure.lang.Var.pushThreadBindings(clojure.lang.PersistentArrayMap.EMPTY);
        try {
            ((clojure.lang.IFn)ReferVar.getRawRoot()).invoke(clojure.lang.Symbol.intern(null, "clojure.core"));
            // Each vector is a libspec of namespace, :as and alias. require loads any of the three
            // namespaces that are not yet loaded, registers the aliases in the current namespace
            // and returns its own result as this function's result.
            return ((clojure.lang.IFn)RequireVar.getRawRoot()).invoke(
                clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "norsavel.poker-utils.combination"), clojure.lang.Keyword.intern(null, "as"), clojure.lang.Symbol.intern(null, "p-combi")),
                clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "norsavel.big-two.combination.rank"), clojure.lang.Keyword.intern(null, "as"), clojure.lang.Symbol.intern(null, "rank")),
                clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "norsavel.big-two.combination.strength"), clojure.lang.Keyword.intern(null, "as"), clojure.lang.Symbol.intern(null, "s")));
        } finally {
            clojure.lang.Var.popThreadBindings();
        }
    }
    /// <summary>
    /// Reports that only the zero-argument call exists; the other HasArity overrides below follow
    /// the same pattern with their own count.
    /// </summary>
    public override bool HasArity(int arity){
        if(arity != 0) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Zero-argument function that adds the symbol norsavel.big-two.combination.type to the collection
/// held by *loaded-libs*. require consults that collection to decide whether a namespace still
/// needs loading.
/// </summary>
public class RefOpsFn : clojure.lang.AFunction {
    internal static clojure.lang.Var CommuteVar;
    internal static clojure.lang.Var ConjVar;
    internal static clojure.lang.Var DerefVar;
    static RefOpsFn() {
        CommuteVar = clojure.lang.RT.var("clojure.core", "commute");
        ConjVar = clojure.lang.RT.var("clojure.core", "conj");
        DerefVar = clojure.lang.RT.var("clojure.core", "deref");
    }
    public override object invoke() {
        // deref of the *loaded-libs* Var yields the reference it holds, and commute applies conj
        // with the namespace symbol to it. commute works only inside a running transaction, so
        // callers must invoke this within one. Adding a symbol that a set already contains leaves
        // the set unchanged.
        return ((clojure.lang.IFn)CommuteVar.getRawRoot()).invoke(((clojure.lang.IFn)DerefVar.getRawRoot()).invoke(clojure.lang.RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), clojure.lang.Symbol.intern(null, "norsavel.big-two.combination.type"));
    }
    public override bool HasArity(int arity){
        if(arity != 0) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// One-argument function: passes 1 and the cards to simples, then orders that result with
/// sort-common-combis. SortedPairsFn and SortedTriplesFn are identical except for the literal 2 or
/// 3.
/// </summary>
public class SortedSinglesFn : clojure.lang.AFunction {
    internal static clojure.lang.Var SimplesVar;
    internal static clojure.lang.Var SortCommonCombisVar;
    static SortedSinglesFn() {
        SimplesVar = clojure.lang.RT.var("norsavel.poker-utils.combination", "simples");
        SortCommonCombisVar = clojure.lang.RT.var("norsavel.big-two.combination.rank", "sort-common-combis");
    }
    /// <summary>
    /// The inner simples call runs first, so sort-common-combis always receives its complete result
    /// rather than the raw cards. The count is passed as a boxed long.
    /// </summary>
    public override object invoke(object cards) {
        return ((clojure.lang.IFn)SortCommonCombisVar.getRawRoot()).invoke(
            ((clojure.lang.IFn)SimplesVar.getRawRoot()).invoke((object)1L, cards));
    }
    public override bool HasArity(int arity){
        if(arity != 1) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Same pipeline as SortedSinglesFn with 2 as the first argument to simples.
/// </summary>
public class SortedPairsFn : clojure.lang.AFunction {
    internal static clojure.lang.Var SimplesVar;
    internal static clojure.lang.Var SortCommonCombisVar;
    static SortedPairsFn() {
        SimplesVar = clojure.lang.RT.var("norsavel.poker-utils.combination", "simples");
        SortCommonCombisVar = clojure.lang.RT.var("norsavel.big-two.combination.rank", "sort-common-combis");
    }
    public override object invoke(object cards) {
        return ((clojure.lang.IFn)SortCommonCombisVar.getRawRoot()).invoke(
            ((clojure.lang.IFn)SimplesVar.getRawRoot()).invoke((object)2L, cards));
    }
    public override bool HasArity(int arity){
        if(arity != 1) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Same pipeline as SortedSinglesFn with 3 as the first argument to simples.
/// </summary>
public class SortedTriplesFn : clojure.lang.AFunction {
    internal static clojure.lang.Var SimplesVar;
    internal static clojure.lang.Var SortCommonCombisVar;
    static SortedTriplesFn() {
        SimplesVar = clojure.lang.RT.var("norsavel.poker-utils.combination", "simples");
        SortCommonCombisVar = clojure.lang.RT.var("norsavel.big-two.combination.rank", "sort-common-combis");
    }
    public override object invoke(object cards) {
        return ((clojure.lang.IFn)SortCommonCombisVar.getRawRoot()).invoke(
            ((clojure.lang.IFn)SimplesVar.getRawRoot()).invoke((object)3L, cards));
    }
    public override bool HasArity(int arity){
        if(arity != 1) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Runs straights on the cards with true as its second argument, then orders the result with
/// sort-common-combis.
/// </summary>
public class SortedStraightsFn : clojure.lang.AFunction {
    internal static clojure.lang.Var StraightsVar;
    internal static clojure.lang.Var SortCommonCombisVar;
    static SortedStraightsFn() {
        StraightsVar = clojure.lang.RT.var("norsavel.poker-utils.combination", "straights");
        SortCommonCombisVar = clojure.lang.RT.var("norsavel.big-two.combination.rank", "sort-common-combis");
    }
    public override object invoke(object cards) {
        return ((clojure.lang.IFn)SortCommonCombisVar.getRawRoot()).invoke(
            ((clojure.lang.IFn)StraightsVar.getRawRoot()).invoke(cards, (object)Magic.Constants.True));
    }
    public override bool HasArity(int arity){
        if(arity != 1) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Runs flushes on the cards alone, with no second argument, then orders the result with
/// sort-common-combis.
/// </summary>
public class SortedFlushesFn : clojure.lang.AFunction {
    internal static clojure.lang.Var FlushesVar;
    internal static clojure.lang.Var SortCommonCombisVar;
    static SortedFlushesFn() {
        FlushesVar = clojure.lang.RT.var("norsavel.poker-utils.combination", "flushes");
        SortCommonCombisVar = clojure.lang.RT.var("norsavel.big-two.combination.rank", "sort-common-combis");
    }
    public override object invoke(object cards) {
        return ((clojure.lang.IFn)SortCommonCombisVar.getRawRoot()).invoke(
            ((clojure.lang.IFn)FlushesVar.getRawRoot()).invoke(cards));
    }
    public override bool HasArity(int arity){
        if(arity != 1) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Runs straight-flushes on the cards with true as its second argument, then orders the result with
/// sort-common-combis.
/// </summary>
public class SortedStraightFlushesFn : clojure.lang.AFunction {
    internal static clojure.lang.Var StraightFlushesVar;
    internal static clojure.lang.Var SortCommonCombisVar;
    static SortedStraightFlushesFn() {
        StraightFlushesVar = clojure.lang.RT.var("norsavel.poker-utils.combination", "straight-flushes");
        SortCommonCombisVar = clojure.lang.RT.var("norsavel.big-two.combination.rank", "sort-common-combis");
    }
    public override object invoke(object cards) {
        return ((clojure.lang.IFn)SortCommonCombisVar.getRawRoot()).invoke(
            ((clojure.lang.IFn)StraightFlushesVar.getRawRoot()).invoke(cards, (object)Magic.Constants.True));
    }
    public override bool HasArity(int arity){
        if(arity != 1) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Reducing step for RecordKeysFn that files one type in the accumulated map under its :name value.
/// </summary>
public class NameAssocFn : clojure.lang.AFunction {
    internal static clojure.lang.Keyword NameKeyword;
    internal static clojure.lang.Var AssocVar;
    static NameAssocFn() {
        NameKeyword = clojure.lang.Keyword.intern((string)null, "name");
        AssocVar = clojure.lang.RT.var("clojure.core", "assoc");
    }
    public override object invoke(object acc, object combinationType) {
        // Keyword.invoke reads :name from the type, so a type without :name is stored under the
        // key nil. A later type with the same name replaces an earlier one: reducing [{:name
        // :pair, :n 1} {:name :pair, :n 2}] keeps only {:name :pair, :n 2}.
        return ((clojure.lang.IFn)AssocVar.getRawRoot()).invoke(acc, NameKeyword.invoke(combinationType), combinationType);
    }
    public override bool HasArity(int arity){
        if(arity != 2) {
            return false;
        }
        return true;
    }
}

public class RecordKeysFn : clojure.lang.AFunction {
    internal static clojure.lang.Keyword StartLineKeyword;
    internal static clojure.lang.Keyword SourceSpanKeyword;
    internal static clojure.lang.Keyword NameKeyword;
    internal static clojure.lang.Keyword EndColumnKeyword;
    internal static clojure.lang.Keyword ColumnKeyword;
    internal static clojure.lang.Keyword LineKeyword;
    internal static clojure.lang.Keyword EndLineKeyword;
    internal static clojure.lang.Keyword StartColumnKeyword;
    internal static clojure.lang.Var ReduceVar;
    internal static clojure.lang.Var AssocVar;
    static RecordKeysFn() {
        StartLineKeyword = clojure.lang.Keyword.intern((string)null, "start-line");
        SourceSpanKeyword = clojure.lang.Keyword.intern((string)null, "source-span");
        NameKeyword = clojure.lang.Keyword.intern((string)null, "name");
        EndColumnKeyword = clojure.lang.Keyword.intern((string)null, "end-column");
        ColumnKeyword = clojure.lang.Keyword.intern((string)null, "column");
        LineKeyword = clojure.lang.Keyword.intern((string)null, "line");
        EndLineKeyword = clojure.lang.Keyword.intern((string)null, "end-line");
        StartColumnKeyword = clojure.lang.Keyword.intern((string)null, "start-column");
        ReduceVar = clojure.lang.RT.var("clojure.core", "reduce");
        AssocVar = clojure.lang.RT.var("clojure.core", "assoc");
    }
    /// <summary>
    /// The types by :name.
    /// </summary>
    public override object invoke(object types) {
        // Reduces from an empty map with a fresh NameAssocFn, so nil or empty types yield {}.
        // Example: [{:name :single} {:name :pair}] gives {:single {:name :single}, :pair {:name
        // :pair}}.
        return ((clojure.lang.IFn)ReduceVar.getRawRoot()).invoke(new NameAssocFn(), clojure.lang.PersistentArrayMap.EMPTY, types);
    }
    public override bool HasArity(int arity){
        if(arity != 1) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Reducing step for RecordMetaKeysFn that appends one type to the vector kept under that type's
/// :cards-cnt value.
/// </summary>
public class CardsCountReduceFn : clojure.lang.AFunction {
    internal static clojure.lang.Keyword CardsCntKeyword;
    internal static clojure.lang.Var SeqPredicateVar;
    internal static clojure.lang.Var UpdateVar;
    internal static clojure.lang.Var FnilVar;
    internal static clojure.lang.Var ConjVar;
    internal static clojure.lang.Var SeqVar;
    static CardsCountReduceFn() {
        CardsCntKeyword = clojure.lang.Keyword.intern((string)null, "cards-cnt");
        SeqPredicateVar = clojure.lang.RT.var("clojure.core", "seq?");
        UpdateVar = clojure.lang.RT.var("clojure.core", "update");
        FnilVar = clojure.lang.RT.var("clojure.core", "fnil");
        ConjVar = clojure.lang.RT.var("clojure.core", "conj");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
    }
    public override object invoke(object acc, object combinationType) {
        // seq? is true for lists and other seqs but false for maps and vectors, and it selects
        // which form of the type is used below.
        object isSeq = ((clojure.lang.IFn)SeqPredicateVar.getRawRoot()).invoke(combinationType);
        // A type given as a seq of alternating keys and values is turned into a hash map, so
        // (:cards-cnt 2 :name :pair) becomes {:cards-cnt 2, :name :pair}. Any other value passes
        // through unchanged.
        object destructured = (isSeq is bool ? (bool)isSeq : isSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((object)(clojure.lang.ISeq)combinationType)) : combinationType;
        object typeMap = destructured;
        // RT.get returns null when :cards-cnt is absent, so such types are grouped under the key
        // nil.
        object cardsCnt = clojure.lang.RT.get(destructured, (object)CardsCntKeyword);
        // fnil substitutes [] for a missing group before conj, so the first type of a count starts
        // a one-element vector and later ones append to it. The map form is stored, not the
        // original seq. Trace: {} plus {:cards-cnt 2} gives {2 [t1]}; adding {:cards-cnt 1} gives
        // {2 [t1], 1 [t2]}; another count-2 type gives {2 [t1 t3], 1 [t2]}.
        return ((clojure.lang.IFn)UpdateVar.getRawRoot()).invoke(acc, cardsCnt, ((clojure.lang.IFn)FnilVar.getRawRoot()).invoke(ConjVar.getRawRoot(), (object)clojure.lang.PersistentVector.EMPTY), typeMap);
    }
    public override bool HasArity(int arity){
        if(arity != 2) {
            return false;
        }
        return true;
    }
}

public class RecordMetaKeysFn : clojure.lang.AFunction {
    internal static clojure.lang.Keyword CardsCntKeyword;
    internal static clojure.lang.Keyword StartLineKeyword;
    internal static clojure.lang.Keyword SourceSpanKeyword;
    internal static clojure.lang.Keyword EndColumnKeyword;
    internal static clojure.lang.Keyword ColumnKeyword;
    internal static clojure.lang.Keyword LineKeyword;
    internal static clojure.lang.Keyword EndLineKeyword;
    internal static clojure.lang.Keyword StartColumnKeyword;
    internal static clojure.lang.Var SeqPredicateVar;
    internal static clojure.lang.Var UpdateVar;
    internal static clojure.lang.Var FnilVar;
    internal static clojure.lang.Var ReduceVar;
    internal static clojure.lang.Var ConjVar;
    internal static clojure.lang.Var SeqVar;
    static RecordMetaKeysFn() {
        CardsCntKeyword = clojure.lang.Keyword.intern((string)null, "cards-cnt");
        StartLineKeyword = clojure.lang.Keyword.intern((string)null, "start-line");
        SourceSpanKeyword = clojure.lang.Keyword.intern((string)null, "source-span");
        EndColumnKeyword = clojure.lang.Keyword.intern((string)null, "end-column");
        ColumnKeyword = clojure.lang.Keyword.intern((string)null, "column");
        LineKeyword = clojure.lang.Keyword.intern((string)null, "line");
        EndLineKeyword = clojure.lang.Keyword.intern((string)null, "end-line");
        StartColumnKeyword = clojure.lang.Keyword.intern((string)null, "start-column");
        SeqPredicateVar = clojure.lang.RT.var("clojure.core", "seq?");
        UpdateVar = clojure.lang.RT.var("clojure.core", "update");
        FnilVar = clojure.lang.RT.var("clojure.core", "fnil");
        ReduceVar = clojure.lang.RT.var("clojure.core", "reduce");
        ConjVar = clojure.lang.RT.var("clojure.core", "conj");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
    }
    /// <summary>
    /// The types grouped by :cards-cnt, each group in the order given.
    /// </summary>
    public override object invoke(object types) {
        // Reduces from an empty map with a fresh CardsCountReduceFn; nil or empty types yield {}.
        return ((clojure.lang.IFn)ReduceVar.getRawRoot()).invoke(new CardsCountReduceFn(), clojure.lang.PersistentArrayMap.EMPTY, types);
    }
    public override bool HasArity(int arity){
        if(arity != 1) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Body of one lazy-sequence step that turns entries of Source into types found in Lookup.
/// LazyChunkSeqFn fills the three instance fields before wrapping the body in a LazySeq.
/// </summary>
public class LazyChunkSeqBody : clojure.lang.AFunction {
    internal static clojure.lang.Var ChunkFirstVar;
    internal static clojure.lang.Var CountVar;
    internal static clojure.lang.Var ChunkVar;
    internal static clojure.lang.Var ConsVar;
    internal static clojure.lang.Var ChunkConsVar;
    internal static clojure.lang.Var LessThanVar;
    internal static clojure.lang.Var ChunkBufferVar;
    internal static clojure.lang.Var UncheckedIncVar;
    internal static clojure.lang.Var ChunkedSeqPredicateVar;
    internal static clojure.lang.Var IntVar;
    internal static clojure.lang.Var SecondVar;
    internal static clojure.lang.Var ChunkAppendVar;
    internal static clojure.lang.Var FirstVar;
    internal static clojure.lang.Var RestVar;
    internal static clojure.lang.Var AssocVar;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var ChunkRestVar;
    /// <summary>
    /// Entries not yet processed at this step.
    /// </summary>
    internal object Source;
    /// <summary>
    /// Map from type name to type, shared unchanged by every step of one sequence.
    /// </summary>
    internal object Lookup;
    /// <summary>
    /// The LazyChunkSeqFn that created this body; calling it on the remaining entries produces the
    /// next unrealized step.
    /// </summary>
    internal object Iterator;
    static LazyChunkSeqBody() {
        ChunkFirstVar = clojure.lang.RT.var("clojure.core", "chunk-first");
        CountVar = clojure.lang.RT.var("clojure.core", "count");
        ChunkVar = clojure.lang.RT.var("clojure.core", "chunk");
        ConsVar = clojure.lang.RT.var("clojure.core", "cons");
        ChunkConsVar = clojure.lang.RT.var("clojure.core", "chunk-cons");
        LessThanVar = clojure.lang.RT.var("clojure.core", "<");
        ChunkBufferVar = clojure.lang.RT.var("clojure.core", "chunk-buffer");
        UncheckedIncVar = clojure.lang.RT.var("clojure.core", "unchecked-inc");
        ChunkedSeqPredicateVar = clojure.lang.RT.var("clojure.core", "chunked-seq?");
        IntVar = clojure.lang.RT.var("clojure.core", "int");
        SecondVar = clojure.lang.RT.var("clojure.core", "second");
        ChunkAppendVar = clojure.lang.RT.var("clojure.core", "chunk-append");
        FirstVar = clojure.lang.RT.var("clojure.core", "first");
        RestVar = clojure.lang.RT.var("clojure.core", "rest");
        AssocVar = clojure.lang.RT.var("clojure.core", "assoc");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
        ChunkRestVar = clojure.lang.RT.var("clojure.core", "chunk-rest");
    }
    /// <summary>
    /// Looks up the entry's first element in Lookup; a missing name gives null. If the entry's
    /// second element is truthy, it is added to that type as a key with value true. Example: with
    /// Lookup {:a {:name :a}}, entry [:a :b] gives {:name :a, :b true}, while [:a], [:a nil] and
    /// [:a false] give {:name :a}. An unknown name with a flag gives just {:b true}.
    /// </summary>
    private object TypeFor(object entry) {
        object legalType = clojure.lang.RT.get(Lookup, ((clojure.lang.IFn)FirstVar.getRawRoot()).invoke(entry));
        object flag = ((clojure.lang.IFn)SecondVar.getRawRoot()).invoke(entry);
        // Mirrors Clojure truthiness: only null and false skip the assoc; any other value,
        // including 0 or an empty string, counts as true.
        if (flag is bool ? (bool)flag : flag != null) {
            return ((clojure.lang.IFn)AssocVar.getRawRoot()).invoke(legalType, ((clojure.lang.IFn)SecondVar.getRawRoot()).invoke(entry), (object)Magic.Constants.True);
        }
        return legalType;
    }
    public override object invoke() {
        // seq returns null for a nil or empty source, which ends the lazy sequence here.
        clojure.lang.ISeq remaining = (clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke(Source);
        if (remaining == null) {
            return null;
        }
        object isChunked = ((clojure.lang.IFn)ChunkedSeqPredicateVar.getRawRoot()).invoke((object)remaining);
        // Non-chunked seqs are handled one element per step; chunked seqs, such as those over
        // vectors, take the path below.
        if (!(isChunked is bool ? (bool)isChunked : isChunked != null)) {
            object entry = ((clojure.lang.IFn)FirstVar.getRawRoot()).invoke((object)remaining);
            // The rest is handed to Iterator, which returns an unrealized LazySeq, so walking a
            // long list does not deepen the call stack.
            return ((clojure.lang.IFn)ConsVar.getRawRoot()).invoke(TypeFor(entry), ((clojure.lang.IFn)Iterator).invoke((object)(clojure.lang.ISeq)((clojure.lang.IFn)RestVar.getRawRoot()).invoke((object)remaining)));
        }
        // The whole first chunk is converted as soon as this step is realized, so TypeFor runs on
        // every entry in the chunk even if the consumer reads only the first element.
        clojure.lang.IChunk chunk = (clojure.lang.IChunk)((clojure.lang.IFn)ChunkFirstVar.getRawRoot()).invoke((object)remaining);
        int size = clojure.lang.RT.count((object)chunk);
        // The buffer is sized to the chunk's count, so the loop's appends fill it exactly.
        clojure.lang.ChunkBuffer buffer = (clojure.lang.ChunkBuffer)((clojure.lang.IFn)ChunkBufferVar.getRawRoot()).invoke((object)size);
        for (int index = 0; index < size; index++) {
            object entry = ((clojure.lang.Indexed)chunk).nth(index);
            ((clojure.lang.IFn)ChunkAppendVar.getRawRoot()).invoke((object)buffer, TypeFor(entry));
        }
        // chunk seals the buffer into a chunk, and chunk-cons puts it in front of the lazily built
        // remainder that starts after the chunk (chunk-rest).
        return ((clojure.lang.IFn)ChunkConsVar.getRawRoot()).invoke(
            (object)(clojure.lang.IChunk)((clojure.lang.IFn)ChunkVar.getRawRoot()).invoke((object)buffer),
            ((clojure.lang.IFn)Iterator).invoke((object)(clojure.lang.ISeq)((clojure.lang.IFn)ChunkRestVar.getRawRoot()).invoke((object)remaining)));
    }
    public override bool HasArity(int arity){
        if(arity != 0) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Builds a lazy sequence of types from a sequence of entries, resolving names through the Lookup
/// map carried by this instance.
/// </summary>
public class LazyChunkSeqFn : clojure.lang.AFunction, Magic.Function<clojure.lang.LazySeq, object> {
    internal static clojure.lang.Var ChunkFirstVar;
    internal static clojure.lang.Var CountVar;
    internal static clojure.lang.Var ChunkVar;
    internal static clojure.lang.Var ConsVar;
    internal static clojure.lang.Var ChunkConsVar;
    internal static clojure.lang.Var LessThanVar;
    internal static clojure.lang.Var ChunkBufferVar;
    internal static clojure.lang.Var UncheckedIncVar;
    internal static clojure.lang.Var ChunkedSeqPredicateVar;
    internal static clojure.lang.Var IntVar;
    internal static clojure.lang.Var SecondVar;
    internal static clojure.lang.Var ChunkAppendVar;
    internal static clojure.lang.Var FirstVar;
    internal static clojure.lang.Var RestVar;
    internal static clojure.lang.Var AssocVar;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var ChunkRestVar;
    internal object Lookup;
    static LazyChunkSeqFn() {
        ChunkFirstVar = clojure.lang.RT.var("clojure.core", "chunk-first");
        CountVar = clojure.lang.RT.var("clojure.core", "count");
        ChunkVar = clojure.lang.RT.var("clojure.core", "chunk");
        ConsVar = clojure.lang.RT.var("clojure.core", "cons");
        ChunkConsVar = clojure.lang.RT.var("clojure.core", "chunk-cons");
        LessThanVar = clojure.lang.RT.var("clojure.core", "<");
        ChunkBufferVar = clojure.lang.RT.var("clojure.core", "chunk-buffer");
        UncheckedIncVar = clojure.lang.RT.var("clojure.core", "unchecked-inc");
        ChunkedSeqPredicateVar = clojure.lang.RT.var("clojure.core", "chunked-seq?");
        IntVar = clojure.lang.RT.var("clojure.core", "int");
        SecondVar = clojure.lang.RT.var("clojure.core", "second");
        ChunkAppendVar = clojure.lang.RT.var("clojure.core", "chunk-append");
        FirstVar = clojure.lang.RT.var("clojure.core", "first");
        RestVar = clojure.lang.RT.var("clojure.core", "rest");
        AssocVar = clojure.lang.RT.var("clojure.core", "assoc");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
        ChunkRestVar = clojure.lang.RT.var("clojure.core", "chunk-rest");
    }
    /// <summary>
    /// Creates a fresh body for each call, copying the current Lookup and passing itself as
    /// Iterator so every later step uses the same lookup. Nothing is computed until the LazySeq is
    /// realized, and the LazySeq runs the body at most once and caches the result.
    /// </summary>
    public override clojure.lang.LazySeq invokeTyped(object source) {
        LazyChunkSeqBody body = new LazyChunkSeqBody();
        body.Source = source;
        body.Lookup = Lookup;
        body.Iterator = this;
        return new clojure.lang.LazySeq((clojure.lang.IFn)body);
    }
    /// <summary>
    /// Untyped entry point that delegates to invokeTyped.
    /// </summary>
    public override object invoke(object source) {
        return invokeTyped(source);
    }
    public override bool HasArity(int arity){
        if(arity != 1) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// One-argument function that converts a collection of type specs into a vector of the matching
/// types, in the same order.
/// </summary>
public class LegalTypesFn : clojure.lang.AFunction {
    internal static clojure.lang.Var ChunkFirstVar;
    internal static clojure.lang.Var NameTypeVar;
    internal static clojure.lang.Var CountVar;
    internal static clojure.lang.Var ChunkVar;
    internal static clojure.lang.Var ConsVar;
    internal static clojure.lang.Var VecVar;
    internal static clojure.lang.Var ChunkConsVar;
    internal static clojure.lang.Var LessThanVar;
    internal static clojure.lang.Var ChunkBufferVar;
    internal static clojure.lang.Var UncheckedIncVar;
    internal static clojure.lang.Var LegalTypesVar;
    internal static clojure.lang.Var ChunkedSeqPredicateVar;
    internal static clojure.lang.Var IntVar;
    internal static clojure.lang.Var SecondVar;
    internal static clojure.lang.Var ChunkAppendVar;
    internal static clojure.lang.Var FirstVar;
    internal static clojure.lang.Var RestVar;
    internal static clojure.lang.Var AssocVar;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var ChunkRestVar;
    static LegalTypesFn() {
        ChunkFirstVar = clojure.lang.RT.var("clojure.core", "chunk-first");
        NameTypeVar = clojure.lang.RT.var("norsavel.big-two.combination.type", "name-type");
        CountVar = clojure.lang.RT.var("clojure.core", "count");
        ChunkVar = clojure.lang.RT.var("clojure.core", "chunk");
        ConsVar = clojure.lang.RT.var("clojure.core", "cons");
        VecVar = clojure.lang.RT.var("clojure.core", "vec");
        ChunkConsVar = clojure.lang.RT.var("clojure.core", "chunk-cons");
        LessThanVar = clojure.lang.RT.var("clojure.core", "<");
        ChunkBufferVar = clojure.lang.RT.var("clojure.core", "chunk-buffer");
        UncheckedIncVar = clojure.lang.RT.var("clojure.core", "unchecked-inc");
        LegalTypesVar = clojure.lang.RT.var("norsavel.big-two.combination.type", "legal-types");
        ChunkedSeqPredicateVar = clojure.lang.RT.var("clojure.core", "chunked-seq?");
        IntVar = clojure.lang.RT.var("clojure.core", "int");
        SecondVar = clojure.lang.RT.var("clojure.core", "second");
        ChunkAppendVar = clojure.lang.RT.var("clojure.core", "chunk-append");
        FirstVar = clojure.lang.RT.var("clojure.core", "first");
        RestVar = clojure.lang.RT.var("clojure.core", "rest");
        AssocVar = clojure.lang.RT.var("clojure.core", "assoc");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
        ChunkRestVar = clojure.lang.RT.var("clojure.core", "chunk-rest");
    }
    public override object invoke(object typeSpecs) {
        // Rebuilds the name-to-type map on every call by passing the current root value of
        // legal-types to name-type, so a change to either root is seen on the next call.
        object typesByName = ((clojure.lang.IFn)NameTypeVar.getRawRoot()).invoke(LegalTypesVar.getRawRoot());
        clojure.lang.IFn vec = (clojure.lang.IFn)VecVar.getRawRoot();
        // Lookup must be set before the iterator is first called, because each body copies it when
        // the body is created.
        LazyChunkSeqFn iterate = new LazyChunkSeqFn();
        iterate.Lookup = typesByName;
        clojure.lang.IFn iterator = iterate;
        // vec realizes the whole lazy sequence at once. nil or empty specs give [], and [[:pair]
        // [:flush :x]] gives [pair-type, flush-type with :x true], with each type taken from the
        // lookup map.
        return vec.invoke(iterator.invoke(typeSpecs));
    }
    public override bool HasArity(int arity){
        if(arity != 1) {
            return false;
        }
        return true;
    }
}
