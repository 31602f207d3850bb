/*
 * Reduction step that moves one card of a requested value from the remaining cards to the picked
 * vector. The accumulator is read as [picked remaining], and a NumMatches filter finds the first
 * card whose :num equals num. A new pair is returned with that card conj'd onto picked and removed
 * from remaining.
 */
using clojure.lang;

public class PickAndRemoveCards : clojure.lang.AFunction
{
    internal static Keyword NumKey;
    internal static Var EqualsVar;
    internal static Var NthVar;
    internal static Var FilterVar;
    internal static Var PartialVar;
    internal static Var ConjVar;
    internal static Var FirstVar;
    internal static Var RemoveVar;

    static PickAndRemoveCards()
    {
        PickAndRemoveCards.NumKey = Keyword.intern((string) null, "num");
        PickAndRemoveCards.EqualsVar = clojure.lang.RT.var("clojure.core", "=");
        PickAndRemoveCards.NthVar = clojure.lang.RT.var("clojure.core", "nth");
        PickAndRemoveCards.FilterVar = clojure.lang.RT.var("clojure.core", "filter");
        PickAndRemoveCards.PartialVar = clojure.lang.RT.var("clojure.core", "partial");
        PickAndRemoveCards.ConjVar = clojure.lang.RT.var("clojure.core", "conj");
        PickAndRemoveCards.FirstVar = clojure.lang.RT.var("clojure.core", "first");
        PickAndRemoveCards.RemoveVar = clojure.lang.RT.var("clojure.core", "remove");
    }

    public PickAndRemoveCards()
    {
    }

    public override APersistentVector invokeTyped(object acc, object num)
    {
        object pair = acc;
        IFn nthFirst = (IFn) PickAndRemoveCards.NthVar.getRawRoot();
        object firstSource = pair;
        long firstIndex = 0L;
        object firstNotFound = (object) null;
        object picked = nthFirst.invoke(firstSource, (object) firstIndex, firstNotFound);
        IFn nthSecond = (IFn) PickAndRemoveCards.NthVar.getRawRoot();
        object secondSource = pair;
        long secondIndex = 1L;
        object secondNotFound = (object) null;
        object remaining = nthSecond.invoke(secondSource, (object) secondIndex, secondNotFound);
        IFn firstFn = (IFn) PickAndRemoveCards.FirstVar.getRawRoot();
        IFn filterFn = (IFn) PickAndRemoveCards.FilterVar.getRawRoot();
        NumMatches matcher = new NumMatches();
        matcher.num = num;
        // filter and first stop at the first match, so cards earlier in remaining are taken first;
        // if none match, card is nil and nil is conj'd onto picked.
        object matches = filterFn.invoke((object) matcher, remaining);
        object card = firstFn.invoke(matches);
        // remove drops every card equal to the chosen card under =, not only the first. Two
        // distinct cards with :num 5 are not equal, so after one is picked the other is still
        // there for the next repeat.
        return (APersistentVector) clojure.lang.RT.vector(new object[2]
        {
            ((IFn) PickAndRemoveCards.ConjVar.getRawRoot()).invoke(picked, card),
            ((IFn) PickAndRemoveCards.RemoveVar.getRawRoot()).invoke((object) ((IFn) PickAndRemoveCards.PartialVar.getRawRoot()).invoke((object) PickAndRemoveCards.EqualsVar.getRawRoot(), card), remaining)
        });
    }

    public override object invoke(object acc, object num)
    {
        return (object) this.invokeTyped(acc, num);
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
