/*
 * A filter predicate that keeps a candidate combination when it is a pass. Otherwise it keeps it
 * only when match-higher? judges it above the current table combination at the current level card.
 * The two instance fields hold that context and must be set before use.
 */
using System;
using clojure.lang;

public class PassOrMatchHigherPredicate : AFunction
{
    internal static Keyword CombiTypeKeyword;
    internal static Keyword PassKeyword;
    internal static Var MatchHigherVar;
    internal static Var EqualsVar;

    internal Object CurrentCombi;
    internal Object LevelCardNum;
    static PassOrMatchHigherPredicate()
    {
        CombiTypeKeyword = Keyword.intern((string)null, "combi-type");
        PassKeyword = Keyword.intern((string)null, "pass");
        MatchHigherVar = RT.var("nornerio.gd.combination", "match-higher?");
        EqualsVar = RT.var("clojure.core", "=");
    }

    public PassOrMatchHigherPredicate()
    {
    }

    public override Object invoke(Object combi)
    {
        var equals = (IFn)EqualsVar.getRawRoot();
        // The candidate's type is read under combi-type. A null candidate yields null and so is
        // not treated as a pass.
        object isPass = equals.invoke(PassKeyword, ((IFn)CombiTypeKeyword).invoke(combi));
        if (isPass is bool ? (bool)isPass : isPass != null)
        {
            // The truthy equality result itself is returned, so a pass is kept without calling
            // match-higher?.
            return isPass;
        }

        var matchHigher = (IFn)MatchHigherVar.getRawRoot();
        // Arguments go in the order candidate, table combination, level card number; a falsy
        // answer drops the candidate.
        return matchHigher.invoke(combi, CurrentCombi, LevelCardNum);
    }

    public override bool HasArity(int arity)
    {
        switch (arity)
        {
            case 1:
                return true;
            default:
                return false;
        }
    }
}
