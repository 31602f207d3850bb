/*
 * Builds the acts map for the next play. If play-turn-win? says the turn is not yet won, the
 * position given by down-unfinished-pos gets :play. If it is won, the winner's position is taken
 * from the last play of the turn. A finished winner makes the admin position act with
 * :declare-take-over; otherwise the winner plays again.
 */
using clojure.lang;

public class NextPlayActs : AFunction
{
    internal static Keyword DeclareTakeOver;
    internal static Keyword AdminPos;
    internal static Keyword Pos;
    internal static Keyword IsFinish;
    internal static Keyword Play;
    internal static Var Nth;
    internal static Var PlayTurnWin;
    internal static Var DownUnfinishedPos;
    internal static Var TurnLastPlay;

    static NextPlayActs()
    {
        DeclareTakeOver = Keyword.intern(null, "declare-take-over");
        AdminPos = Keyword.intern(null, "admin-pos");
        Pos = Keyword.intern(null, "pos");
        IsFinish = Keyword.intern(null, "finish?");
        Play = Keyword.intern(null, "play");
        Nth = RT.var("clojure.core", "nth");
        PlayTurnWin = RT.var("nornerio.gd.core", "play-turn-win?");
        DownUnfinishedPos = RT.var("nornerio.gd.core", "down-unfinished-pos");
        TurnLastPlay = RT.var("nornerio.gd.core", "turn-last-play");
    }

    public NextPlayActs()
    {
    }

    /// <summary>
    /// The typed entry point holds the logic, and each branch builds a single-entry map cast to
    /// APersistentMap.
    /// </summary>
    public override APersistentMap invokeTyped(object rules, object players, object onTurn, object pos)
    {
        // play-turn-win? sees the full players and on-turn values; any truthy result counts as a
        // won turn.
        object turnWon = ((IFn) PlayTurnWin.getRawRoot()).invoke(players, onTurn);

        APersistentMap acts;

        if (!(turnWon is bool ? (bool) turnWon : turnWon != null))
        {
            // The turn continues: down-unfinished-pos picks the next position from players and the
            // current pos, and that position alone gets [:play].
            acts = (APersistentMap) RT.mapUniqueKeys(new object[]
            {
                ((IFn)DownUnfinishedPos.getRawRoot()).invoke(players, pos), RT.vector(new object[] {Play})
            });
        }
        else
        {
            // The winner is the :pos of the turn's last play as returned by turn-last-play.
            object winnerPos = Pos.invoke(((IFn) TurnLastPlay.getRawRoot()).invoke(onTurn));

            // Looks up the winner's :finish? flag, with nth defaulting to nil so that an integer
            // position past the end reads as not finished.
            object winnerFinished = IsFinish.invoke(((IFn) Nth.getRawRoot()).invoke(players, winnerPos, null));

            // The admin position is read directly from rules with the keyword as a function, so
            // rules here must already be a map; a nil rules value gives a nil key.
            acts = (winnerFinished is bool ? (bool) winnerFinished : winnerFinished != null)
                ? (APersistentMap) RT.mapUniqueKeys(new object[]
                {
                    AdminPos.invoke(rules), RT.vector(new object[] {DeclareTakeOver})
                })
                : (APersistentMap) RT.mapUniqueKeys(new object[]
                {
                    winnerPos, RT.vector(new object[] {Play})
                });
        }

        return acts;
    }

    /// <summary>
    /// The untyped call just forwards to invokeTyped, so both entry points return the same map.
    /// </summary>
    public override object invoke(object rules, object players, object onTurn, object pos)
    {
        return invokeTyped(rules, players, onTurn, pos);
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
