/*
 * Body of one lazy step: it walks the positions, skips the boss, and emits a [[boss pos] entry]
 * vector for each remaining position, deferring the tail by calling IterFn on what is left.
 * Chunked input is handled a whole chunk at a time and plain seqs one element at a time. PairEntry
 * builds each entry from the raise choices, lookup function, mode flags and result map.
 */
using clojure.lang;

public class RaiseMulsSeqFn : AFunction {

    internal static Keyword PerPairKey;
    internal static Keyword ElseKey;
    internal static Keyword ResultKey;
    internal static Keyword MulsKey;
    internal static Var ChunkRestVar;
    internal static Var ChunkFirstVar;
    internal static Var FirstVar;
    internal static Var ChunkVar;
    internal static Var RestVar;
    internal static Var ChunkedSeqPredicateVar;
    internal static Var ChunkAppendVar;
    internal static Var IntVar;
    internal static Var UncheckedIncVar;
    internal static Var ChunkConsVar;
    internal static Var AssocVar;
    internal static Var SeqVar;
    internal static Var CountVar;
    internal static Var EqualsVar;
    internal static Var NotEqualsVar;
    internal static Var ConsVar;
    internal static Var ChunkBufferVar;
    internal static Var LessThanVar;

    static RaiseMulsSeqFn() {
        PerPairKey = Keyword.intern((string) null, "per-pair");
        ElseKey = Keyword.intern((string) null, "else");
        ResultKey = Keyword.intern((string) null, "result");
        MulsKey = Keyword.intern((string) null, "muls");
        ChunkRestVar = RT.var("clojure.core", "chunk-rest");
        ChunkFirstVar = RT.var("clojure.core", "chunk-first");
        FirstVar = RT.var("clojure.core", "first");
        ChunkVar = RT.var("clojure.core", "chunk");
        RestVar = RT.var("clojure.core", "rest");
        ChunkedSeqPredicateVar = RT.var("clojure.core", "chunked-seq?");
        ChunkAppendVar = RT.var("clojure.core", "chunk-append");
        IntVar = RT.var("clojure.core", "int");
        UncheckedIncVar = RT.var("clojure.core", "unchecked-inc");
        ChunkConsVar = RT.var("clojure.core", "chunk-cons");
        AssocVar = RT.var("clojure.core", "assoc");
        SeqVar = RT.var("clojure.core", "seq");
        CountVar = RT.var("clojure.core", "count");
        EqualsVar = RT.var("clojure.core", "=");
        NotEqualsVar = RT.var("clojure.core", "not=");
        ConsVar = RT.var("clojure.core", "cons");
        ChunkBufferVar = RT.var("clojure.core", "chunk-buffer");
        LessThanVar = RT.var("clojure.core", "<");
    }
    public RaiseMulsSeqFn() {}

    internal object ModeValue;
    internal object AltModeValue;
    internal object SourceSeq;
    internal object DefaultValue;
    internal object boss;
    internal IFn RaiseMulFn;
    internal object MulMode;
    internal object IterFn;
    internal object ResultMap;
    internal object MulMap;

    public override object invoke() {
        object remaining = this.SourceSeq;
        while (true) {
            ISeq seq = (ISeq) ((IFn) SeqVar.getRawRoot()).invoke(remaining);
            // When the positions run out, null is returned, which LazySeq reads as the empty seq.
            if (seq == null) {
                return null;
            }
            // A chunked seq is filtered one whole chunk at a time into a buffer sized to the
            // chunk; the buffer ends up one short when the boss is in that chunk.
            if (RT.booleanCast(((IFn) ChunkedSeqPredicateVar.getRawRoot()).invoke((object) seq))) {
                IChunk chunk = (IChunk) ((IFn) ChunkFirstVar.getRawRoot()).invoke((object) seq);
                int size = RT.count((object) chunk);
                ChunkBuffer buffer = (ChunkBuffer) ((IFn) ChunkBufferVar.getRawRoot()).invoke((object) size);
                for (int i = 0; i < size; i++) {
                    object pos = ((Indexed) chunk).nth(i);
                    if (RT.booleanCast(((IFn) NotEqualsVar.getRawRoot()).invoke(pos, this.boss))) {
                        ((IFn) ChunkAppendVar.getRawRoot()).invoke((object) buffer, PairEntry(pos));
                    }
                }
                // chunk-cons returns just the rest when the filtered chunk is empty, and the rest
                // stays lazy because IterFn only wraps it in a new LazySeq.
                return ((IFn) ChunkConsVar.getRawRoot()).invoke(
                    ((IFn) ChunkVar.getRawRoot()).invoke((object) buffer),
                    ((IFn) this.IterFn).invoke(((IFn) ChunkRestVar.getRawRoot()).invoke((object) seq)));
            }
            object first = ((IFn) FirstVar.getRawRoot()).invoke((object) seq);
            // On the plain path the boss is skipped by looping instead of recursing, so a step
            // always ends on a non-boss position or at the end.
            if (RT.booleanCast(((IFn) NotEqualsVar.getRawRoot()).invoke(first, this.boss))) {
                return ((IFn) ConsVar.getRawRoot()).invoke(
                    PairEntry(first),
                    ((IFn) this.IterFn).invoke(((IFn) RestVar.getRawRoot()).invoke((object) seq)));
            }
            // Example: source (0 1 2) with boss 0: the first element 0 is skipped, the loop moves
            // to (1 2), and the step returns [[0 1] entry] consed onto a lazy (2).
            remaining = ((IFn) RestVar.getRawRoot()).invoke((object) seq);
        }
    }

    /// <summary>
    /// The entry always carries :muls, a vector of the boss's and the position's raise-choices
    /// values, and gains :result only when the position counts as acted and ResultMap has a truthy
    /// value under [boss pos].
    /// </summary>
    private object PairEntry(object pos) {
        APersistentVector pair = (APersistentVector) RT.vector((object) this.boss, pos);
        object entry = RT.mapUniqueKeys((object) MulsKey, (object) RT.vector(RT.get(this.MulMap, this.boss), RT.get(this.MulMap, pos)));
        object acted;
        if (RT.booleanCast(this.ModeValue)) {
            // In coop mode a pair counts only when the boss acted and the lookup is also truthy
            // for this position; otherwise the boss's falsy value passes through.
            acted = RT.booleanCast(this.AltModeValue) ? this.RaiseMulFn.invoke(pos) : this.AltModeValue;
        } else if (RT.booleanCast(((IFn) EqualsVar.getRawRoot()).invoke((object) PerPairKey, this.MulMode))) {
            object bossActed = this.RaiseMulFn.invoke(this.boss);
            // In :per-pair mode the boss acting is enough; otherwise the lookup on this position
            // decides. Example: the boss lookup is nil and the position's lookup is truthy, so
            // that truthy value is used.
            acted = RT.booleanCast(bossActed) ? bossActed : this.RaiseMulFn.invoke(pos);
        } else {
            // Any other mode uses the one shared value from all positions, so every pair gets the
            // same answer.
            acted = this.DefaultValue;
        }
        // A falsy acted value passes through unchanged; a nil ResultMap, as left by blocked coop
        // mode, also yields nil, so no :result is added.
        object result = RT.booleanCast(acted) ? RT.get(this.ResultMap, (object) pair) : acted;
        if (RT.booleanCast(result)) {
            entry = ((IFn) AssocVar.getRawRoot()).invoke(entry, (object) ResultKey, result);
        }
        // This two-element vector is what into treats as a map entry.
        return RT.vector((object) pair, entry);
    }

    public override bool HasArity(int c) {
        switch (c) {
            case 0: return true;
        }
        return false;
    }

}
