/*
 * Returns the first element of the message and ignores the system. An empty or null message gives
 * null.
 */
using clojure.lang;
public class FirstArgument : AFunction
{
    static FirstArgument()
    {
        FirstVar = RT.var("clojure.core", "first");
    }

    internal static Var FirstVar;

    public override object invoke(object system, object message)
    {
        return ((IFn)FirstVar.getRawRoot()).invoke(message);
    }

    public override bool HasArity(int arity)
    {
        return arity == 2;
    }
}
