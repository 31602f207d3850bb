/*
 * A predicate that is true when a record's second element is nil.
 */
using System;
using clojure.lang;
using static Magic.Constants;

public class SecondIsNullFn : clojure.lang.AFunction, Magic.Function<bool, object>
{
    internal static Var SecondVar;

    static SecondIsNullFn()
    {
        SecondVar = RT.var("clojure.core", "second");
    }

    public SecondIsNullFn()
    {
    }

    public bool invokeTyped(Object record)
    {
        // A record shorter than two elements also has a nil second, so [3] gives true, while [3
        // 100] gives false.
        return Util.identical(((IFn)(SecondVar.getRawRoot())).invoke(record), null);
    }

    public override Object invoke(Object record)
    {
        // Boxes the bool for callers using IFn.
        return (invokeTyped(record)) ? (object)True : (object)False;
    }

    public override bool HasArity(int n)
    {
        if (n != 1)
        {
            return false;
        }
        return true;
    }
}
