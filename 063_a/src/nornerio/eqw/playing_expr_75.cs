/*
 * Moves a finished round into score declaration: the current :next-pos is kept as
 * :round-winner-pos, :next-act becomes :declare-score and the turn goes to admin-pos. Define binds
 * this function to the var finish-round, which apply-hint-main-cards calls when a round ends with
 * no prompts to start.
 */
using System;
using System.Collections;
using clojure.lang;

/// <summary>
/// Closes a round by moving to score declaration handled from the admin position.
/// </summary>
public class FinishRound : AFunction
{
    internal static readonly Keyword DeclareScoreKey = Keyword.intern(null, "declare-score");
    internal static readonly Keyword NextPosKey = Keyword.intern(null, "next-pos");
    internal static readonly Keyword RoundWinnerPosKey = Keyword.intern(null, "round-winner-pos");
    internal static readonly Keyword NextActKey = Keyword.intern(null, "next-act");
    internal static readonly Var AssocVar = RT.var("clojure.core", "assoc");

    /// <summary>
    /// Example: with :next-pos 3 and admin-pos 0 the result has :round-winner-pos 3, :next-act
    /// :declare-score and :next-pos 0, and every other key keeps its value. A state without
    /// :next-pos gives a nil :round-winner-pos, since keyword lookup returns nil for a missing key.
    /// </summary>
    public override Object invoke(Object state, Object admin_pos)
    {
        // The arguments of assoc are evaluated before it runs, so :round-winner-pos gets the old
        // :next-pos before :next-pos is overwritten with admin-pos.
        return ((IFn)AssocVar.getRawRoot()).invoke(state, RoundWinnerPosKey, ((IFn)NextPosKey).invoke(state),
            NextActKey, DeclareScoreKey, NextPosKey, admin_pos);
    }

    /// <summary>
    /// Exactly two arguments: state and admin-pos.
    /// </summary>
    public override bool HasArity(int arity)
    {
        if (arity != 2) return false;
        return true;
    }
}

namespace nornerio.eqw
{
    public static class playing_expr_75
    {
        public static void Define()
        {
            Var finish_round = RT.var("nornerio.eqw.playing", "finish-round");
            // The root is replaced on every call to Define; until it runs, calls through this var
            // find no FinishRound to invoke.
            finish_round.bindRoot(new FinishRound());
            // The metadata marks the var private and records its two-argument arglist, state and
            // admin-pos.
            finish_round.setMeta(
                (IPersistentMap)(((APersistentMap)(RT.mapUniqueKeys(
                    Keyword.intern(null, "private"), Magic.Constants.True,
                    Keyword.intern(null, "arglists"), PersistentList.create((IList)new object[] {
                        ((APersistentVector)(RT.vector(Symbol.intern((string)null,"state"), Symbol.intern((string)null,"admin-pos")))) }),
                    Keyword.intern(null, "doc"), "回合结束时设置 declare-score 状态。",
                    Keyword.intern(null, "source-span"), (APersistentMap)(((APersistentMap)(RT.mapUniqueKeys(
                        Keyword.intern(null, "start-line"), (1211),
                        Keyword.intern(null, "start-column"), (2),
                        Keyword.intern(null, "end-line"), (1217),
                        Keyword.intern(null, "end-column"), (31)
                        )))),
                    Keyword.intern(null, "column"), (2),
                    Keyword.intern(null, "line"), (1211),
                    Keyword.intern(null, "file"), @"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/playing.cljc"
                    )))));
        }
    }
}
