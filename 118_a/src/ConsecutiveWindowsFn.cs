/// <summary>
/// Builds, for a window of entries, every way of taking one item from each entry's group, with the
/// chosen items joined into one flat sequence, and checks a window through the consecutive-nums?
/// var. ConsecutiveWindowsFn maps second over the window to get the groups and reduces them with
/// WindowReducer, starting from a vector that holds one empty vector. Each reduction step wraps the
/// group in a WindowCombinationsFn, whose lazy body walks the combinations built so far and,
/// through CombinationsLazy and CombinationsSeqBody, appends each group item to each of them;
/// CombinationsSeqBody keeps chunked input chunked. The lazy bodies get their input, their fixed
/// prefix or group, and the function that made them through fields set just before the LazySeq is
/// built. Each class resolves its vars once in a static constructor and reads their root values at
/// every call. FirstElementSelector applies its Selector field to element 0 of its argument.
/// </summary>
public class FirstElementSelector : clojure.lang.AFunction
{
    internal static clojure.lang.Var NthVar;

    /// <summary>
    /// Function applied to the extracted element; invoke calls it without a check, so it must be
    /// assigned before the first call or that call fails on null.
    /// </summary>
    internal object Selector;

    static FirstElementSelector()
    {
        NthVar = clojure.lang.RT.@var("clojure.core", "nth");
    }
    public FirstElementSelector()
    {
    }
    public override object invoke(object entry)
    {
        // Index 0 with a null not-found value: an empty or nil entry yields null instead of
        // throwing, and that null is what Selector then receives.
        object firstElement = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(entry, 0L, null);

        return ((clojure.lang.IFn)this.Selector).invoke(firstElement);
    }
    
    /// <summary>
    /// Only one-argument calls are accepted, matching invoke(object).
    /// </summary>
    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }

        return true;
    }
}

/// <summary>
/// Body of one lazy step that puts combo in front of each item of source; CombinationsLazy builds
/// it, and LazySeq calls it when the sequence is first realized.
/// </summary>
public class CombinationsSeqBody : clojure.lang.AFunction
{

    internal static clojure.lang.Var ChunkRestFn;

    internal static clojure.lang.Var ChunkFirstFn;

    internal static clojure.lang.Var FirstFn;

    internal static clojure.lang.Var ChunkFn;

    internal static clojure.lang.Var RestFn;

    internal static clojure.lang.Var ChunkedSeqPred;

    internal static clojure.lang.Var ChunkAppendFn;

    internal static clojure.lang.Var IntFn;

    internal static clojure.lang.Var IncFn;

    internal static clojure.lang.Var ChunkConsFn;

    internal static clojure.lang.Var ConcatFn;

    internal static clojure.lang.Var SeqFn;

    internal static clojure.lang.Var CountFn;

    internal static clojure.lang.Var ConsFn;

    internal static clojure.lang.Var ChunkBufferFn;

    internal static clojure.lang.Var LessFn;

    /// <summary>
    /// Items still to be walked; each one is appended after combo to make one output element.
    /// </summary>
    internal object source;

    /// <summary>
    /// Shared prefix, one accumulated combination; concat places its elements before the elements
    /// of each item.
    /// </summary>
    internal object combo;

    /// <summary>
    /// Function applied to the rest of source to make the lazy tail; CombinationsLazy passes
    /// itself, so the tail keeps the same combo.
    /// </summary>
    internal object Iterator;

