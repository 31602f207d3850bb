using System;
using RT = clojure.lang.RT;
using clojure.lang;
using Magic;
/// <summary>
/// Like NotEqualsConditionPredicate, but the arguments are passed to not= in reverse order. For not= the
/// result is the same.
/// </summary>
public class NotEqualsItemPredicate : clojure.lang.AFunction, Magic.Function<bool, Object>{
    static NotEqualsItemPredicate()
    {
    }
    public bool invokeTyped(Object i)
    {
        return RT.booleanCast(((IFn)(NotEqualsVar.getRawRoot())).invoke(Expected, i));
    }
    public override Object invoke(Object i)
    {
        return invokeTyped(i) ? (Object)Magic.Constants.True : Magic.Constants.False;
    }
    public override bool HasArity(int arity)
    {
        return arity == 1;
    }
    internal object Expected;
    static internal Var NotEqualsVar = RT.var("clojure.core", "not=");
}
