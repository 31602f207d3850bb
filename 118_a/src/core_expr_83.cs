/*
 * Small closures that build card tree nodes and tractor predicates; other code creates each one,
 * sets its captured values through internal fields and then calls it with one argument. Nodes are
 * maps of the form {:cards x}. Predicates compare a tractor's level, read from the tractor-level
 * var, or test plain equality with a captured value through clojure.core/=. Two closures take one
 * tractor out of a tractors collection, merge the remaining cards into one set, and pass the node
 * and that remainder on to append-pairs or append-tractor.
 */
using clojure.lang;

/// <summary>
/// Wraps its single argument as {:cards cards}; invoke goes through invokeTyped, so both entry
/// points return the same map.
/// </summary>
public class CardsWrapFn : AFunction
{
    static CardsWrapFn()
    {
        CardsKeyword = global::clojure.lang.Keyword.intern((string)null, "cards");
    }

    internal static Keyword CardsKeyword;

    public global::clojure.lang.APersistentMap invokeTyped(object cards)
    {
        return (global::clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(CardsKeyword, cards);
    }

    public override object invoke(object cards)
    {
        return invokeTyped(cards);
    }

    public override bool HasArity(int n)
    {
        if (n != 1)
            return false;
        return true;
    }
}

/// <summary>
/// Predicate (= (tractor-level cards) Level): a four-card tractor has level 4/2 = 2, so it passes
/// only when Level is 2.
/// </summary>
public class TractorLevelEqualsFn : AFunction
{
    static TractorLevelEqualsFn()
    {
        TractorLevelVar = RT.var("nornerio.eqw.core", "tractor-level");
        EqualVar = RT.var("clojure.core", "=");
    }

    internal static Var TractorLevelVar;
    internal static Var EqualVar;
    /// <summary>
    /// Captured target level, which the creator must set before the closure is called.
    /// </summary>
    internal object Level;

    public override object invoke(object cards)
    {
        return ((IFn)EqualVar.getRawRoot()).invoke(((IFn)TractorLevelVar.getRawRoot()).invoke(cards), Level);
    }

    public override bool HasArity(int n)
    {
        if (n != 1)
            return false;
        return true;
    }
}

/// <summary>
/// Predicate (= Target other); PairsWithTractorsFn uses it to drop the current tractor from the
/// tractors collection.
/// </summary>
public class EqualToFn : AFunction
{
    static EqualToFn()
    {
        EqualVar = RT.var("clojure.core", "=");
    }

    internal static Var EqualVar;
    internal object Target;

    public override object invoke(object other)
    {
        return ((IFn)EqualVar.getRawRoot()).invoke(Target, other);
    }

    public override bool HasArity(int n)
    {
        if (n != 1)
            return false;
        return true;
    }
}

/// <summary>
/// For one tractor, builds {:cards tractor} and the set of every card held in pairs and in all
/// other tractors, then returns (append-pairs node rest 1).
/// </summary>
public class PairsWithTractorsFn : AFunction
{
    static PairsWithTractorsFn()
    {
        CardsKeyword = global::clojure.lang.Keyword.intern((string)null, "cards");
        IntoVar = RT.var("clojure.core", "into");
        ReduceVar = RT.var("clojure.core", "reduce");
        ConcatVar = RT.var("clojure.core", "concat");
        RemoveVar = RT.var("clojure.core", "remove");
        AppendPairsVar = RT.var("nornerio.eqw.core", "append-pairs");
        EqualVar = RT.var("clojure.core", "=");
    }

    internal static Keyword CardsKeyword;
    internal static Var IntoVar;
    internal static Var ReduceVar;
    internal static Var ConcatVar;
    internal static Var RemoveVar;
    internal static Var AppendPairsVar;
    internal static Var EqualVar;
    /// <summary>
    /// Captured collections whose elements are card collections; into merges each element into a
    /// set, so each element must itself be a collection.
    /// </summary>
    internal object pairs;
    internal object tractors;

    public override object invoke(object tractor)
    {
        // append-pairs is read with deref, which honours a thread binding, while the core
        // functions use the var's root value.
        IFn appendPairs = (IFn)AppendPairsVar.deref();
        APersistentMap node = (APersistentMap)clojure.lang.RT.mapUniqueKeys(CardsKeyword, tractor);
        EqualToFn isTractor = new EqualToFn();
        isTractor.Target = tractor;
        // remove drops every element equal to the tractor, so all identical copies are excluded,
        // not just one.
        object otherTractors = ((IFn)RemoveVar.getRawRoot()).invoke(isTractor, tractors);
        // (reduce into #{} (concat pairs otherTractors)) flattens: pairs [a a] and [b b] plus
        // another tractor [c c d d] give #{a b c d}, with duplicate cards collapsed by the set.
        object rest = ((IFn)ReduceVar.getRawRoot()).invoke(IntoVar.getRawRoot(), PersistentHashSet.EMPTY, ((IFn)ConcatVar.getRawRoot()).invoke(pairs, otherTractors));
        return appendPairs.invoke(node, rest, 1L);
    }

    public override bool HasArity(int n)
    {
        if (n != 1)
            return false;
        return true;
    }
}

/// <summary>
/// Same predicate as TractorLevelEqualsFn: (= (tractor-level cards) Level).
/// </summary>
public class LevelEqualsFn : AFunction
{
    static LevelEqualsFn()
    {
        TractorLevelVar = RT.var("nornerio.eqw.core", "tractor-level");
        EqualVar = RT.var("clojure.core", "=");
    }

