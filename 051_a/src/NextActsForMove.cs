/*
 * Gives the next acts for an ordinary move by destructuring the state into rules, players and
 * on-turn and the move into its pos. It then hands all four to the shared next-play-acts Var.
 */
using clojure.lang;

public class NextActsForMove : AFunction
{
    internal static Keyword OnTurn;
    internal static Keyword Pos;
    internal static Keyword Rules;
    internal static Keyword Players;
    internal static Var NextPlayActs;
    internal static Var Seq;
    internal static Var IsSeq;

    static NextActsForMove()
    {
        OnTurn = Keyword.intern(null, "on-turn");
        Pos = Keyword.intern(null, "pos");
        Rules = Keyword.intern(null, "rules");
        Players = Keyword.intern(null, "players");
        NextPlayActs = RT.var("nornerio.gd", "next-play-acts");
        Seq = RT.var("clojure.core", "seq");
        IsSeq = RT.var("clojure.core", "seq?");
    }

    public NextActsForMove()
    {
    }

    public override object invoke(object stateArg, object moveArg)
    {
        object stateValue = stateArg;

        object stateIsSeq = ((IFn) IsSeq.getRawRoot()).invoke(stateValue);

        // A state supplied as a key/value seq is turned into a hash map; a map or nil passes
        // through unchanged.
        object state = (stateIsSeq is bool ? (bool) stateIsSeq : stateIsSeq != null)
            ? PersistentHashMap.create(((IFn) Seq.getRawRoot()).invoke(stateValue) as ISeq)
            : stateValue;

        object rules = RT.get(state, Rules);

        object players = RT.get(state, Players);

        object onTurn = RT.get(state, OnTurn);

        object moveValue = moveArg;

        object moveIsSeq = ((IFn) IsSeq.getRawRoot()).invoke(moveValue);

        // The move gets the same seq-to-map treatment, and only its :pos is used.
        object move = (moveIsSeq is bool ? (bool) moveIsSeq : moveIsSeq != null)
            ? PersistentHashMap.create(((IFn) Seq.getRawRoot()).invoke(moveValue) as ISeq)
            : moveValue;

        object pos = RT.get(move, Pos);

        // The result is whatever next-play-acts returns, read from the Var root at call time.
        return ((IFn) NextPlayActs.getRawRoot()).invoke(rules, players, onTurn, pos);
    }

    public override bool HasArity(int i)
    {
        if (i != 2)
        {
            return false;
        }

        return true;
    }
}
