/*
 * A one-argument predicate closing over a phase. It is true while a candidate is not= to that
 * phase, and NextPhaseFunction sets the field before passing it to drop-while.
 */
using clojure.lang;

public class PhaseMismatchPredicate : AFunction, Magic.Function<bool, object>
{
    static PhaseMismatchPredicate()
    {
        NotEqualsVar = RT.var("clojure.core", "not=");
    }

    public PhaseMismatchPredicate()
    {
    }

    internal object phase;

    static internal global::clojure.lang.Var NotEqualsVar;

    public bool invokeTyped(object candidate)
    {
        object ret = ((IFn)(NotEqualsVar.getRawRoot())).invoke(candidate, phase);
        // Only nil and false count as false. invoke boxes the result into the shared True/False
        // constants.
        return (ret is bool ? (bool)ret : ret != null);
    }

    public override object invoke(object candidate)
    {
        return invokeTyped(candidate) ? (object)Magic.Constants.True : (object)Magic.Constants.False;
    }

    public override bool HasArity(int c)
    {
        if (c != 1)
        {
            return false;
        }

        return true;
    }

}
