/*
 * Calls each function it is given with the running score and the captured argument, as the step of
 * a reduce over functions.
 */
using clojure.lang;

public class CapturedArgInvoker : AFunction
{
    internal object CapturedArgument;

    public CapturedArgInvoker()
    {
    }

    public override object invoke(object score, object function) {
        return ((IFn)function).invoke(score, CapturedArgument);
    }

    public override bool HasArity(int arity){
        if ((arity != 2)) {
            return false;
        }
        return true;
    }
}
