/*
 * One-argument predicate for clojure.core/filter that returns Clojure = of the item and Expected;
 * FilterConditions uses it to pick out matching conditions.
 */
using System;
using RT = clojure.lang.RT;
using clojure.lang;
using Magic;
public class EqualsPredicate : clojure.lang.AFunction{
    static EqualsPredicate()
    {
    }
    public override Object invoke(Object cond)
    {
        return ((IFn)(EqualsVar.getRawRoot())).invoke(cond, Expected);
    }
    public override bool HasArity(int arity)
    {
        return arity == 1;
    }
    internal object Expected;
    static internal Var EqualsVar = RT.var("clojure.core", "=");
}
