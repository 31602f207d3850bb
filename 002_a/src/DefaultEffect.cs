/*
 * Takes a system and a message, does nothing with them, and always returns null.
 */
using clojure.lang;
public class DefaultEffect : AFunction
{
    public override object invoke(object system, object message)
    {
        return null;
    }

    public override bool HasArity(int arity)
    {
        return arity == 2;
    }
}
