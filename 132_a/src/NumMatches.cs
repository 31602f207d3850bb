/*
 * Predicate that compares a card's :num value with a captured number using clojure.core/=;
 * PickAndRemoveCards uses it to find the first card with a given value.
 */
using clojure.lang;

public class NumMatches : clojure.lang.AFunction
{
    internal static Keyword NumKey;
    internal static Var EqualsVar;
    internal object num;

    static NumMatches()
    {
        NumMatches.NumKey = Keyword.intern((string) null, "num");
        NumMatches.EqualsVar = clojure.lang.RT.var("clojure.core", "=");
    }

    public NumMatches()
    {
    }

    public override object invoke(object card)
    {
        return ((IFn)NumMatches.EqualsVar.getRawRoot()).invoke(num, (object) ((IFn)NumMatches.NumKey).invoke(card));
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
