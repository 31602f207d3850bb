/*
 * Adds the :pass method to the verify-cards-types multimethod, whose root must already hold a
 * MultiFn. The method accepts only an empty set of cards, returning a one-element vector with a
 * gen-type record whose cards, universal, normal and replacement lists are all empty; any other
 * count gives nil.
 */
using clojure.lang;

namespace nornerio.gd.combination
{
    public static class type_expr_12
    {
        public static void Register()
        {
            {
                ((MultiFn)RT.var("nornerio.gd.combination.type", "verify-cards-types").getRawRoot()).addMethod(Keyword.intern((string)null, "pass"), new PassCombinationFn());
            }
        }
    }
}

public class PassCombinationFn : AFunction
{
    static Keyword PassKey;
    static Var EqualVar;
    static Var GenTypeVar;
    static Var CountVar;

    static PassCombinationFn()
    {
        PassKey = Keyword.intern((string)null, "pass");
        EqualVar = RT.var("clojure.core", "=");
        GenTypeVar = RT.var("nornerio.gd.combination.type", "gen-type");
        CountVar = RT.var("clojure.core", "count");
    }

    public PassCombinationFn()
    {
    }

    public override object invoke(object combiType, object cards, object universals)
    {
        // combiType and universals are not consulted; only the card count decides the result.
        return 0L == RT.count(cards) ? RT.vector(((IFn)GenTypeVar.getRawRoot()).invoke((object)PassKey, (object)PersistentVector.EMPTY, (object)PersistentVector.EMPTY, (object)PersistentVector.EMPTY, (object)PersistentVector.EMPTY)) : (object)null;
    }

    public override bool HasArity(int arity)
    {
        if (arity != 3)
        {
            return false;
        }

        return true;
    }
}
