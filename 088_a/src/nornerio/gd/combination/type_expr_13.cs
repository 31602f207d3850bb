/*
 * Adds the :single method to verify-cards-types. It accepts exactly one card and returns a vector
 * holding one gen-type record, or nil for any other count. The record depends on whether that card
 * is found in universals, which decides if it counts as a universal card needing a replacement.
 */
using clojure.lang;

namespace nornerio.gd.combination
{
    public static class type_expr_13
    {
        public static void Register()
        {
            {
                ((MultiFn)RT.var("nornerio.gd.combination.type", "verify-cards-types").getRawRoot()).addMethod(Keyword.intern((string)null, "single"), new SingleCombinationFn());
            }
        }
    }
}

public class SingleCombinationFn : AFunction
{
    static Keyword SingleKey;
    static Var EqualVar;
    static Var GenTypeVar;
    static Var CountVar;
    static Var GenReplaceCardsVar;
    static Var FirstVar;

    static SingleCombinationFn()
    {
        SingleKey = Keyword.intern((string)null, "single");
        EqualVar = RT.var("clojure.core", "=");
        GenTypeVar = RT.var("nornerio.gd.combination.type", "gen-type");
        CountVar = RT.var("clojure.core", "count");
        GenReplaceCardsVar = RT.var("nornerio.gd.combination.type", "gen-replace-cards");
        FirstVar = RT.var("clojure.core", "first");
    }

    public SingleCombinationFn()
    {
    }

    public override object invoke(object combiType, object cards, object universals)
    {
        if (1L != RT.count(cards))
        {
            return null;
        }
        else
        {
            // A lookup hit counts as universal unless it is false or nil. For example, when
            // universals is a set that contains the card, RT.get returns the card itself, which is
            // truthy.
            object universalHit = RT.get(universals, ((IFn)FirstVar.getRawRoot()).invoke(cards));
            bool isUniversal;

            if (!(universalHit is bool))
            {
                isUniversal = universalHit != null;
            }
            else
            {
                isUniversal = (bool)universalHit;
            }

            // A normal card goes into the normal slot with no replacements, so :as-cards equals
            // cards. A universal card goes into the universal slot, and gen-replace-cards is asked
            // for one replacement based on that same card; gen-type then maps the card to that
            // replacement in :replace and uses it as :as-cards.
            return !isUniversal ? (APersistentVector)RT.vector(((IFn)GenTypeVar.getRawRoot()).invoke((object)SingleKey, cards, (object)PersistentVector.EMPTY, cards, (object)PersistentVector.EMPTY)) : (APersistentVector)RT.vector(((IFn)GenTypeVar.getRawRoot()).invoke((object)SingleKey, cards, cards, (object)PersistentVector.EMPTY, ((IFn)GenReplaceCardsVar.getRawRoot()).invoke(((IFn)FirstVar.getRawRoot()).invoke(cards), (object)1L)));
        }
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