    static CombinationsSeqBody()
    {
        ChunkRestFn = clojure.lang.RT.@var("clojure.core", "chunk-rest");
        ChunkFirstFn = clojure.lang.RT.@var("clojure.core", "chunk-first");
        FirstFn = clojure.lang.RT.@var("clojure.core", "first");
        ChunkFn = clojure.lang.RT.@var("clojure.core", "chunk");
        RestFn = clojure.lang.RT.@var("clojure.core", "rest");
        ChunkedSeqPred = clojure.lang.RT.@var("clojure.core", "chunked-seq?");
        ChunkAppendFn = clojure.lang.RT.@var("clojure.core", "chunk-append");
        IntFn = clojure.lang.RT.@var("clojure.core", "int");
        IncFn = clojure.lang.RT.@var("clojure.core", "unchecked-inc");
        ChunkConsFn = clojure.lang.RT.@var("clojure.core", "chunk-cons");
        ConcatFn = clojure.lang.RT.@var("clojure.core", "concat");
        SeqFn = clojure.lang.RT.@var("clojure.core", "seq");
        CountFn = clojure.lang.RT.@var("clojure.core", "count");
        ConsFn = clojure.lang.RT.@var("clojure.core", "cons");
        ChunkBufferFn = clojure.lang.RT.@var("clojure.core", "chunk-buffer");
        LessFn = clojure.lang.RT.@var("clojure.core", "<");
    }
    public CombinationsSeqBody()
    {
    }

    /// <summary>
    /// Produces one cell or one chunk and defers the rest. Example: combo (a b) and source ([c] [d
    /// e]) give (a b c) now, and the tail later yields (a b d e).
    /// </summary>
    public override object invoke()
    {
        // seq turns nil or an empty collection into null, and returning null here ends the lazy
        // sequence.
        clojure.lang.ISeq seq = (clojure.lang.ISeq)((clojure.lang.IFn)SeqFn.getRawRoot()).invoke(this.source);
        if (seq == null)
        {
            return null;
        }

        object chunked = ((clojure.lang.IFn)ChunkedSeqPred.getRawRoot()).invoke(seq);
        // The chunked-seq? result is tested with Clojure truthiness, where only false and null are
        // false; a seq that is not chunked is extended one element at a time.
        if (!(chunked is bool ? (bool)chunked : chunked != null))
        {
            object head = ((clojure.lang.IFn)FirstFn.getRawRoot()).invoke(seq);
            object tail = ((clojure.lang.IFn)RestFn.getRawRoot()).invoke(seq);
            // Only the head is combined now; Iterator on the tail returns a new unrealized
            // LazySeq, so a long input does not recurse on the stack.
            return ((clojure.lang.IFn)ConsFn.getRawRoot()).invoke(((clojure.lang.IFn)ConcatFn.getRawRoot()).invoke(this.combo, head), ((clojure.lang.IFn)this.Iterator).invoke(tail));
        }

        // For a chunked seq the whole first chunk is handled eagerly, so the result is chunked as
        // well.
        clojure.lang.IChunk chunk = (clojure.lang.IChunk)((clojure.lang.IFn)ChunkFirstFn.getRawRoot()).invoke(seq);
        int size = clojure.lang.RT.count(chunk);
        // The buffer is sized to the chunk because exactly one combination is appended per chunk
        // element.
        clojure.lang.ChunkBuffer buffer = (clojure.lang.ChunkBuffer)((clojure.lang.IFn)ChunkBufferFn.getRawRoot()).invoke(size);
        for (int index = 0; index < size; index++)
        {
            // Each chunk element becomes concat of combo and that element.
            object item = chunk.nth(index);
            ((clojure.lang.IFn)ChunkAppendFn.getRawRoot()).invoke(buffer, ((clojure.lang.IFn)ConcatFn.getRawRoot()).invoke(this.combo, item));
        }

        // chunk-rest skips the chunk just handled; the remaining chunks go through Iterator
        // lazily, like the single-element tail.
        object restChunks = ((clojure.lang.IFn)ChunkRestFn.getRawRoot()).invoke(seq);
        // chunk seals the buffer into a chunk before chunk-cons places it ahead of the lazy tail.
        return ((clojure.lang.IFn)ChunkConsFn.getRawRoot()).invoke(((clojure.lang.IFn)ChunkFn.getRawRoot()).invoke(buffer), ((clojure.lang.IFn)this.Iterator).invoke(restChunks));
    }
    
    /// <summary>
    /// Zero arity, because LazySeq calls its body with no arguments.
    /// </summary>
    public override bool HasArity(int arity)
    {
        if (arity != 0)
        {
            return false;
        }

        return true;
    }
}

