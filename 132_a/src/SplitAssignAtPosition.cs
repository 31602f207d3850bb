/*
 * Reduction step that, for a position whose assigned entry is truthy, takes that many cards from
 * the front of a captured Deck. The entry is used as the split-at count, the head replaces the
 * entry under that position, and the tail is concatenated in front of the remaining cards.
 * Positions with a nil or false entry pass through unchanged.
 */
using clojure.lang;

public class SplitAssignAtPosition : clojure.lang.AFunction
{
    internal static Var SplitAtVar;
    internal static Var NthVar;
    internal static Var ConcatVar;
    internal static Var AssocVar;
    /// <summary>
    /// Deck is captured once, and every position splits from its start, not from the remaining
    /// cards in the accumulator.
    /// </summary>
    internal object Deck;

    static SplitAssignAtPosition()
    {
        SplitAssignAtPosition.SplitAtVar = clojure.lang.RT.var("clojure.core", "split-at");
        SplitAssignAtPosition.NthVar = clojure.lang.RT.var("clojure.core", "nth");
        SplitAssignAtPosition.ConcatVar = clojure.lang.RT.var("clojure.core", "concat");
        SplitAssignAtPosition.AssocVar = clojure.lang.RT.var("clojure.core", "assoc");
    }

    public SplitAssignAtPosition()
    {
    }

    public override APersistentVector invokeTyped(object acc, object pos)
    {
        object pair = acc;
        IFn nthFirst = (IFn) SplitAssignAtPosition.NthVar.getRawRoot();
        object firstSource = pair;
        long firstIndex = 0L;
        object firstNotFound = (object) null;
        object assigned = nthFirst.invoke(firstSource, (object) firstIndex, firstNotFound);
        IFn nthSecond = (IFn) SplitAssignAtPosition.NthVar.getRawRoot();
        object secondSource = pair;
        long secondIndex = 1L;
        object secondNotFound = (object) null;
        object remaining = nthSecond.invoke(secondSource, (object) secondIndex, secondNotFound);
        object entry = clojure.lang.RT.get(assigned, pos);
        object test = entry;
        object result;
        if (!(entry is bool ? (bool) test : test != null))
        {
            result = (object) (APersistentVector) clojure.lang.RT.vector(new object[2]
            {
                assigned,
                remaining
            });
        }
        else
        {
            object value = entry;
            // For example, with Deck (c1 c2 c3), assigned {0 2} and pos 0, split-at gives [(c1 c2)
            // (c3)], and the result is [{0 (c1 c2)} (c3 followed by remaining)].
            object split = ((IFn) SplitAssignAtPosition.SplitAtVar.getRawRoot()).invoke(this.Deck, value);
            object head = ((IFn) SplitAssignAtPosition.NthVar.getRawRoot()).invoke(split, (object) 0L, (object) null);
            object tail = ((IFn) SplitAssignAtPosition.NthVar.getRawRoot()).invoke(split, (object) 1L, (object) null);
            // concat is lazy, so each split position wraps remaining in one more layer of
            // concatenation.
            result = (object) (APersistentVector) clojure.lang.RT.vector(new object[2]
            {
                ((IFn) SplitAssignAtPosition.AssocVar.getRawRoot()).invoke(assigned, pos, head),
                ((IFn) SplitAssignAtPosition.ConcatVar.getRawRoot()).invoke(tail, remaining)
            });
        }
        return (APersistentVector) result;
    }

    public override object invoke(object acc, object pos)
    {
        return (object) this.invokeTyped(acc, pos);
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
