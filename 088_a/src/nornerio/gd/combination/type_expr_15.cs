/*
 * Adds the :triple method to verify-cards-types. Like :pair, it groups cards into universal and
 * normal groups. It accepts only exactly three cards whose normal cards share a single number and
 * whose first normal card does not have suit :j. A triple with three normal cards needs no
 * replacements; otherwise gen-replace-cards produces one replacement per universal card, based on
 * the first normal card.
 */
using clojure.lang;

namespace nornerio.gd.combination
{
    public static class type_expr_15
    {
        public static void Register()
        {
            {
                ((MultiFn)RT.var("nornerio.gd.combination.type", "verify-cards-types").getRawRoot()).addMethod(Keyword.intern((string)null, "triple"), new TripleCombinationFn());
            }
        }
    }
}

public class TripleCombinationFn : AFunction
{
    static Keyword SuitKey;
    static Keyword UniversalKey;
    static Keyword NormalKey;
    static Keyword JKey;
    static Keyword TripleKey;
    static Var EqualVar;
    static Var GenTypeVar;
    static Var CountVar;
    static Var LessVar;
    static Var SeqPredVar;
    static Var GenReplaceCardsVar;
    static Var GroupCardsVar;
    static Var FirstVar;
    static Var CardsNumCntVar;
    static Var SeqVar;
    static Var NotEqVar;

    static TripleCombinationFn()
    {
        SuitKey = Keyword.intern((string)null, "suit");
        UniversalKey = Keyword.intern((string)null, "universal");
        NormalKey = Keyword.intern((string)null, "normal");
        JKey = Keyword.intern((string)null, "j");
        TripleKey = Keyword.intern((string)null, "triple");
        EqualVar = RT.var("clojure.core", "=");
        GenTypeVar = RT.var("nornerio.gd.combination.type", "gen-type");
        CountVar = RT.var("clojure.core", "count");
        LessVar = RT.var("clojure.core", "<");
        SeqPredVar = RT.var("clojure.core", "seq?");
        GenReplaceCardsVar = RT.var("nornerio.gd.combination.type", "gen-replace-cards");
        GroupCardsVar = RT.var("nornerio.gd.combination.type", "group-cards");
        FirstVar = RT.var("clojure.core", "first");
        CardsNumCntVar = RT.var("nornerio.gd.combination.type", "cards-num-cnt");
        SeqVar = RT.var("clojure.core", "seq");
        NotEqVar = RT.var("clojure.core", "not=");
    }

    public TripleCombinationFn()
    {
    }

    public override object invoke(object combiType, object cards, object universals)
    {
        var grouped = ((IFn)GroupCardsVar.getRawRoot()).invoke(cards, universals);
        object isSeq = ((IFn)SeqPredVar.getRawRoot()).invoke(grouped);
        object groups = (isSeq is bool ? (bool)isSeq : isSeq != null) ? (object)PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((object)(ISeq)grouped)) : grouped;
        var universal = RT.get(groups, (object)UniversalKey);
        var normal = RT.get(groups, (object)NormalKey);
        bool isThree = 3L == RT.count(cards);
        object valid;

        if (!isThree)
        {
            // In this branch isThree is false, so valid becomes False and the method returns nil.
            valid = isThree ? (object)Magic.Constants.True : (object)Magic.Constants.False;
        }
        else
        {
            // Unlike :pair, cards-num-cnt is given only the normal cards, so universal cards do
            // not affect the same-number test. With three universal cards, normal is empty, and
            // whatever cards-num-cnt returns for it decides the outcome.
            object sameNum = ((IFn)EqualVar.getRawRoot()).invoke((object)1L, (object)((IFn)CardsNumCntVar.getRawRoot()).invoke(normal));
            object andValue = sameNum;

            // A falsy sameNum is kept as valid, which makes the result nil below.
            if (!(sameNum is bool ? (bool)andValue : andValue != null))
            {
                valid = sameNum;
            }
            else
            {
                object notJoker = ((IFn)NotEqVar.getRawRoot()).invoke((object)JKey, (object)((IFn)SuitKey).invoke((object)((IFn)FirstVar.getRawRoot()).invoke(normal)));
                valid = (notJoker is bool ? (bool)notJoker : notJoker != null) ? (object)Magic.Constants.True : (object)Magic.Constants.False;
            }
        }

        APersistentVector result;

        if (!(valid is bool ? (bool)valid : valid != null))
        {
            result = null;
        }
        else if (!(RT.count(normal) < 3L))
        {
            result = (APersistentVector)RT.vector(((IFn)GenTypeVar.getRawRoot()).invoke((object)TripleKey, cards, universal, normal, (object)PersistentVector.EMPTY));
        }
        else
        {
            // For example, two normal 7s plus one universal card give a universal count of 1, so
            // one replacement is requested based on the first 7.
            object replaceCards = ((IFn)GenReplaceCardsVar.getRawRoot()).invoke(((IFn)FirstVar.getRawRoot()).invoke(normal), (object)RT.count(universal));
            result = (APersistentVector)RT.vector(((IFn)GenTypeVar.getRawRoot()).invoke((object)TripleKey, cards, universal, normal, replaceCards));
        }

        return result;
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