/// <summary>
/// Calling it makes a lazy sequence of combo joined with each item of the argument; the combo field
/// is fixed per instance.
/// </summary>
public class CombinationsLazy : clojure.lang.AFunction, Magic.Function<clojure.lang.LazySeq, object>
{

    internal static clojure.lang.Var ChunkRestFn;

    internal static clojure.lang.Var ChunkFirstFn;

    internal static clojure.lang.Var FirstFn;

    internal static clojure.lang.Var ChunkFn;

    internal static clojure.lang.Var RestFn;

    internal static clojure.lang.Var ChunkedSeqPred;

    internal static clojure.lang.Var ChunkAppendFn;

    internal static clojure.lang.Var IntFn;

    internal static clojure.lang.Var IncFn;

    internal static clojure.lang.Var ChunkConsFn;

    internal static clojure.lang.Var ConcatFn;

    internal static clojure.lang.Var SeqFn;

    internal static clojure.lang.Var CountFn;

    internal static clojure.lang.Var ConsFn;

    internal static clojure.lang.Var ChunkBufferFn;

    internal static clojure.lang.Var LessFn;

    /// <summary>
    /// Prefix copied into each body, so it must be set before the instance is invoked.
    /// </summary>
    internal object combo;

    static CombinationsLazy()
    {
        ChunkRestFn = clojure.lang.RT.@var("clojure.core", "chunk-rest");
        ChunkFirstFn = clojure.lang.RT.@var("clojure.core", "chunk-first");
        FirstFn = clojure.lang.RT.@var("clojure.core", "first");
        ChunkFn = clojure.lang.RT.@var("clojure.core", "chunk");
        RestFn = clojure.lang.RT.@var("clojure.core", "rest");
        ChunkedSeqPred = clojure.lang.RT.@var("clojure.core", "chunked-seq?");
        ChunkAppendFn = clojure.lang.RT.@var("clojure.core", "chunk-append");
        IntFn = clojure.lang.RT.@var("clojure.core", "int");
        IncFn = clojure.lang.RT.@var("clojure.core", "unchecked-inc");
        ChunkConsFn = clojure.lang.RT.@var("clojure.core", "chunk-cons");
        ConcatFn = clojure.lang.RT.@var("clojure.core", "concat");
        SeqFn = clojure.lang.RT.@var("clojure.core", "seq");
        CountFn = clojure.lang.RT.@var("clojure.core", "count");
        ConsFn = clojure.lang.RT.@var("clojure.core", "cons");
        ChunkBufferFn = clojure.lang.RT.@var("clojure.core", "chunk-buffer");
        LessFn = clojure.lang.RT.@var("clojure.core", "<");
    }
    public CombinationsLazy()
    {
    }
    
    /// <summary>
    /// Nothing is read from source yet; the body captures source, combo and this instance, and runs
    /// when the returned LazySeq is first realized.
    /// </summary>
    public clojure.lang.LazySeq invokeTyped(object source)
    {
        CombinationsSeqBody body = new CombinationsSeqBody();
        body.source = source;
        body.combo = combo;
        body.Iterator = this;
        return new clojure.lang.LazySeq((clojure.lang.IFn)body);
    }
    
    /// <summary>
    /// Untyped entry point used by IFn callers such as WindowCombinationsBody and the Iterator
    /// field of CombinationsSeqBody.
    /// </summary>
    public override object invoke(object source)
    {
        return invokeTyped(source);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }

        return true;
    }
}

/// <summary>
/// Lazy body that, for each accumulated combination in source, emits that combination extended by
/// each item of combo, in source order and then item order.
/// </summary>
public class WindowCombinationsBody : clojure.lang.AFunction
{
    internal static clojure.lang.Var ChunkRestFn;

    internal static clojure.lang.Var ChunkFirstFn;

    internal static clojure.lang.Var FirstFn;

    internal static clojure.lang.Var ChunkFn;

    internal static clojure.lang.Var RestFn;

    internal static clojure.lang.Var ChunkedSeqPred;

    internal static clojure.lang.Var ChunkAppendFn;

    internal static clojure.lang.Var IntFn;

    internal static clojure.lang.Var IncFn;

