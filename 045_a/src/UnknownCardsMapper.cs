/*
 * Maps over a player-cards collection with map-indexed, keeping the entry at the stored position
 * and replacing every other entry with a set of unknown cards, and returns the result as a vector.
 * Each call creates a fresh UnknownCardsAtPosition and hands it this instance's pos, so the field
 * must be set before the mapper is invoked.
 */
using clojure.lang;

using System;
using Object = System.Object;

public class UnknownCardsMapper : AFunction
{
    internal static Keyword StartLineKey;
    internal static Keyword SourceSpanKey;
    internal static Keyword EndColumnKey;
    internal static Keyword ColumnKey;
    internal static Keyword LineKey;
    internal static Keyword EndLineKey;
    internal static Keyword StartColumnKey;
    internal static Var SetVar;
    internal static Var ToUnknownCardsVar;
    internal static Var EqualsVar;
    internal static Var VecVar;
    internal static Var MapIndexedVar;
    /// <summary>
    /// Position whose cards stay visible; it is read on every invoke, not at construction.
    /// </summary>
    internal Object pos;

    static UnknownCardsMapper()
    {
        StartLineKey = Keyword.intern((string) null, "start-line");
        SourceSpanKey = Keyword.intern((string) null, "source-span");
        EndColumnKey = Keyword.intern((string) null, "end-column");
        ColumnKey = Keyword.intern((string) null, "column");
        LineKey = Keyword.intern((string) null, "line");
        EndLineKey = Keyword.intern((string) null, "end-line");
        StartColumnKey = Keyword.intern((string) null, "start-column");
        SetVar = RT.var("clojure.core", "set");
        ToUnknownCardsVar = RT.var("nornerio.eqw.core", "->unknown-cards");
        EqualsVar = RT.var("clojure.core", "=");
        VecVar = RT.var("clojure.core", "vec");
        MapIndexedVar = RT.var("clojure.core", "map-indexed");
    }

    public UnknownCardsMapper()
    {
    }

    public override Object invoke(Object playerCards)
    {
        IFn vec = (IFn)VecVar.getRawRoot();
        IFn mapIndexed = (IFn)MapIndexedVar.getRawRoot();
        // A new per-element function is built on each call, so it carries the pos value read at
        // that moment.
        UnknownCardsAtPosition hideCards = new UnknownCardsAtPosition();
        hideCards.pos = pos;

        var mapped = mapIndexed.invoke(
                ((IObj)((IObj)(object)hideCards)
            .withMeta((IPersistentMap)
            (APersistentMap)(object)RT.mapUniqueKeys(new object[]
                {
                    LineKey,
                    (object)1539,
                    ColumnKey,
                    (object)20,
                    SourceSpanKey,
                    (APersistentMap)(object)RT.mapUniqueKeys(new object[]
                    {
                        StartLineKey,
                        (object)1539,
                        StartColumnKey,
                        (object)20,
                        EndLineKey,
                        (object)1542,
                        EndColumnKey,
                        (object)59
                    })
                }))), playerCards);
        // map-indexed is lazy; vec realizes it, so the result is a vector rather than a lazy seq.
        // A nil or empty input gives [].
        return vec.invoke(mapped);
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
