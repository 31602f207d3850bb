/*
 * Creates lazy filtered sequences. Each call packs the input, the shared Predicate and the factory
 * itself into a FilterChunkSeq and wraps it in a LazySeq, so no element is examined until the
 * sequence is realized. FilterChunkSeq calls back into this factory for the rest of the input, so
 * one factory instance serves every step of a sequence.
 */
using System;
using clojure.lang;

public class LazyFilterFactory : AFunction, Magic.Function<LazySeq, object>
{
    internal static Keyword IdKeyword;

    internal static Var ChunkFirstVar;

    internal static Var CountVar;

    internal static Var ChunkVar;

    internal static Var NotVar;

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

    /// <summary>
    /// Must hold a callable value before any returned sequence is realized. It is copied into each
    /// FilterChunkSeq when invokeTyped runs, so changing it later affects only the steps created
    /// afterwards.
    /// </summary>
    internal object Predicate;

    static LazyFilterFactory()
    {
        IdKeyword = Keyword.intern((string)null, "id");
        ChunkFirstVar = RT.var("clojure.core", "chunk-first");
        CountVar = RT.var("clojure.core", "count");
        ChunkVar = RT.var("clojure.core", "chunk");
        NotVar = RT.var("clojure.core", "not");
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

    public LazySeq invokeTyped(object remaining)
    {
        FilterChunkSeq x = new FilterChunkSeq();
        x.Remaining = remaining;
        x.Predicate = this.Predicate;
        // Passing the factory itself lets each step build its successor with the same predicate.
        x.IterFn = this;
        return new LazySeq((IFn)x);
    }

    /// <summary>
    /// The untyped call delegates to the typed one.
    /// </summary>
    public override object invoke(object remaining) => this.invokeTyped(remaining);

    public override bool HasArity(int x) => x == 1 ? true : false;
}
