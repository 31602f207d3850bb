/*
 * Predicate that is true for conditions that are not= to Expected. FilterConditions uses it to
 * collect every condition that EqualsPredicate rejects.
 */
using System;
using RT = clojure.lang.RT;
using clojure.lang;
using Magic;
public class NotEqualsConditionPredicate : clojure.lang.AFunction, Magic.Function<bool, Object>{
    static NotEqualsConditionPredicate()
    {
    }
    public bool invokeTyped(Object cond)
    {
        return RT.booleanCast(((IFn)(NotEqualsVar.getRawRoot())).invoke(cond, Expected));
    }
    public override Object invoke(Object cond)
    {
        // invokeTyped gives typed callers a native bool; this untyped path boxes it into Magic's
        // True or False constant.
        return invokeTyped(cond) ? (Object)Magic.Constants.True : Magic.Constants.False;
    }
    public override bool HasArity(int arity)
    {
        return arity == 1;
    }
    internal object Expected;
    static internal Var NotEqualsVar = RT.var("clojure.core", "not=");
}
