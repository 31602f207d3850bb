/*
 * Computes one realization step of a lazy sequence that drops every element for which Predicate,
 * applied to the element's :id, returns a truthy value. For an unchunked input, a step skips
 * excluded items in a loop until it finds a kept one and conses it. For a chunked input, it
 * filters a whole chunk at once into a new chunk. In both cases the rest of the input is wrapped
 * by calling IterFn, so further elements are examined only when consumed. An exhausted or nil
 * input yields nil, which ends the lazy sequence.
 */
using System;
using clojure.lang;

public class FilterChunkSeq : AFunction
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
    /// Input still to be filtered; seq is called on it, so any seqable collection or nil is
    /// accepted.
    /// </summary>
    internal object Remaining;
    /// <summary>
    /// Set or function applied to each element's :id; a truthy result means the element is
    /// excluded.
    /// </summary>
    internal object Predicate;
    /// <summary>
    /// Factory that wraps the rest of the input in a further lazy step; all three fields must be
    /// set before invoke runs.
    /// </summary>
    internal object IterFn;

    static FilterChunkSeq()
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

    public override object invoke()
    {
        object remaining = this.Remaining;
        object result;
        while (true)
        {
            ISeq seq = (ISeq)((IFn)SeqVar.getRawRoot()).invoke(remaining);
            if ((object)seq == null)
            {
                result = null;
                break;
            }

            object chunked = ((IFn)ChunkedSeqPredVar.getRawRoot()).invoke((object)seq);
            // Clojure truthiness: only nil and false count as false. This branch therefore handles
            // sequences that are not chunked.
            if (!(!(chunked is bool) ? chunked != null : (bool)chunked))
            {
                object item = ((IFn)FirstVar.getRawRoot()).invoke((object)seq);
                // The :id keyword is invoked as a function on the item, so an item without :id
                // passes nil to the predicate.
                object excluded = ((IFn)this.Predicate).invoke((object)((IFn)(object)IdKeyword).invoke(item));
                if (!(excluded is bool) ? excluded != null : (bool)excluded)
                {
                    // Excluded items are skipped by looping rather than by building a new lazy
                    // step, so long runs of excluded items do not nest calls.
                    remaining = (ISeq)((IFn)RestVar.getRawRoot()).invoke((object)seq);
                    continue;
                }

                // The first kept item is consed onto a new lazy step over the rest, which ends
                // this realization step.
                result = ((IFn)ConsVar.getRawRoot()).invoke(item, (object)((IFn)this.IterFn).invoke((object)(ISeq)((IFn)RestVar.getRawRoot()).invoke((object)seq)));
            }
            else
            {
                // Chunked path: every element of the first chunk is tested now, and kept ones go
                // into a buffer of the chunk's size. For example, a chunk with ids 1 to 5 and id 3
                // excluded yields a chunk of 4.
                IChunk chunk = (IChunk)((IFn)ChunkFirstVar.getRawRoot()).invoke((object)seq);
                int size = RT.count((object)chunk);
                ChunkBuffer buffer = (ChunkBuffer)((IFn)ChunkBufferVar.getRawRoot()).invoke((object)size);
                int i = 0;
                int completed;
                while (true)
                {
                    if (!(i < size))
                    {
                        completed = 1;
                        break;
                    }

                    object element = ((Indexed)chunk).nth(i);
                    object skip = ((IFn)this.Predicate).invoke((object)((IFn)(object)IdKeyword).invoke(element));
                    if (!(skip is bool) ? skip != null : (bool)skip)
                    {
                        i++;
                        continue;
                    }

                    ((IFn)ChunkAppendVar.getRawRoot()).invoke((object)buffer, element);
                    i++;
                }

                // The inner loop only exits with completed set to 1, so the result is the filtered
                // chunk chunk-consed onto a lazy step over chunk-rest. If every element was
                // excluded, the chunk is empty and chunk-cons returns just that lazy rest.
                result = completed == 0 ? (object)((IFn)ChunkConsVar.getRawRoot()).invoke((object)(IChunk)((IFn)ChunkVar.getRawRoot()).invoke((object)buffer), (object)null) : (object)((IFn)ChunkConsVar.getRawRoot()).invoke((object)(IChunk)((IFn)ChunkVar.getRawRoot()).invoke((object)buffer), (object)((IFn)this.IterFn).invoke((object)(ISeq)((IFn)ChunkRestVar.getRawRoot()).invoke((object)seq)));
            }

            break;
        }

        return result;
    }

    public override bool HasArity(int x) => x == 0 ? true : false;
}