    internal static Var TractorLevelVar;
    internal static Var EqualVar;
    internal object Level;

    public override object invoke(object cards)
    {
        return ((IFn)EqualVar.getRawRoot()).invoke(((IFn)TractorLevelVar.getRawRoot()).invoke(cards), Level);
    }

    public override bool HasArity(int n)
    {
        if (n != 1)
            return false;
        return true;
    }
}

/// <summary>
/// Same equality predicate as EqualToFn; AppendTractorFn uses it.
/// </summary>
public class TargetEqualsFn : AFunction
{
    static TargetEqualsFn()
    {
        EqualVar = RT.var("clojure.core", "=");
    }

    internal static Var EqualVar;
    internal object Target;

    public override object invoke(object other)
    {
        return ((IFn)EqualVar.getRawRoot()).invoke(Target, other);
    }

    public override bool HasArity(int n)
    {
        if (n != 1)
            return false;
        return true;
    }
}

/// <summary>
/// Like PairsWithTractorsFn, but the remainder holds only the cards of the other tractors, and the
/// call is (append-tractor state node rest Extra), with the captured state and Extra passed through
/// unchanged.
/// </summary>
public class AppendTractorFn : AFunction
{
    static AppendTractorFn()
    {
        CardsKeyword = global::clojure.lang.Keyword.intern((string)null, "cards");
        IntoVar = RT.var("clojure.core", "into");
        ReduceVar = RT.var("clojure.core", "reduce");
        AppendTractorVar = RT.var("nornerio.eqw.core", "append-tractor");
        RemoveVar = RT.var("clojure.core", "remove");
        EqualVar = RT.var("clojure.core", "=");
    }

    internal static Keyword CardsKeyword;
    internal static Var IntoVar;
    internal static Var ReduceVar;
    internal static Var AppendTractorVar;
    internal static Var RemoveVar;
    internal static Var EqualVar;
    internal object state;
    internal object tractors;
    internal object Extra;

    public override object invoke(object tractor)
    {
        IFn appendTractor = (IFn)AppendTractorVar.deref();
        APersistentMap node = (APersistentMap)clojure.lang.RT.mapUniqueKeys(CardsKeyword, tractor);
        TargetEqualsFn isTractor = new TargetEqualsFn();
        isTractor.Target = tractor;
        // Example: tractors [3 3 4 4] and [7 7 8 8] with tractor [3 3 4 4] give rest #{7 8}; if
        // the tractors collection holds only this tractor, rest is the empty set.
        object rest = ((IFn)ReduceVar.getRawRoot()).invoke(IntoVar.getRawRoot(), PersistentHashSet.EMPTY, ((IFn)RemoveVar.getRawRoot()).invoke(isTractor, tractors));
        return appendTractor.invoke(state, node, rest, Extra);
    }

    public override bool HasArity(int n)
    {
        if (n != 1)
            return false;
        return true;
    }
}

/// <summary>
/// A third copy of the level-equality predicate.
/// </summary>
public class LevelMatchFn : AFunction
{
    static LevelMatchFn()
    {
        TractorLevelVar = RT.var("nornerio.eqw.core", "tractor-level");
        EqualVar = RT.var("clojure.core", "=");
    }

    internal static Var TractorLevelVar;
    internal static Var EqualVar;
    internal object Level;

    public override object invoke(object cards)
    {
        return ((IFn)EqualVar.getRawRoot()).invoke(((IFn)TractorLevelVar.getRawRoot()).invoke(cards), Level);
    }

    public override bool HasArity(int n)
    {
        if (n != 1)
            return false;
        return true;
    }
}

/// <summary>
/// Partial application: the one argument e becomes the last of four arguments to wide-tractor-tree,
/// after the captured state, Cards and Tractor; deref lets a thread binding of that var apply.
/// </summary>
public class WideTractorPartialFn : AFunction
{
    static WideTractorPartialFn()
    {
        WideTractorVar = RT.var("nornerio.eqw.core", "wide-tractor-tree");
    }

    internal static Var WideTractorVar;
    internal object state;
    internal object Cards;
    internal object Tractor;

    public override object invoke(object e)
    {
        return ((IFn)WideTractorVar.deref()).invoke(state, Cards, Tractor, e);
    }

    public override bool HasArity(int n)
    {
        if (n != 1)
            return false;
        return true;
    }
}

/// <summary>
/// Predicate (&gt;= (tractor-level cards) level), with a bool fast path through invokeTyped.
/// </summary>
public class LevelAtLeastFn : AFunction, Magic.Function<bool, object>
{
    static LevelAtLeastFn()
    {
        TractorLevelVar = RT.var("nornerio.eqw.core", "tractor-level");
    }

    internal static Var TractorLevelVar;
    internal object level;

    public bool invokeTyped(object cards)
    {
        // Numbers.gte compares numerically across longs and ratios, so five cards, which give 5/2,
        // are >= 2 but not >= 3.
        return Numbers.gte(((IFn)TractorLevelVar.getRawRoot()).invoke(cards), level);
    }

    public override object invoke(object cards)
    {
        // Boxes the bool into the shared True or False constants for the object-returning entry
        // point.
        return invokeTyped(cards) ? (object)Magic.Constants.True : (object)Magic.Constants.False;
    }

    public override bool HasArity(int n)
    {
        if (n != 1)
            return false;
        return true;
    }
}
