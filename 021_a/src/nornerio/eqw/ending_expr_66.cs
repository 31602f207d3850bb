/*
 * Registers the :declare-dig method of ending-possible-moves, which offers one move describing the
 * bottom cards. The move holds their total score, the set of scoring cards among them, and the
 * :dig-multiplier taken from nornerio.eqw.core/dig-bottom-info. Scoring uses the state's
 * :cards-score with the core score and score-cards functions, and the position argument is
 * ignored. All three core functions receive data from the same converted state map.
 */
using clojure.lang;

using xP = Magic.Constants;

public class DeclareDigMoves : AFunction
{
    #region Keyword/Symbol/Var declarations
 internal static Keyword BottomScoreCardsKey;
internal static Keyword BottomScoreKey;
internal static Keyword BottomCardsKey;
internal static Keyword DigMultiplierKey;
internal static Keyword CardsScoreKey;
internal static Var SetVar;
internal static Var SelectKeysVar;
internal static Var MergeVar;
internal static Var ScoreCardsVar;
internal static Var ScoreVar;
internal static Var DigBottomInfoVar;
internal static Var SeqVar;
internal static Var SeqPredicateVar;

        #endregion

    #region Constructors

    static DeclareDigMoves()
    {
        BottomScoreCardsKey = RT.keyword(null, "bottom-score-cards");
        BottomScoreKey = RT.keyword(null, "bottom-score");
        BottomCardsKey = RT.keyword(null, "bottom-cards");
        DigMultiplierKey = RT.keyword(null, "dig-multiplier");
        CardsScoreKey = RT.keyword(null, "cards-score");
        SetVar = RT.var("clojure.core", "set");
        SelectKeysVar = RT.var("clojure.core", "select-keys");
        MergeVar = RT.var("clojure.core", "merge");
        ScoreCardsVar = RT.var("nornerio.eqw.core", "score-cards");
        ScoreVar = RT.var("nornerio.eqw.core", "score");
        DigBottomInfoVar = RT.var("nornerio.eqw.core", "dig-bottom-info");
        SeqVar = RT.var("clojure.core", "seq");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
    }

    public DeclareDigMoves()
    {
    }

    #endregion

    public override APersistentVector invokeTyped(object state, object _pos)
    {
        object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(state);
        // A seq state becomes a map first, so dig-bottom-info also receives a map.
        object stateMap = (((isSeq is bool) ? (bool)isSeq : (isSeq != null)) ? (object)PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((object)((ISeq)state))) : state);
        object cardsScore = RT.get(stateMap, CardsScoreKey);
        object bottomCards = RT.get(stateMap, BottomCardsKey);
        object digInfo = ((IFn)DigBottomInfoVar.getRawRoot()).invoke(stateMap);
        object bottomScore = ((IFn)ScoreVar.getRawRoot()).invoke(cardsScore, bottomCards);
        // set removes duplicate scoring cards and drops their order, so two equal cards appear
        // once.
        object bottomScoreCards = ((IFn)SetVar.getRawRoot()).invoke(((IFn)ScoreCardsVar.getRawRoot()).invoke(cardsScore, bottomCards));

        // select-keys keeps only :dig-multiplier, so no other dig-bottom-info key reaches the
        // move; if that key is absent the move holds just :bottom-score and :bottom-score-cards.
        // For example, score 25 and multiplier 2 give [{:bottom-score 25, :bottom-score-cards
        // #{...}, :dig-multiplier 2}].
        return (APersistentVector)RT.vector(new object[]{((IFn)MergeVar.getRawRoot()).invoke(RT.mapUniqueKeys(BottomScoreKey, bottomScore,
                                                                                                               BottomScoreCardsKey, bottomScoreCards),
                                                                                             ((IFn)SelectKeysVar.getRawRoot()).invoke(digInfo, (APersistentVector)RT.vector(new object[]{DigMultiplierKey})))});
    }

    public override object invoke(object state, object _pos)
    {
        // invoke returns the typed vector unchanged.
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
    public static class ending_expr_66
    {
        public static void eval()
        {
            ((MultiFn)RT.var("nornerio.eqw.ending", "ending-possible-moves").getRawRoot()).addMethod(Keyword.intern(null, "declare-dig"), new DeclareDigMoves());
        }
    }
}
