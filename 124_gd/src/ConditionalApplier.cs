/*
 * When the condition is truthy, meaning neither null nor false, applies Selector to both arguments
 * and passes that result with the second argument to Continuation; otherwise it returns null.
 */
using clojure.lang;

public class ConditionalApplier : AFunction
{
    internal object Continuation;
    internal object Selector;

    public ConditionalApplier()
    {
    }

    public override object invoke(object first, object second, object condition) {
        object test = condition;
        return (condition is bool ? (bool)test : test != null) ? ((IFn)Continuation).invoke(((IFn)Selector).invoke(first, second), second) : null;
    }

    public override bool HasArity(int arity){
        if ((arity != 3)) {
            return false;
        }
        return true;
    }
}
