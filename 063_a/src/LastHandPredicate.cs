/*
 * Answers a yes-or-no question from the state about the cards left in players' hands. It reads
 * current-round, player-cards, players-num and next-pos, and branches on the result of the
 * first-in-round? Var. When that result is truthy, the answer is whether the player at next-pos
 * holds exactly one card. Otherwise it gets the leader's move through the leader-move Var, takes
 * that move's :pos and tests whether that player's cards are empty. A missing piece along the way
 * gives nil rather than an exception, so results are nil, true, false or whatever empty? returns.
 */
using clojure.lang;
using Magic;

public class LastHandPredicate : clojure.lang.AFunction
{
    internal static Keyword NextPosKey;

    internal static Keyword PosKey;

    internal static Keyword CurrentRoundKey;

    internal static Keyword PlayerCardsKey;

    internal static Keyword PlayersNumKey;

    internal static Var NthVar;

    internal static Var LeaderMoveVar;

    internal static Var SeqVar;

    internal static Var FirstInRoundVar;

    internal static Var CountVar;

    internal static Var EqualsVar;

    internal static Var IsSeqVar;

    internal static Var IsEmptyVar;

    static LastHandPredicate()
    {
        NextPosKey = Keyword.intern((string) null, "next-pos");
        PosKey = Keyword.intern((string) null, "pos");
        CurrentRoundKey = Keyword.intern((string) null, "current-round");
        PlayerCardsKey = Keyword.intern((string) null, "player-cards");
        PlayersNumKey = Keyword.intern((string) null, "players-num");
        NthVar = RT.var("clojure.core", "nth");
        LeaderMoveVar = RT.var("nornerio.eqw.playing", "leader-move");
        SeqVar = RT.var("clojure.core", "seq");
        FirstInRoundVar = RT.var("nornerio.eqw.playing", "first-in-round?");
        CountVar = RT.var("clojure.core", "count");
        EqualsVar = RT.var("clojure.core", "=");
        IsSeqVar = RT.var("clojure.core", "seq?");
        IsEmptyVar = RT.var("clojure.core", "empty?");
    }

    public LastHandPredicate()
    {
    }

    public override object invoke(object state)
    {
        object arg = state;
        object seqCheck = ((IFn) (object) LastHandPredicate.IsSeqVar.getRawRoot()).invoke(arg);
        bool isSeq;

        // A state given as a seq of pairs is converted to a hash map before the lookups.
        if (!(seqCheck is bool))
        {
            isSeq = seqCheck != null;
        }
        else
        {
            isSeq = (bool) seqCheck;
        }

        object destructured;

        if (!isSeq)
        {
            destructured = arg;
        }
        else
        {
            destructured = (object) PersistentHashMap.create((ISeq) ((IFn) (object) LastHandPredicate.SeqVar.getRawRoot()).invoke((object) (ISeq) arg));
        }

        object map = destructured;
        object currentRound = RT.get(map, (object) LastHandPredicate.CurrentRoundKey);
        object playerCards = RT.get(map, (object) LastHandPredicate.PlayerCardsKey);
        object playersNum = RT.get(map, (object) LastHandPredicate.PlayersNumKey);
        object nextPos = RT.get(map, (object) LastHandPredicate.NextPosKey);
        // This is an and of next-pos and players-num. A next-pos of 0 still counts as present,
        // because only nil and false are falsy; a nil or false next-pos becomes the result of the
        // and.
        object andFirst = nextPos;
        object andValue = andFirst;
        bool nextPosTruthy;

        if (!(andFirst is bool))
        {
            nextPosTruthy = andValue != null;
        }
        else
        {
            nextPosTruthy = (bool) andValue;
        }

        object andResult;

        if (!nextPosTruthy)
        {
            andResult = andFirst;
        }
        else
        {
            andResult = playersNum;
        }

        bool proceed;

        if (!(andResult is bool))
        {
            proceed = andResult != null;
        }
        else
        {
            proceed = (bool) andResult;
        }

        object result;

        // Without both values, the predicate returns nil.
        if (!proceed)
        {
            result = (object) null;
        }
        else
        {
            // first-in-round? receives the round and the player count, and its truthiness picks
            // the branch.
            object firstInRound = ((IFn) (object) LastHandPredicate.FirstInRoundVar.getRawRoot()).invoke(currentRound, playersNum);
            bool isFirst;

            if (!(firstInRound is bool))
            {
                isFirst = firstInRound != null;
            }
            else
            {
                isFirst = (bool) firstInRound;
            }

            if (!isFirst)
            {
                object leaderMove = ((IFn) (object) LastHandPredicate.LeaderMoveVar.getRawRoot()).invoke(currentRound);
                object leaderPosValue;

                // Each step is guarded against nil: no leader move, no :pos on it, or no cards at
                // that index all give nil.
                if (!Util.identical(leaderMove, (object) null))
                {
                    leaderPosValue = ((IFn) LastHandPredicate.PosKey).invoke(leaderMove);
                }
                else
                {
                    leaderPosValue = (object) null;
                }

                object leaderPos = leaderPosValue;
                object leaderCardsValue;

                if (!Util.identical(leaderPos, (object) null))
                {
                    // player-cards is indexed by seat position, so the leader's :pos selects that
                    // player's cards.
                    leaderCardsValue = ((IFn) (object) LastHandPredicate.NthVar.getRawRoot()).invoke(playerCards, leaderPos);
                }
                else
                {
                    leaderCardsValue = (object) null;
                }

                object leaderCards = leaderCardsValue;

                if (!Util.identical(leaderCards, (object) null))
                {
                    // empty? answers whether the leader's card collection has no cards left.
                    result = ((IFn) (object) LastHandPredicate.IsEmptyVar.getRawRoot()).invoke(leaderCards);
                }
                else
                {
                    result = (object) null;
                }
            }
            else
            {
                // Only exactly one card in the hand at next-pos gives true. Counts of 0 or 2 both
                // give false, and a nil entry counts as 0.
                bool singleCard = (long) 1 == RT.count(((IFn) (object) LastHandPredicate.NthVar.getRawRoot()).invoke(playerCards, nextPos));

                if (!singleCard)
                {
                    result = (object) Constants.False;
                }
                else
                {
                    result = (object) Constants.True;
                }
            }
        }

        return result;
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }

        return true;
    }
}
