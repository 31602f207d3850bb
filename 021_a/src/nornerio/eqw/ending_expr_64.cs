/*
 * Registers the :declare-bottom method of ending-possible-moves, which offers one move that
 * carries the state's bottom cards under :cards, whatever the position. The state may be either a
 * map or a seq of key/value pairs.
 */
using clojure.lang;

using xP = Magic.Constants;

public class DeclareBottomMoves : AFunction
{
    #region Keyword/Symbol/Var declarations
 internal static Keyword BottomCardsKey;
internal static Keyword CardsKey;
internal static Var SeqVar;
internal static Var SeqPredicateVar;

        #endregion

    #region Constructors

    static DeclareBottomMoves()
    {
        BottomCardsKey = RT.keyword(null, "bottom-cards");
        CardsKey = RT.keyword(null, "cards");
        SeqVar = RT.var("clojure.core", "seq");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
    }

    public DeclareBottomMoves()
    {
    }

    #endregion

    public override APersistentVector invokeTyped(object state, object _pos)
    {
        object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(state);
        // A seq state such as (:bottom-cards [c1 c2]) is rebuilt as a hash map before the lookup.
        object stateMap = (((isSeq is bool) ? (bool)isSeq : (isSeq != null)) ? (object)PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((object)((ISeq)state))) : state);
        object bottomCards = RT.get(stateMap, BottomCardsKey);

        // For example, :bottom-cards [c1 c2] gives [{:cards [c1 c2]}]; without bottom cards the
        // result is [{:cards nil}].
        return (APersistentVector)RT.vector(new object[]{RT.mapUniqueKeys(CardsKey, bottomCards)});
    }

    public override object invoke(object state, object _pos)
    {
        return invokeTyped(state, _pos);
    }

    public override bool HasArity(int n)
    {
        switch (n)
        {
            case 2:
                return true;
        }

        return false;
    }
}

namespace nornerio.eqw
{
    public static class ending_expr_64
    {
        public static void eval()
        {
            ((MultiFn)RT.var("nornerio.eqw.ending", "ending-possible-moves").getRawRoot()).addMethod(Keyword.intern(null, "declare-bottom"), new DeclareBottomMoves());
        }
    }
}