    internal static clojure.lang.Var ChunkConsFn;

    internal static clojure.lang.Var ConcatFn;

    internal static clojure.lang.Var SeqFn;

    internal static clojure.lang.Var CountFn;

    internal static clojure.lang.Var ConsFn;

    internal static clojure.lang.Var ChunkBufferFn;

    internal static clojure.lang.Var LessFn;

    /// <summary>
    /// Accumulated combinations still to be extended.
    /// </summary>
    internal object source;

    /// <summary>
    /// The group whose items are appended to each accumulated combination.
    /// </summary>
    internal object combo;

    /// <summary>
    /// WindowCombinationsFn applied to the rest of source, so the same group also extends the tail.
    /// </summary>
    internal object Iterator;

    static WindowCombinationsBody()
    {
        ChunkRestFn = clojure.lang.RT.@var("clojure.core", "chunk-rest");
        ChunkFirstFn = clojure.lang.RT.@var("clojure.core", "chunk-first");
        FirstFn = clojure.lang.RT.@var("clojure.core", "first");
        ChunkFn = clojure.lang.RT.@var("clojure.core", "chunk");
        RestFn = clojure.lang.RT.@var("clojure.core", "rest");
        ChunkedSeqPred = clojure.lang.RT.@var("clojure.core", "chunked-seq?");
        ChunkAppendFn = clojure.lang.RT.@var("clojure.core", "chunk-append");
        IntFn = clojure.lang.RT.@var("clojure.core", "int");
        IncFn = clojure.lang.RT.@var("clojure.core", "unchecked-inc");
        ChunkConsFn = clojure.lang.RT.@var("clojure.core", "chunk-cons");
        ConcatFn = clojure.lang.RT.@var("clojure.core", "concat");
        SeqFn = clojure.lang.RT.@var("clojure.core", "seq");
        CountFn = clojure.lang.RT.@var("clojure.core", "count");
        ConsFn = clojure.lang.RT.@var("clojure.core", "cons");
        ChunkBufferFn = clojure.lang.RT.@var("clojure.core", "chunk-buffer");
        LessFn = clojure.lang.RT.@var("clojure.core", "<");
    }
    public WindowCombinationsBody()
    {
    }

    /// <summary>
    /// Example: source ((a) (b)) and combo ([x] [y]) give (a x), (a y), (b x), (b y); only the
    /// first head is combined in this call, and the later heads go through Iterator.
    /// </summary>
    public override object invoke()
    {
        object remaining = this.source;
        // Loops instead of recursing, so heads with no extensions are skipped without building
        // nested lazy steps; with an empty group every head is skipped and null is returned.
        while (true)
        {
            clojure.lang.ISeq seq = (clojure.lang.ISeq)((clojure.lang.IFn)SeqFn.getRawRoot()).invoke(remaining);
            if (seq == null)
            {
                return null;
            }

            object head = ((clojure.lang.IFn)FirstFn.getRawRoot()).invoke(seq);
            CombinationsLazy combinations = new CombinationsLazy();
            combinations.combo = head;
            // A fresh CombinationsLazy fixes head as the prefix and walks the group; seq forces
            // its first step only to find out whether it produced anything.
            clojure.lang.ISeq extended = (clojure.lang.ISeq)((clojure.lang.IFn)SeqFn.getRawRoot()).invoke(combinations.invoke(this.combo));
            if (extended != null)
            {
                object tail = ((clojure.lang.IFn)RestFn.getRawRoot()).invoke(remaining);
                // concat stays lazy, so later heads are handled only when a consumer reaches them.
                return ((clojure.lang.IFn)ConcatFn.getRawRoot()).invoke(extended, ((clojure.lang.IFn)this.Iterator).invoke(tail));
            }

            // This head produced no extension, so the loop moves on to the next one within the
            // same call.
            remaining = ((clojure.lang.IFn)RestFn.getRawRoot()).invoke(remaining);
        }
    }
    
    public override bool HasArity(int arity)
    {
        if (arity != 0)
        {
            return false;
        }

        return true;
    }
}

