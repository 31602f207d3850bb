/*
 * Returns the cards of the first collection whose :id does not occur among the :id values of the
 * second collection, keeping their original order. The id set is built once per call and handed to
 * LazyFilterFactory. The filtering of cards1 itself is lazy and runs through FilterChunkSeq only
 * as elements are consumed.
 */
using System;
using clojure.lang;

public class ExcludeCards : AFunction
{
    internal static Keyword IdKeyword;

    internal static Var SetVar;

    internal static Var ChunkFirstVar;

    internal static Var CountVar;

    internal static Var ChunkVar;

    internal static Var NotVar;

    internal static Var ConsVar;

    internal static Var ChunkConsVar;

    internal static Var LessThanVar;

    internal static Var ChunkBufferVar;

    internal static Var UncheckedIncVar;

    internal static Var MapVar;

    internal static Var ChunkedSeqPredVar;

    internal static Var IntVar;

    internal static Var ChunkAppendVar;

    internal static Var FirstVar;

    internal static Var RestVar;

    internal static Var SeqVar;

    internal static Var ChunkRestVar;

    static ExcludeCards()
    {
        IdKeyword = Keyword.intern((string)null, "id");
        SetVar = RT.var("clojure.core", "set");
        ChunkFirstVar = RT.var("clojure.core", "chunk-first");
        CountVar = RT.var("clojure.core", "count");
        ChunkVar = RT.var("clojure.core", "chunk");
        NotVar = RT.var("clojure.core", "not");
        ConsVar = RT.var("clojure.core", "cons");
        ChunkConsVar = RT.var("clojure.core", "chunk-cons");
        LessThanVar = RT.var("clojure.core", "<");
        ChunkBufferVar = RT.var("clojure.core", "chunk-buffer");
        UncheckedIncVar = RT.var("clojure.core", "unchecked-inc");
        MapVar = RT.var("clojure.core", "map");
        ChunkedSeqPredVar = RT.var("clojure.core", "chunked-seq?");
        IntVar = RT.var("clojure.core", "int");
        ChunkAppendVar = RT.var("clojure.core", "chunk-append");
        FirstVar = RT.var("clojure.core", "first");
        RestVar = RT.var("clojure.core", "rest");
        SeqVar = RT.var("clojure.core", "seq");
        ChunkRestVar = RT.var("clojure.core", "chunk-rest");
    }

    public override object invoke(object cards1, object cards2)
    {
        // The set doubles as the exclusion predicate because a Clojure set called with a value
        // returns that value when present. Example: cards2 ids 2 and 2 give #{2}, and cards1 ids
        // 1, 2, 3 then yield the cards with ids 1 and 3. An empty cards2 keeps every card. A card
        // whose :id is nil or false is never dropped, since the set returns that falsey element.
        object ids = ((IFn)SetVar.getRawRoot()).invoke((object)((IFn)MapVar.getRawRoot()).invoke((object)IdKeyword, cards2));
        LazyFilterFactory factory = new LazyFilterFactory();
        factory.Predicate = ids;
        IFn filterFn = (IFn)factory;
        return ((IFn)(object)filterFn).invoke(cards1);
    }

    /// <summary>
    /// Only the two-argument call is supported.
    /// </summary>
    public override bool HasArity(int x) => x == 2 ? true : false;
}
