/*
 * A one-argument Clojure function that tests whether its argument equals the keyword :j. It calls
 * clojure.core/= through that var's current root on every call.
 */
using clojure.lang;

public class JokerCheckFn : AFunction
{
    static Keyword JKey;
    static Var EqualVar;

    static JokerCheckFn()
    {
        JKey = Keyword.intern((string)null, "j");
        EqualVar = RT.var("clojure.core", "=");
    }

    public JokerCheckFn()
    {
    }

    public override object invoke(object value)
    {
        return ((IFn)EqualVar.getRawRoot()).invoke((object)JKey, value);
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