/// <summary>
/// Per-group function: calling it on the accumulated combinations returns a LazySeq of each of them
/// extended by each item of the group held in combo.
/// </summary>
public class WindowCombinationsFn : clojure.lang.AFunction, Magic.Function<clojure.lang.LazySeq, object>
{

    internal static clojure.lang.Var ChunkRestFn;

    internal static clojure.lang.Var ChunkFirstFn;

    internal static clojure.lang.Var FirstFn;

    internal static clojure.lang.Var ChunkFn;

    internal static clojure.lang.Var RestFn;

    internal static clojure.lang.Var ChunkedSeqPred;

    internal static clojure.lang.Var ChunkAppendFn;

    internal static clojure.lang.Var IntFn;

    internal static clojure.lang.Var IncFn;

    internal static clojure.lang.Var ChunkConsFn;

    internal static clojure.lang.Var ConcatFn;

    internal static clojure.lang.Var SeqFn;

    internal static clojure.lang.Var CountFn;

    internal static clojure.lang.Var ConsFn;

    internal static clojure.lang.Var ChunkBufferFn;

    internal static clojure.lang.Var LessFn;

    /// <summary>
    /// The group for this reduction step; it must be set before the instance is invoked.
    /// </summary>
    internal object combo;

    static WindowCombinationsFn()
    {
        ChunkRestFn = clojure.lang.RT.@var("clojure.core", "chunk-rest");
        ChunkFirstFn = clojure.lang.RT.@var("clojure.core", "chunk-first");
        FirstFn = clojure.lang.RT.@var("clojure.core", "first");
        ChunkFn = clojure.lang.RT.@var("clojure.core", "chunk");
        RestFn = clojure.lang.RT.@var("clojure.core", "rest");
        ChunkedSeqPred = clojure.lang.RT.@var("clojure.core", "chunked-seq?");
        ChunkAppendFn = clojure.lang.RT.@var("clojure.core", "chunk-append");
        IntFn = clojure.lang.RT.@var("clojure.core", "int");
        IncFn = clojure.lang.RT.@var("clojure.core", "unchecked-inc");
        ChunkConsFn = clojure.lang.RT.@var("clojure.core", "chunk-cons");
        ConcatFn = clojure.lang.RT.@var("clojure.core", "concat");
        SeqFn = clojure.lang.RT.@var("clojure.core", "seq");
        CountFn = clojure.lang.RT.@var("clojure.core", "count");
        ConsFn = clojure.lang.RT.@var("clojure.core", "cons");
        ChunkBufferFn = clojure.lang.RT.@var("clojure.core", "chunk-buffer");
        LessFn = clojure.lang.RT.@var("clojure.core", "<");
    }
    public WindowCombinationsFn()
    {
    }
    
    /// <summary>
    /// Same pattern as CombinationsLazy: the body runs on first realization, and because Iterator
    /// is this instance, every recursive tail keeps the same group.
    /// </summary>
    public clojure.lang.LazySeq invokeTyped(object source)
    {
        WindowCombinationsBody body = new WindowCombinationsBody();
        body.source = source;
        body.combo = combo;
        body.Iterator = this;
        return new clojure.lang.LazySeq((clojure.lang.IFn)body);
    }
    
    public override object invoke(object source)
    {
        return invokeTyped(source);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }

        return true;
    }
}

/// <summary>
/// Reduction step that extends the accumulated combinations by one group.
/// </summary>
public class WindowReducer : clojure.lang.AFunction
{
    internal static clojure.lang.Var ChunkRestFn;

    internal static clojure.lang.Var ChunkFirstFn;

    internal static clojure.lang.Var FirstFn;

    internal static clojure.lang.Var ChunkFn;

    internal static clojure.lang.Var RestFn;

    internal static clojure.lang.Var ChunkedSeqPred;

    internal static clojure.lang.Var ChunkAppendFn;

    internal static clojure.lang.Var IntFn;

    internal static clojure.lang.Var IncFn;

    internal static clojure.lang.Var ChunkConsFn;

    internal static clojure.lang.Var ConcatFn;

    internal static clojure.lang.Var SeqFn;

