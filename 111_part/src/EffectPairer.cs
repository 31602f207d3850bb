/*
 * Turns one key into a [key value] pair by calling the stored effect with that key, so the pairs
 * can be poured into a map.
 */
using clojure.lang;

public class EffectPairer : AFunction
{
    internal object effect;

    public APersistentVector invokeTyped(object arg)
    {
        return (APersistentVector)RT.vector(arg, ((IFn)effect).invoke(arg));
    }

    public override object invoke(object arg)
    {
        return invokeTyped(arg);
    }

    public override bool HasArity(int arity)
    {
        return arity == 1;
    }
}
