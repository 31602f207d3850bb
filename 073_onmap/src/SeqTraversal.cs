/*
 * Step function over combination states of the form [chosen remaining]. It returns null once
 * remaining is empty. Otherwise it returns a LazySeq whose body, LazyStepFn, takes the head of
 * remaining and recurses on the rest through this same instance. Example: [[] (x y)] gives [[x]
 * (y)] followed by [[y] nil].
 */
using clojure.lang;

public class SeqTraversal : clojure.lang.AFunction
{
    internal static Var NthVar;
    internal static Var FirstVar;
    internal static Var NextVar;
    internal static Var SeqVar;
    internal static Var ConjVar;
    internal static Var ConsVar;
    
    static SeqTraversal()
    {
        NthVar = RT.var("clojure.core", "nth");
        FirstVar = RT.var("clojure.core", "first");
        NextVar = RT.var("clojure.core", "next");
        SeqVar = RT.var("clojure.core", "seq");
        ConjVar = RT.var("clojure.core", "conj");
        ConsVar = RT.var("clojure.core", "cons");
    }
    public SeqTraversal()
    {
    }
    /// <summary>
    /// From [chosen remaining], every state that chooses one more of remaining, keeping the order:
    /// the head chosen, then the states that skip it.
    /// </summary>
    public override object invoke(object state)
    {
        object chosen = ((IFn)NthVar.getRawRoot()).invoke(state, 0L, null);
        // seq turns an empty or null remaining into null, which ends the recursion. That null
        // becomes the tail of the enclosing cons.
        ISeq remaining = (ISeq)((IFn)SeqVar.getRawRoot()).invoke(((IFn)NthVar.getRawRoot()).invoke(state, 1L, null));
        if (remaining == null)
        {
            return null;
        }
        LazyStepFn body = new LazyStepFn();
        body.chosen = chosen;
        body.head = ((IFn)FirstVar.getRawRoot()).invoke(remaining);
        body.rest = (ISeq)((IFn)NextVar.getRawRoot()).invoke(remaining);
        // Handing over this instance lets the body recurse without a new step object. No work
        // happens until the LazySeq is realized.
        body.step = this;
        return new LazySeq(body);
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