    internal static clojure.lang.Var CountFn;

    internal static clojure.lang.Var ConsFn;

    internal static clojure.lang.Var ChunkBufferFn;

    internal static clojure.lang.Var LessFn;

    static WindowReducer()
    {
        ChunkRestFn = clojure.lang.RT.@var("clojure.core", "chunk-rest");
        ChunkFirstFn = clojure.lang.RT.@var("clojure.core", "chunk-first");
        FirstFn = clojure.lang.RT.@var("clojure.core", "first");
        ChunkFn = clojure.lang.RT.@var("clojure.core", "chunk");
        RestFn = clojure.lang.RT.@var("clojure.core", "rest");
        ChunkedSeqPred = clojure.lang.RT.@var("clojure.core", "chunked-seq?");
        ChunkAppendFn = clojure.lang.RT.@var("clojure.core", "chunk-append");
        IntFn = clojure.lang.RT.@var("clojure.core", "int");
        IncFn = clojure.lang.RT.@var("clojure.core", "unchecked-inc");
        ChunkConsFn = clojure.lang.RT.@var("clojure.core", "chunk-cons");
        ConcatFn = clojure.lang.RT.@var("clojure.core", "concat");
        SeqFn = clojure.lang.RT.@var("clojure.core", "seq");
        CountFn = clojure.lang.RT.@var("clojure.core", "count");
        ConsFn = clojure.lang.RT.@var("clojure.core", "cons");
        ChunkBufferFn = clojure.lang.RT.@var("clojure.core", "chunk-buffer");
        LessFn = clojure.lang.RT.@var("clojure.core", "<");
    }
    public WindowReducer()
    {
    }
    /// <summary>
    /// acc is the sequence built so far and next is one group from the window; the result is
    /// unrealized, so the reduce only nests lazy sequences, which are walked when the result is
    /// consumed.
    /// </summary>
    public override object invoke(object acc, object next)
    {
        // A new instance is needed for each step because the group lives in an instance field.
        WindowCombinationsFn combinations = new WindowCombinationsFn();
        combinations.combo = next;
        clojure.lang.IFn iterate = combinations;

        return iterate.invoke(acc);
    }
    public override bool HasArity(int arity)
    {
        if (arity != 2)
        {
            return false;
        }

        return true;
    }
}

public class ConsecutiveWindowsFn : clojure.lang.AFunction
{
    internal static clojure.lang.Keyword StartLineKey;

    internal static clojure.lang.Keyword SourceSpanKey;

    internal static clojure.lang.Keyword EndColumnKey;

    internal static clojure.lang.Keyword ColumnKey;

    internal static clojure.lang.Keyword LineKey;

    internal static clojure.lang.Keyword EndLineKey;

    internal static clojure.lang.Keyword StartColumnKey;

    internal static clojure.lang.Var ChunkRestFn;

    internal static clojure.lang.Var ChunkFirstFn;

    internal static clojure.lang.Var FirstFn;

    internal static clojure.lang.Var ChunkFn;

    internal static clojure.lang.Var RestFn;

    internal static clojure.lang.Var ChunkedSeqPred;

    internal static clojure.lang.Var ChunkAppendFn;

    internal static clojure.lang.Var IntFn;

    internal static clojure.lang.Var SecondFn;

    internal static clojure.lang.Var ReduceFn;

    internal static clojure.lang.Var IncFn;

    internal static clojure.lang.Var ChunkConsFn;

    internal static clojure.lang.Var ConcatFn;

    internal static clojure.lang.Var SeqFn;

    internal static clojure.lang.Var MapFn;

    internal static clojure.lang.Var CountFn;

    internal static clojure.lang.Var ConsFn;

    internal static clojure.lang.Var ChunkBufferFn;

    internal static clojure.lang.Var LessFn;

