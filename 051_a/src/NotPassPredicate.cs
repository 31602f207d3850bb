/*
 * A predicate that is true for any value other than the pass keyword, used to strip pass from a
 * list of combination types. It gives a typed bool through invokeTyped and a boxed result through
 * invoke.
 */
using System;
using clojure.lang;

public class NotPassPredicate : AFunction, Magic.Function<bool, object>
{
    internal static Keyword PassKeyword;
    internal static Var NotEqualsVar;

    static NotPassPredicate()
    {
        PassKeyword = Keyword.intern((String)null, "pass");
        NotEqualsVar = RT.var("clojure.core", "not=");
    }

    public NotPassPredicate()
    {
    }

    public bool invokeTyped(object combiType)
    {
        var notEquals = (IFn)NotEqualsVar.getRawRoot();
        object result = notEquals.invoke(PassKeyword, combiType);
        // For example, a bomb type keyword gives true and the pass keyword gives false; a
        // non-boolean result counts as true unless it is null.
        return result is bool ? (bool)result : result != null;
    }

    public override Object invoke(Object combiType)
    {
        // Boxes the typed result through the Magic constants for callers that expect an object.
        return invokeTyped(combiType) ? (object)Magic.Constants.True : (object)Magic.Constants.False;
    }

    public override bool HasArity(int arity)
    {
        {
            switch (arity)
            {
                case 1:
                {
                    return true;
                }

                default:
                {
                    return false;
                }
            }
        }
    }
}
