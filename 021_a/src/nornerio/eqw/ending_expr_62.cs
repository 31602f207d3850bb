/*
 * Registers the :declare-take-bottom method of ending-possible-moves with a DeclareTakeBottomMoves
 * instance, whose untyped invoke forwards both arguments to its typed invokeTyped overload. The
 * static constructor resolves the keywords for target position, boss, cards, ignore-poss and dealt
 * bottom cards, plus the seq and seq? vars, once for the type before first use.
 */
using clojure.lang;

using xP = Magic.Constants;

public partial class DeclareTakeBottomMoves : AFunction
{
    #region Keyword/Symbol/Var declarations
 internal static Keyword TargetPosKey;
internal static Keyword BossKey;
internal static Keyword CardsKey;
internal static Keyword IgnorePossKey;
internal static Keyword DealtBottomCardsKey;
internal static Var SeqVar;
internal static Var SeqPredicateVar;

        #endregion

    #region Constructors

    static DeclareTakeBottomMoves()
    {
        TargetPosKey = RT.keyword(null, "target-pos");
        BossKey = RT.keyword(null, "boss");
        CardsKey = RT.keyword(null, "cards");
        IgnorePossKey = RT.keyword(null, "ignore-poss");
        DealtBottomCardsKey = RT.keyword(null, "dealt-bottom-cards");
        SeqVar = RT.var("clojure.core", "seq");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
    }

    public DeclareTakeBottomMoves()
    {
    }

    #endregion

    public override object invoke(object state, object _pos)
    {
        // State and position pass through unchanged, and the typed result is returned as an
        // object.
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
    public static class ending_expr_62
    {
        public static void eval()
        {
            ((MultiFn)RT.var("nornerio.eqw.ending", "ending-possible-moves").getRawRoot()).addMethod(Keyword.intern(null, "declare-take-bottom"), new DeclareTakeBottomMoves());
        }
    }
}
