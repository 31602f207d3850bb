/*
 * Counts how many of one player's cards have a :num that appears in the state's
 * :constant-main-order. invokeTyped does the work and returns an unboxed int, and invoke boxes
 * that int for callers going through IFn.
 */
using System;
using clojure.lang;

public class ConstantMainCardsNumFn : clojure.lang.AFunction, Magic.Function<int, object, object>
{
    internal static Keyword NumKey;
    internal static Keyword PlayerCardsKey;
    internal static Keyword ConstantMainOrderKey;
    internal static Var SetVar;
    internal static Var SeqVar;
    internal static Var MapVar;
    internal static Var FilterVar;
    internal static Var CountVar;
    internal static Var SeqPredVar;

    static ConstantMainCardsNumFn()
    {
        NumKey = Keyword.intern(null, "num");
        PlayerCardsKey = Keyword.intern(null, "player-cards");
        ConstantMainOrderKey = Keyword.intern(null, "constant-main-order");
        SetVar = RT.var("clojure.core", "set");
        SeqVar = RT.var("clojure.core", "seq");
        MapVar = RT.var("clojure.core", "map");
        FilterVar = RT.var("clojure.core", "filter");
        CountVar = RT.var("clojure.core", "count");
        SeqPredVar = RT.var("clojure.core", "seq?");
    }

    public ConstantMainCardsNumFn()
    {
    }

    /// <summary>
    /// pos picks the player: :player-cards is called as a function with it, so it must be a map or
    /// vector that accepts pos as a key or index.
    /// </summary>
    public int invokeTyped(Object state, Object pos)
    {
        Object stateIsSeq = ((IFn)(SeqPredVar.getRawRoot())).invoke(state);
        Object stateMap =(stateIsSeq is bool b0? b0: stateIsSeq != null) ?PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)state)) : state;
        Object constantMainOrder = RT.get(stateMap, ConstantMainOrderKey);
        Object playerCards = RT.get(stateMap, PlayerCardsKey);
        // The set built from constant-main-order serves as the filter predicate. Example: order [2
        // 3 5] and card nums [2 7 5 5] keep 2, 5 and 5, so the result is 3. Duplicate nums each
        // count.
        return RT.count(((IFn)FilterVar.getRawRoot()).invoke(((IFn)SetVar.getRawRoot()).invoke(constantMainOrder),((IFn)MapVar.getRawRoot()).invoke(NumKey,((IFn)playerCards).invoke(pos))));
    }

    public override Object invoke(Object state, Object pos)
    {
        return (object)invokeTyped(state, pos);
    }

    public override bool HasArity(int n)
    {
        if (n != 2)
        {
            return false;
        }
        return true;
    }
}
