/*
 * Per-element function for map-indexed. Given an index and one position's cards, it keeps the
 * cards when the index equals the pos field, and otherwise returns the set of ->unknown-cards
 * applied to them.
 */
using clojure.lang;

using System;
using Object = System.Object;

public class UnknownCardsAtPosition : AFunction
{
    internal static Var SetVar;
    internal static Var ToUnknownCardsVar;
    internal static Var EqualsVar;
    /// <summary>
    /// Must be set by the creator before use; if left null, no index equals it and every entry is
    /// replaced.
    /// </summary>
    internal Object pos;

    static UnknownCardsAtPosition()
    {
        SetVar = RT.var("clojure.core", "set");
        ToUnknownCardsVar = RT.var("nornerio.eqw.core", "->unknown-cards");
        EqualsVar = RT.var("clojure.core", "=");
    }

    public UnknownCardsAtPosition()
    {
    }

    public override Object invoke(Object index, Object cards)
    {
        object same = ((IFn)EqualsVar.getRawRoot()).invoke(index, pos);
        bool isOwn = ((same is bool) ? (bool)same : (same != null));
        object result;
        if (isOwn)
        {
            result = cards;
        }
        else
        {
            result = ((IFn)SetVar.getRawRoot()).invoke(((IFn)ToUnknownCardsVar.getRawRoot()).invoke(cards));
        }
        return result;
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
