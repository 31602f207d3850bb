/*
 * Adds the :pair method to verify-cards-types. For exactly two cards, it splits them with
 * group-cards into :universal and :normal groups. It then branches on how many universal cards
 * there are: with none, both cards must share one number; with one, the normal card's suit must
 * not be :j; with two, the pair is accepted outright. Each accepted case returns a vector holding
 * one gen-type record, and every rejection or wrong card count returns nil.
 */
using clojure.lang;

namespace nornerio.gd.combination
{
    public static class type_expr_14
    {
        public static void Register()
        {
            {
                ((MultiFn)RT.var("nornerio.gd.combination.type", "verify-cards-types").getRawRoot()).addMethod(Keyword.intern((string)null, "pair"), new PairCombinationFn());
            }
        }
    }
}

public class PairCombinationFn : AFunction
{
    static Keyword SuitKey;
    static Keyword PairKey;
    static Keyword UniversalKey;
    static Keyword NormalKey;
    static Keyword JKey;
    static Var EqualVar;
    static Var GenTypeVar;
    static Var StrVar;
    static Var CountVar;
    static Var SeqPredVar;
    static Var GenReplaceCardsVar;
    static Var GroupCardsVar;
    static Var FirstVar;
    static Var CardsNumCntVar;
    static Var SeqVar;
    static Var NotEqVar;

    static PairCombinationFn()
    {
        SuitKey = Keyword.intern((string)null, "suit");
        PairKey = Keyword.intern((string)null, "pair");
        UniversalKey = Keyword.intern((string)null, "universal");
        NormalKey = Keyword.intern((string)null, "normal");
        JKey = Keyword.intern((string)null, "j");
        EqualVar = RT.var("clojure.core", "=");
        GenTypeVar = RT.var("nornerio.gd.combination.type", "gen-type");
        StrVar = RT.var("clojure.core", "str");
        CountVar = RT.var("clojure.core", "count");
        SeqPredVar = RT.var("clojure.core", "seq?");
        GenReplaceCardsVar = RT.var("nornerio.gd.combination.type", "gen-replace-cards");
        GroupCardsVar = RT.var("nornerio.gd.combination.type", "group-cards");
        FirstVar = RT.var("clojure.core", "first");
        CardsNumCntVar = RT.var("nornerio.gd.combination.type", "cards-num-cnt");
        SeqVar = RT.var("clojure.core", "seq");
        NotEqVar = RT.var("clojure.core", "not=");
    }

    public PairCombinationFn()
    {
    }

    public override object invoke(object combiType, object cards, object universals)
    {
        if (2L != RT.count(cards))
        {
            return null;
        }
        else
        {
            // group-cards may return either a map or a seq. A seq is read as alternating keys and
            // values by PersistentHashMap.create, so :universal and :normal can be looked up
            // either way.
            var grouped = ((IFn)GroupCardsVar.getRawRoot()).invoke(cards, universals);
            object isSeq = ((IFn)SeqPredVar.getRawRoot()).invoke(grouped);
            bool groupedIsSeq;

            if (!(isSeq is bool))
            {
                groupedIsSeq = isSeq != null;
            }
            else
            {
                groupedIsSeq = (bool)isSeq;
            }

            object groupedMap;

            if (!groupedIsSeq)
            {
                groupedMap = grouped;
            }
            else
            {
                groupedMap = PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((object)(ISeq)grouped));
            }

            var groups = groupedMap;
            var universal = RT.get(groups, (object)UniversalKey);
            var normal = RT.get(groups, (object)NormalKey);
            // RT.count of nil is 0, so a missing :universal entry falls into case 0.
            int universalCount = RT.count(universal);

            switch (universalCount)
            {
                case 0:
                    // cards-num-cnt is applied to all of cards here, and only a result equal to 1
                    // accepts the pair; any other value returns nil.
                    object sameNum = ((IFn)EqualVar.getRawRoot()).invoke((object)1L, (object)((IFn)CardsNumCntVar.getRawRoot()).invoke(cards));
                    bool isSameNum;

                    if (!(sameNum is bool))
                    {
                        isSameNum = sameNum != null;
                    }
                    else
                    {
                        isSameNum = (bool)sameNum;
                    }

                    return !isSameNum ? null : (APersistentVector)RT.vector(((IFn)GenTypeVar.getRawRoot()).invoke((object)PairKey, cards, universal, normal, (object)PersistentVector.EMPTY));
                case 1:
                    // With one universal card, the other card is the first of normal, and a :j
                    // suit on it rejects the pair. When accepted, gen-replace-cards produces one
                    // replacement from that normal card.
                    object notJoker = ((IFn)NotEqVar.getRawRoot()).invoke((object)JKey, (object)((IFn)SuitKey).invoke((object)((IFn)FirstVar.getRawRoot()).invoke(normal)));
                    bool isNotJoker;

                    if (!(notJoker is bool))
                    {
                        isNotJoker = notJoker != null;
                    }
                    else
                    {
                        isNotJoker = (bool)notJoker;
                    }

                    return !isNotJoker ? null : (APersistentVector)RT.vector(((IFn)GenTypeVar.getRawRoot()).invoke((object)PairKey, cards, universal, normal, ((IFn)GenReplaceCardsVar.getRawRoot()).invoke(((IFn)FirstVar.getRawRoot()).invoke(normal), (object)1L)));
                case 2:
                    // When both cards are universal, two replacements are generated from the first
                    // card of cards, with no further check.
                    return (APersistentVector)RT.vector(((IFn)GenTypeVar.getRawRoot()).invoke((object)PairKey, cards, universal, normal, ((IFn)GenReplaceCardsVar.getRawRoot()).invoke(((IFn)FirstVar.getRawRoot()).invoke(cards), (object)2L)));
                default:
                    // Reached only if group-cards reports more than two universal entries for two
                    // cards; the message ends with that count.
                    throw new System.ArgumentException((string)((IFn)StrVar.getRawRoot()).invoke((object)"No matching clause: ", (object)universalCount));
            }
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
