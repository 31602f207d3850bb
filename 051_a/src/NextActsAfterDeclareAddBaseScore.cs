/*
 * Works out which positions may act next, and with which acts, once a base-score declaration has
 * been made, as a map from position to a vector of act keywords. It reads rules, players and
 * on-turn from the state and finds the last play of the turn through turn-last-play. It then looks
 * up the cards still held by the player at that play's position. An empty hand sends
 * :hint-finish-order to the admin position. Otherwise hint-cards-count may give that player a
 * :hint-cards-count act, or the shared next-play-acts Var chooses who plays.
 */
using clojure.lang;

public class NextActsAfterDeclareAddBaseScore : AFunction
{
    /// <summary>
    /// The static constructor interns these keywords once and every instance shares them; invoke
    /// uses them as map keys and, for Cards, as a lookup function.
    /// </summary>
    internal static Keyword HintCardsCount;
    internal static Keyword HintCount;
    internal static Keyword Else;
    internal static Keyword OnTurn;
    internal static Keyword AdminPos;
    internal static Keyword Pos;
    internal static Keyword HintFinishOrder;
    internal static Keyword Rules;
    internal static Keyword Cards;
    internal static Keyword Players;
    /// <summary>
    /// Each helper is held as a Var and its root is read with getRawRoot on every call, so a later
    /// bindRoot, such as the one for next-play-acts, takes effect without rebuilding this object.
    /// </summary>
    internal static Var Nth;
    internal static Var NextPlayActs;
    internal static Var HintCardsCountFn;
    internal static Var Seq;
    internal static Var IsSeq;
    internal static Var IsEmpty;
    internal static Var TurnLastPlay;

    static NextActsAfterDeclareAddBaseScore()
    {
        HintCardsCount = Keyword.intern(null, "hint-cards-count");
        HintCount = Keyword.intern(null, "hint-count");
        Else = Keyword.intern(null, "else");
        OnTurn = Keyword.intern(null, "on-turn");
        AdminPos = Keyword.intern(null, "admin-pos");
        Pos = Keyword.intern(null, "pos");
        HintFinishOrder = Keyword.intern(null, "hint-finish-order");
        Rules = Keyword.intern(null, "rules");
        Cards = Keyword.intern(null, "cards");
        Players = Keyword.intern(null, "players");
        Nth = RT.var("clojure.core", "nth");
        NextPlayActs = RT.var("nornerio.gd", "next-play-acts");
        HintCardsCountFn = RT.var("nornerio.gd.core", "hint-cards-count");
        Seq = RT.var("clojure.core", "seq");
        IsSeq = RT.var("clojure.core", "seq?");
        IsEmpty = RT.var("clojure.core", "empty?");
        TurnLastPlay = RT.var("nornerio.gd.core", "turn-last-play");
    }

    public NextActsAfterDeclareAddBaseScore()
    {
    }

    /// <summary>
    /// The second argument is accepted only to fit the two-argument calling shape; everything comes
    /// from the state.
    /// </summary>
    public override object invoke(object stateArg, object _move)
    {
        object stateValue = stateArg;

        // This is Clojure map destructuring: a state passed as a seq of alternating keys and
        // values becomes a hash map first, while a map or nil passes through unchanged.
        object stateIsSeq = ((IFn) IsSeq.getRawRoot()).invoke(stateValue);

        // A test value counts as true when it is boolean true or any non-nil non-boolean, which is
        // Clojure truthiness; the same test recurs throughout.
        object state = (stateIsSeq is bool ? (bool) stateIsSeq : stateIsSeq != null)
            ? PersistentHashMap.create(((IFn) Seq.getRawRoot()).invoke(stateValue) as ISeq)
            : stateValue;

        object rules = RT.get(state, Rules);

        object players = RT.get(state, Players);

        object onTurn = RT.get(state, OnTurn);

        object rulesValue = rules;

        object rulesIsSeq = ((IFn) IsSeq.getRawRoot()).invoke(rulesValue);

        object rulesMap = (rulesIsSeq is bool ? (bool) rulesIsSeq : rulesIsSeq != null)
            ? PersistentHashMap.create(((IFn) Seq.getRawRoot()).invoke(rulesValue) as ISeq)
            : rulesValue;

        object hintCount = RT.get(rulesMap, HintCount);

        object adminPos = RT.get(rulesMap, AdminPos);

        // The position and the played cards come from whatever turn-last-play returns for the
        // on-turn value, after the same seq-to-map step.
        object lastPlay = ((IFn) TurnLastPlay.getRawRoot()).invoke(onTurn);

        object lastPlayIsSeq = ((IFn) IsSeq.getRawRoot()).invoke(lastPlay);

        object lastPlayMap = (lastPlayIsSeq is bool ? (bool) lastPlayIsSeq : lastPlayIsSeq != null)
            ? PersistentHashMap.create(((IFn) Seq.getRawRoot()).invoke(lastPlay) as ISeq)
            : lastPlay;

        object pos = RT.get(lastPlayMap, Pos);

        object cards = RT.get(lastPlayMap, Cards);

        // nth has a nil default, so an integer pos past the end of players yields nil cards, which
        // empty? treats as an empty hand.
        object remainingCards = Cards.invoke(((IFn) Nth.getRawRoot()).invoke(players, pos, null));

        object noCardsLeft = ((IFn) IsEmpty.getRawRoot()).invoke(remainingCards);

        object acts;

        if (!(noCardsLeft is bool ? (bool) noCardsLeft : noCardsLeft != null))
        {
            // The test gets the played cards, the remaining hand and the rule's hint count; for
            // example, a truthy result at pos 2 gives {2 [:hint-cards-count]}.
            object hintCards = ((IFn) HintCardsCountFn.getRawRoot()).invoke(cards, remainingCards, hintCount);

            // The unconverted rules value, not the destructured map, is what goes on to
            // next-play-acts together with the current players and on-turn.
            acts = (hintCards is bool ? (bool) hintCards : hintCards != null)
                ? RT.mapUniqueKeys(new object[]
                {
                    pos, RT.vector(new object[] {HintCardsCount})
                })
                : ((IFn) NextPlayActs.getRawRoot()).invoke(rules, players, onTurn, pos);
        }
        else
        {
            // The player at pos has no cards left, so only the admin position may act, with
            // :hint-finish-order.
            acts = RT.mapUniqueKeys(new object[]
            {
                adminPos, RT.vector(new object[] {HintFinishOrder})
            });
        }

        return acts;
    }

    /// <summary>
    /// Only a two-argument call is reported as supported.
    /// </summary>
    public override bool HasArity(int i)
    {
        if (i != 2)
        {
            return false;
        }

        return true;
    }
}
