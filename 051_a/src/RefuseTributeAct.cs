/*
 * Handles a refuse-tribute move as one step of the game's advance. It first passes the state and
 * move to verify-act. It then returns the state merged with an on-turn holding only this move. It
 * also sets a next-acts map that lets the first finisher from the pre-finish orders play.
 */
using clojure.lang;

public class RefuseTributeAct : AFunction
{
    internal static Keyword PreFinishOrders;
    internal static Keyword OnTurn;
    internal static Keyword Rules;
    internal static Keyword NextActs;
    internal static Keyword Play;
    internal static Keyword Progress;
    internal static Var FirstFinishPos;
    internal static Var Merge;
    internal static Var GetIn;
    internal static Var VerifyAct;

    static RefuseTributeAct()
    {
        PreFinishOrders = Keyword.intern(null, "pre-finish-orders");
        OnTurn = Keyword.intern(null, "on-turn");
        Rules = Keyword.intern(null, "rules");
        NextActs = Keyword.intern(null, "next-acts");
        Play = Keyword.intern(null, "play");
        Progress = Keyword.intern(null, "progress");
        FirstFinishPos = RT.var("nornerio.gd.core", "first-finish-pos");
        Merge = RT.var("clojure.core", "merge");
        GetIn = RT.var("clojure.core", "get-in");
        VerifyAct = RT.var("nornerio.gd", "verify-act");
    }

    public RefuseTributeAct()
    {
    }

    /// <summary>
    /// The state is expected to be a map, since it goes straight into get-in and merge without seq
    /// conversion.
    /// </summary>
    public override object invoke(object state, object move)
    {
        ((IFn) VerifyAct.getRawRoot()).invoke(state, move);
        // The return value of verify-act is discarded, so only its side effects or a thrown
        // exception can stop the merge that follows.
        return ((IFn) Merge.getRawRoot()).invoke(state, RT.mapUniqueKeys(new object[]
        {
            OnTurn, RT.vector(new object[] {move}), NextActs, RT.mapUniqueKeys(new object[]
            {
                ((IFn)FirstFinishPos.getRawRoot()).invoke(((IFn)GetIn.getRawRoot()).invoke(state, RT.vector(new object[]
                {
                    Rules, Progress, PreFinishOrders
                }))), RT.vector(new object[] {Play})
            })
        }));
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
