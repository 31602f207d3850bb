/*
 * Zero-argument body of the LazySeq from SeqTraversal. When realized, it yields the state that
 * takes head, followed by whatever step returns for the state that skips head.
 */
using clojure.lang;

public class LazyStepFn : clojure.lang.AFunction
{
    internal static Var ConjVar;
    internal static Var ConsVar;
    
    /// <summary>
    /// All four fields are set by SeqTraversal before this body is wrapped in a LazySeq.
    /// </summary>
    internal clojure.lang.ISeq rest;

    internal object chosen;

    internal object head;

    internal object step;
    
    static LazyStepFn()
    {
        ConjVar = RT.var("clojure.core", "conj");
        ConsVar = RT.var("clojure.core", "cons");
    }
    public LazyStepFn()
    {
    }
    public override object invoke()
    {
        // chosen is a vector, so conj appends head and picks keep source order. The recursive call
        // receives [chosen rest] unchanged, which is how later elements are tried without head.
        return ((IFn)ConsVar.getRawRoot()).invoke((object)(clojure.lang.APersistentVector)(object)RT.vector(new object[]{((IFn)ConjVar.getRawRoot()).invoke(chosen, head), rest}), (object)((IFn)step).invoke((object)(clojure.lang.APersistentVector)(object)RT.vector(new object[]{chosen, rest})));
    }
    public override bool HasArity(int arity)
    {
        if (arity != 0)
        {
            return false;
        }
        return true;
    }
}
