/*
 * Decides the next acts right after a play, returning a map from position to a vector of act
 * keywords. It destructures the state for rules and the move for pos and cards. It then looks up
 * the mover's hand in the players value after the play. A positive can-add-base-score result gives
 * the admin position :declare-add-base-score before anything else is checked. After that the same
 * empty-hand, hint-cards-count and next-play-acts cascade applies, using the post-play players and
 * on-turn arguments rather than values taken from the state.
 */
using clojure.lang;

public class NextActsAfterPlay : AFunction
{
    /// <summary>
    /// The static constructor interns these once and every instance shares them.
    /// </summary>
    internal static Keyword HintCardsCount;
    internal static Keyword HintCount;
    internal static Keyword Else;
    internal static Keyword DeclareAddBaseScore;
    internal static Keyword AdminPos;
    internal static Keyword Pos;
    internal static Keyword HintFinishOrder;
    internal static Keyword Rules;
    internal static Keyword Cards;
    /// <summary>
    /// Helper Vars are read through getRawRoot at call time, so rebinding any of them changes this
    /// function's behaviour immediately.
    /// </summary>
    internal static Var Nth;
    internal static Var NextPlayActs;
    internal static Var HintCardsCountFn;
    internal static Var Greater;
    internal static Var Seq;
    internal static Var CanAddBaseScore;
    internal static Var IsSeq;
    internal static Var IsEmpty;

    static NextActsAfterPlay()
    {
        HintCardsCount = Keyword.intern(null, "hint-cards-count");
        HintCount = Keyword.intern(null, "hint-count");
        Else = Keyword.intern(null, "else");
        DeclareAddBaseScore = Keyword.intern(null, "declare-add-base-score");
        AdminPos = Keyword.intern(null, "admin-pos");
        Pos = Keyword.intern(null, "pos");
        HintFinishOrder = Keyword.intern(null, "hint-finish-order");
        Rules = Keyword.intern(null, "rules");
        Cards = Keyword.intern(null, "cards");
        Nth = RT.var("clojure.core", "nth");
        NextPlayActs = RT.var("nornerio.gd", "next-play-acts");
        HintCardsCountFn = RT.var("nornerio.gd.core", "hint-cards-count");
        Greater = RT.var("clojure.core", ">");
        Seq = RT.var("clojure.core", "seq");
        CanAddBaseScore = RT.var("nornerio.gd", "can-add-base-score");
        IsSeq = RT.var("clojure.core", "seq?");
        IsEmpty = RT.var("clojure.core", "empty?");
    }

    public NextActsAfterPlay()
    {
    }

    /// <summary>
    /// The state and the move may each be a map or a key/value seq; the last two arguments are the
    /// players and on-turn values as they stand after the play.
    /// </summary>
    public override object invoke(object stateArg, object moveArg, object playersAfterPlay, object onTurnAfterPlay)
    {
        object stateValue = stateArg;

        object stateIsSeq = ((IFn) IsSeq.getRawRoot()).invoke(stateValue);

        object state = (stateIsSeq is bool ? (bool) stateIsSeq : stateIsSeq != null)
            ? PersistentHashMap.create(((IFn) Seq.getRawRoot()).invoke(stateValue) as ISeq)
            : stateValue;

        object rules = RT.get(state, Rules);

        object moveValue = moveArg;

        object moveIsSeq = ((IFn) IsSeq.getRawRoot()).invoke(moveValue);

        object moveMap = (moveIsSeq is bool ? (bool) moveIsSeq : moveIsSeq != null)
            ? PersistentHashMap.create(((IFn) Seq.getRawRoot()).invoke(moveValue) as ISeq)
            : moveValue;

        // The whole destructured move is kept so it can be passed on to can-add-base-score.
        object move = moveMap;

        object pos = RT.get(moveMap, Pos);

        object cards = RT.get(moveMap, Cards);

        object rulesValue = rules;

        object rulesIsSeq = ((IFn) IsSeq.getRawRoot()).invoke(rulesValue);

        object rulesMap = (rulesIsSeq is bool ? (bool) rulesIsSeq : rulesIsSeq != null)
            ? PersistentHashMap.create(((IFn) Seq.getRawRoot()).invoke(rulesValue) as ISeq)
            : rulesValue;

        object hintCount = RT.get(rulesMap, HintCount);

        object adminPos = RT.get(rulesMap, AdminPos);

        // The hand is read from playersAfterPlay, so the cards just played are judged against what
        // the mover has left; an integer pos past the end gives nil through nth's default.
        object remainingCards = Cards.invoke(((IFn) Nth.getRawRoot()).invoke(playersAfterPlay, pos, null));

        // can-add-base-score receives the raw rules and the move, and its result is compared with
        // 0; for example, 3 gives true and the declare branch, while 0 gives false and the normal
        // cascade.
        object canAddBaseScore = ((IFn) Greater.getRawRoot()).invoke(((IFn) CanAddBaseScore.getRawRoot()).invoke(rules, move), 0L);

        object acts;

        // The checks are ordered: a possible base-score declaration takes precedence over the
        // empty-hand and hint checks below.
        if (!(canAddBaseScore is bool ? (bool) canAddBaseScore : canAddBaseScore != null))
        {
            object noCardsLeft = ((IFn) IsEmpty.getRawRoot()).invoke(remainingCards);

            if (!(noCardsLeft is bool ? (bool) noCardsLeft : noCardsLeft != null))
            {
                // The same hint test as after a declaration, with this move's cards, the remaining
                // hand and the rule hint count; a truthy result lets only pos act with
                // :hint-cards-count.
                object hintCards = ((IFn) HintCardsCountFn.getRawRoot()).invoke(cards, remainingCards, hintCount);

                acts = (hintCards is bool ? (bool) hintCards : hintCards != null)
                    ? RT.mapUniqueKeys(new object[]
                    {
                        pos, RT.vector(new object[] {HintCardsCount})
                    })
                    : ((IFn) NextPlayActs.getRawRoot()).invoke(rules, playersAfterPlay, onTurnAfterPlay, pos);
            }
            else
            {
                // An empty hand after the play hands control to the admin position with
                // :hint-finish-order.
                acts = RT.mapUniqueKeys(new object[]
                {
                    adminPos, RT.vector(new object[] {HintFinishOrder})
                });
            }
        }
        else
        {
            // Only the admin position may act next, and its sole act is :declare-add-base-score.
            acts = RT.mapUniqueKeys(new object[]
            {
                adminPos, RT.vector(new object[] {DeclareAddBaseScore})
            });
        }

        return acts;
    }

    /// <summary>
    /// Only a four-argument call is reported as supported.
    /// </summary>
    public override bool HasArity(int i)
    {
        if (i != 4)
        {
            return false;
        }

        return true;
    }
}
