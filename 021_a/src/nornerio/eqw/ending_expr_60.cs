/*
 * Registers the :declare-early-end method of ending-possible-moves, which offers exactly one move
 * built from the state. The move holds the boss bid as :dealer-bid and, as :challenger-score, the
 * result of nornerio.eqw.core/score applied to the state's :cards-score and
 * :challenger-scorecards. The position argument is ignored, so every player gets the same single
 * move.
 */
using clojure.lang;

using xP = Magic.Constants;

public class DeclareEarlyEndMoves : AFunction
{
    #region Keyword/Symbol/Var declarations
 internal static Keyword ChallengerScorecardsKey;
internal static Keyword DealerBidKey;
internal static Keyword BossBidKey;
internal static Keyword ChallengerScoreKey;
internal static Keyword CardsScoreKey;
internal static Var ScoreVar;
internal static Var SeqVar;
internal static Var SeqPredicateVar;

        #endregion

    #region Constructors

    static DeclareEarlyEndMoves()
    {
        ChallengerScorecardsKey = RT.keyword(null, "challenger-scorecards");
        DealerBidKey = RT.keyword(null, "dealer-bid");
        BossBidKey = RT.keyword(null, "boss-bid");
        ChallengerScoreKey = RT.keyword(null, "challenger-score");
        CardsScoreKey = RT.keyword(null, "cards-score");
        ScoreVar = RT.var("nornerio.eqw.core", "score");
        SeqVar = RT.var("clojure.core", "seq");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
    }

    public DeclareEarlyEndMoves()
    {
    }

    #endregion

    public override APersistentVector invokeTyped(object state, object _pos)
    {
        object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(state);
        // A seq of alternating keys and values is turned into a hash map first; a map is used
        // directly.
        object stateMap = (((isSeq is bool) ? (bool)isSeq : (isSeq != null)) ? (object)PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((object)((ISeq)state))) : state);
        object bossBid = RT.get(stateMap, BossBidKey);
        object cardsScore = RT.get(stateMap, CardsScoreKey);
        object challengerScorecards = RT.get(stateMap, ChallengerScorecardsKey);

        // For example, :boss-bid 80 and a score result of 65 give [{:dealer-bid 80,
        // :challenger-score 65}]; a missing :boss-bid becomes a nil :dealer-bid rather than being
        // left out.
        return (APersistentVector)RT.vector(new object[]{RT.mapUniqueKeys(DealerBidKey, bossBid,
                                                                          ChallengerScoreKey, ((IFn)ScoreVar.getRawRoot()).invoke(cardsScore, challengerScorecards))});
    }

    public override object invoke(object state, object _pos)
    {
        // The untyped entry point that the multimethod calls returns the same vector.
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
    public static class ending_expr_60
    {
        public static void eval()
        {
            ((MultiFn)RT.var("nornerio.eqw.ending", "ending-possible-moves").getRawRoot()).addMethod(Keyword.intern(null, "declare-early-end"), new DeclareEarlyEndMoves());
        }
    }
}
