/*
 * Folds a finished round's result into the state. :next-pos becomes the round's winner-pos, and
 * :round-score-cards takes the round's score-cards, except that it is set to an empty vector when
 * the winner equals the state's boss. Both arguments may be maps or seqs of key-value pairs.
 */
using clojure.lang;

public class MergeRound : clojure.lang.AFunction
{
    internal static Keyword BossKey;

    internal static Keyword ScoreCardsKey;

    internal static Keyword NextPosKey;

    internal static Keyword RoundScoreCardsKey;

    internal static Keyword WinnerPosKey;

    internal static Var AssocVar;

    internal static Var SeqVar;

    internal static Var EqualsVar;

    internal static Var IsSeqVar;

    static MergeRound()
    {
        BossKey = Keyword.intern((string) null, "boss");
        ScoreCardsKey = Keyword.intern((string) null, "score-cards");
        NextPosKey = Keyword.intern((string) null, "next-pos");
        RoundScoreCardsKey = Keyword.intern((string) null, "round-score-cards");
        WinnerPosKey = Keyword.intern((string) null, "winner-pos");
        AssocVar = RT.var("clojure.core", "assoc");
        SeqVar = RT.var("clojure.core", "seq");
        EqualsVar = RT.var("clojure.core", "=");
        IsSeqVar = RT.var("clojure.core", "seq?");
    }

    public MergeRound()
    {
    }

    public override object invoke(object state, object roundResult)
    {
        object stateArg = state;
        object stateIsSeq = ((IFn) (object) MergeRound.IsSeqVar.getRawRoot()).invoke(stateArg);
        // A seq state becomes a hash map, and the assoc below works on that map, so the returned
        // state is a map in either case.
        object stateMap = (!(stateIsSeq is bool) ? stateIsSeq != null : (bool) stateIsSeq) ? (object) PersistentHashMap.create((ISeq) ((IFn) (object) MergeRound.SeqVar.getRawRoot()).invoke((object) (ISeq) stateArg)) : stateArg;
        object stateValue = stateMap;
        object boss = RT.get(stateMap, (object) MergeRound.BossKey);
        object roundArg = roundResult;
        object roundIsSeq = ((IFn) (object) MergeRound.IsSeqVar.getRawRoot()).invoke(roundArg);
        // roundResult is converted the same way before winner-pos and score-cards are read.
        object roundMap = (!(roundIsSeq is bool) ? roundIsSeq != null : (bool) roundIsSeq) ? (object) PersistentHashMap.create((ISeq) ((IFn) (object) MergeRound.SeqVar.getRawRoot()).invoke((object) (ISeq) roundArg)) : roundArg;
        object winnerPos = RT.get(roundMap, (object) MergeRound.WinnerPosKey);
        object scoreCards = RT.get(roundMap, (object) MergeRound.ScoreCardsKey);
        IFn assoc = (IFn) (object) MergeRound.AssocVar.getRawRoot();
        object target = stateValue;
        Keyword nextPosKey = MergeRound.NextPosKey;
        object nextPos = winnerPos;
        Keyword roundScoreCardsKey = MergeRound.RoundScoreCardsKey;
        // Uses Clojure =. With boss 2, a winner-pos of 2 stores [] and a winner-pos of 0 stores
        // that round's score-cards. When both are absent, nil equals nil, so [] is stored too.
        object winnerIsBoss = ((IFn) (object) MergeRound.EqualsVar.getRawRoot()).invoke(winnerPos, boss);
        // Both keys are set in one assoc call, replacing any earlier values and leaving the other
        // state keys unchanged.
        return assoc.invoke(target, (object) nextPosKey, nextPos, (object) roundScoreCardsKey, (!(winnerIsBoss is bool) ? winnerIsBoss != null : (bool) winnerIsBoss) ? (object) clojure.lang.PersistentVector.EMPTY : scoreCards);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 2)
        {
            return false;
        }

        return true;
    }
}
