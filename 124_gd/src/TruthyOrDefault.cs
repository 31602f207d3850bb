/*
 * Returns the value unless it is null or false, in which case it returns Fallback. So false is
 * replaced, while 0 and empty collections are kept.
 */
using clojure.lang;

public class TruthyOrDefault : AFunction
{
    internal object Fallback;

    public TruthyOrDefault()
    {
    }

    public override object invoke(object value) {
        object test = value;
        return (value is bool ? (bool)test : test != null) ? value : Fallback;
    }

    public override bool HasArity(int arity){
        if ((arity != 1)) {
            return false;
        }
        return true;
    }
}