    static ConsecutiveWindowsFn()
    {
        StartLineKey = clojure.lang.Keyword.intern((string)null, "start-line");
        SourceSpanKey = clojure.lang.Keyword.intern((string)null, "source-span");
        EndColumnKey = clojure.lang.Keyword.intern((string)null, "end-column");
        ColumnKey = clojure.lang.Keyword.intern((string)null, "column");
        LineKey = clojure.lang.Keyword.intern((string)null, "line");
        EndLineKey = clojure.lang.Keyword.intern((string)null, "end-line");
        StartColumnKey = clojure.lang.Keyword.intern((string)null, "start-column");
        ChunkRestFn = clojure.lang.RT.@var("clojure.core", "chunk-rest");
        ChunkFirstFn = clojure.lang.RT.@var("clojure.core", "chunk-first");
        FirstFn = clojure.lang.RT.@var("clojure.core", "first");
        ChunkFn = clojure.lang.RT.@var("clojure.core", "chunk");
        RestFn = clojure.lang.RT.@var("clojure.core", "rest");
        ChunkedSeqPred = clojure.lang.RT.@var("clojure.core", "chunked-seq?");
        ChunkAppendFn = clojure.lang.RT.@var("clojure.core", "chunk-append");
        IntFn = clojure.lang.RT.@var("clojure.core", "int");
        SecondFn = clojure.lang.RT.@var("clojure.core", "second");
        ReduceFn = clojure.lang.RT.@var("clojure.core", "reduce");
        IncFn = clojure.lang.RT.@var("clojure.core", "unchecked-inc");
        ChunkConsFn = clojure.lang.RT.@var("clojure.core", "chunk-cons");
        ConcatFn = clojure.lang.RT.@var("clojure.core", "concat");
        SeqFn = clojure.lang.RT.@var("clojure.core", "seq");
        MapFn = clojure.lang.RT.@var("clojure.core", "map");
        CountFn = clojure.lang.RT.@var("clojure.core", "count");
        ConsFn = clojure.lang.RT.@var("clojure.core", "cons");
        ChunkBufferFn = clojure.lang.RT.@var("clojure.core", "chunk-buffer");
        LessFn = clojure.lang.RT.@var("clojure.core", "<");
    }
    public ConsecutiveWindowsFn()
    {
    }
    /// <summary>
    /// Every way to take one pair from each rank group of a window of consecutive ranks, each as one
    /// flat sequence of cards: groups of 2 and 1 pairs give 2 tractors.
    /// </summary>
    public override object invoke(object window)
    {
        // reduce starts from [[]], one empty combination, so each item of the first group starts
        // its own combination, and map second takes element 1 of each window entry as its group.
        // Example: groups (p1 p2) then (q1) give (p1) and (p2), then (p1 q1) and (p2 q1), each
        // concatenated flat. The count is the product of the group sizes, any empty group gives an
        // empty result, and an empty window returns [[]] itself.
        return ((clojure.lang.IFn)ReduceFn.getRawRoot()).invoke(new WindowReducer(), clojure.lang.RT.vector(clojure.lang.PersistentVector.EMPTY), ((clojure.lang.IFn)MapFn.getRawRoot()).invoke(SecondFn.getRawRoot(), window));
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }

        return true;
    }
}

/// <summary>
/// Tests a window by handing the first element of each entry to the consecutive-nums? var.
/// </summary>
public class ConsecutiveNumsCheck : clojure.lang.AFunction
{
    internal static clojure.lang.Var ConsecutiveNumsVar;

    internal static clojure.lang.Var FirstVar;

    internal static clojure.lang.Var MapVar;

    static ConsecutiveNumsCheck()
    {
        ConsecutiveNumsVar = clojure.lang.RT.@var("nornerio.eqw.core", "consecutive-nums?");
        FirstVar = clojure.lang.RT.@var("clojure.core", "first");
        MapVar = clojure.lang.RT.@var("clojure.core", "map");
    }
    public ConsecutiveNumsCheck()
    {
    }
    
    public override object invoke(object window)
    {
        // The result of consecutive-nums? is returned unchanged; map is lazy, so entries are read
        // only as that function consumes them.
        return ((clojure.lang.IFn)ConsecutiveNumsVar.getRawRoot()).invoke(((clojure.lang.IFn)MapVar.getRawRoot()).invoke(FirstVar.getRawRoot(), window));
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }

        return true;
    }
}
