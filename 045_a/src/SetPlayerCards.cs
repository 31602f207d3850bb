/*
 * Rewrites the :player-cards vector of a game state so that only the cards at one position stay as
 * they are. Every other position's cards are replaced by a set built from ->unknown-cards.
 * SetPlayerCards passes update an UnknownCardsMapper primed with the position, and the mapper
 * walks the vector with UnknownCardsAtPosition. The updated state is returned as a new persistent
 * map.
 */
using clojure.lang;

using System;
using Object = System.Object;

public class SetPlayerCards : AFunction
{
    internal static Keyword StartLineKey;
    internal static Keyword SourceSpanKey;
    internal static Keyword EndColumnKey;
    internal static Keyword ColumnKey;
    internal static Keyword PlayerCardsKey;
    internal static Keyword LineKey;
    internal static Keyword EndLineKey;
    internal static Keyword StartColumnKey;
    internal static Var SetVar;
    internal static Var UpdateVar;
    internal static Var ToUnknownCardsVar;
    internal static Var EqualsVar;
    internal static Var VecVar;
    internal static Var MapIndexedVar;

    static SetPlayerCards()
    {
        StartLineKey = Keyword.intern((string)null, "start-line");
        SourceSpanKey = Keyword.intern((string)null, "source-span");
        EndColumnKey = Keyword.intern((string)null, "end-column");
        ColumnKey = Keyword.intern((string) null, "column");
        PlayerCardsKey = Keyword.intern((string) null, "player-cards");
        LineKey = Keyword.intern((string) null, "line");
        EndLineKey = Keyword.intern((string) null, "end-line");
        StartColumnKey = Keyword.intern((string) null, "start-column");
        SetVar = RT.var("clojure.core", "set");
        UpdateVar = RT.var("clojure.core", "update");
        ToUnknownCardsVar = RT.var("nornerio.eqw.core", "->unknown-cards");
        EqualsVar = RT.var("clojure.core", "=");
        VecVar = RT.var("clojure.core", "vec");
        MapIndexedVar = RT.var("clojure.core", "map-indexed");
    }

    public SetPlayerCards()
    {
    }

    /// <summary>
    /// pos is compared with vector indices using =, so it should be an index number; a pos outside
    /// the vector hides every entry.
    /// </summary>
    public override Object invoke(object state, object pos)
    {
        IFn update = (IFn)UpdateVar.getRawRoot();
        Object target = state;
        Keyword key = PlayerCardsKey;

        // The mapper must get pos before update calls it, because it copies pos into the
        // per-element function it creates.
        UnknownCardsMapper mapper = new UnknownCardsMapper();
        mapper.pos = pos;

        // update calls the mapper with the current :player-cards value. Example: pos 1 and cards
        // [a b c] give [(set (->unknown-cards a)) b (set (->unknown-cards c))].
        return update.invoke(target, key, (((IObj)mapper).withMeta(
            (APersistentMap)(object)RT.mapUniqueKeys(new object[]
                {
                    LineKey,
                    (object)1537,
                    ColumnKey,
                    (object)12,
                    SourceSpanKey,
                    (APersistentMap)(object)RT.mapUniqueKeys(new object[]
                    {
                        StartLineKey,
                        (object)1537,
                        StartColumnKey,
                        (object)12,
                        EndLineKey,
                        (object)1543,
                        EndColumnKey,
                        (object)34
                    })
                }))));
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
