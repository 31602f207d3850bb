/*
 * Returns [effect-fns], taken from :effect-fns of a single argument. The argument follows the same
 * rule as the other selectors: a seq such as (:effect-fns fs) is first turned into the hash map
 * {:effect-fns fs}, while any other value is read directly. A missing key gives [nil].
 */
using clojure.lang;

public class EffectFnsSelector : AFunction
{
    static EffectFnsSelector()
    {
        EffectFnsKey = Keyword.intern(null, "effect-fns");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        SeqVar = RT.var("clojure.core", "seq");
    }
    internal static Keyword EffectFnsKey;
    internal static Var SeqPredicateVar, SeqVar;
    public APersistentVector invokeTyped(object args)
    {
        object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(args);
        object map = ((isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)args)) : args);
        object effectFns = RT.get(map, EffectFnsKey);
        return (APersistentVector)RT.vector(effectFns);
    }
    public override object invoke(object args)
    {
        return invokeTyped(args);
    }
    public override bool HasArity(int arity)
    {
        if (arity != 1)
            return false;
        return true;
    }
}
