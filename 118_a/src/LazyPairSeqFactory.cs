/*
 * Turns a source seq of positions into the lazy seq of raise-mul pair entries. Each call copies
 * the captured mode flags, lookup function, mul mode, result map and raise choices into a fresh
 * RaiseMulsSeqFn and wraps it in a LazySeq, so no work happens until the seq is walked. The
 * factory passes itself as the iteration function, so each forced step builds the rest of the seq
 * by calling back into it with the positions that remain.
 */
using clojure.lang;
using Magic;

public class LazyPairSeqFactory : AFunction, Function<LazySeq, object> {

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

    static LazyPairSeqFactory() {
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
    public LazyPairSeqFactory() {}

    /// <summary>
    /// The fields are read on every call, so each later step of a seq sees whatever values they
    /// hold when that step is forced.
    /// </summary>
    internal object ModeValue;
    internal object AltModeValue;
    internal object ChallengerMuls;
    internal object boss;
    internal IFn MulFn;
    internal object MulMode;
    internal object RaiseResult;
    internal object RaiseChoices;

    public LazySeq invokeTyped(object sourceSeq) {
        RaiseMulsSeqFn seqFn = new RaiseMulsSeqFn();
        seqFn.ModeValue = this.ModeValue;
        seqFn.AltModeValue = this.AltModeValue;
        seqFn.SourceSeq = sourceSeq;
        // The fields change names here: ChallengerMuls becomes DefaultValue, RaiseResult becomes
        // ResultMap and RaiseChoices becomes MulMap, while ModeValue and AltModeValue carry the
        // coop flag and the boss lookup set by ComputeRaiseMuls.
        seqFn.DefaultValue = this.ChallengerMuls;
        seqFn.boss = this.boss;
        seqFn.RaiseMulFn = this.MulFn;
        seqFn.MulMode = this.MulMode;
        seqFn.IterFn = (object) this;
        seqFn.ResultMap = this.RaiseResult;
        seqFn.MulMap = this.RaiseChoices;
        // LazySeq calls seqFn at most once and caches its result, so each step is computed only
        // once.
        return new LazySeq((IFn) seqFn);
    }

    public override object invoke(object sourceSeq) {
        return invokeTyped(sourceSeq);
    }

    public override bool HasArity(int c) {
        switch (c) {
            case 1: return true;
        }
        return false;
    }

}
