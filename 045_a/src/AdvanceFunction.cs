/*
 * Advances a game state by one move. AdvanceFunction.invoke checks that the move is a map, lets
 * compensate-state adjust the state for it, runs validate-act! on the result, then picks a handler
 * by the move's :act. Raise and give-up moves are first checked through validate-or-throw! with
 * validate-raise or validate-give-up, and give-up then ends the phase and runs init-phase. Any
 * other act is looked up in allow-acts, which chooses between advance-known-act and
 * advance-new-version-move. Every handler receives the compensated state, not the one passed in.
 */
using System;
using clojure.lang;

public class AdvanceFunction : AFunction
{
    internal static Var ValidateOrThrowVar;
    internal static Var MapPredicateVar;
    internal static Var AdvanceGiveUpVar;
    internal static Var AdvanceNewVersionMoveVar;
    internal static Var CompensateStateVar;
    internal static Var ExInfoVar;
    internal static Var ValidateRaiseVar;
    internal static Var AssocVar;
    internal static Var AdvanceRaiseVar;
    internal static Var AdvanceKnownActVar;
    internal static Var InitPhaseVar;
    internal static Var ValidateActVar;
    internal static Var ValidateGiveUpVar;
    internal static Var AllowActsVar;
    internal static Keyword RaiseKey;
    internal static Keyword InvalidMoveKey;
    internal static Keyword MoveKey;
    internal static Keyword PhaseKeyword;
    internal static Keyword StateKey;
    internal static Keyword GiveUpKey;
    internal static Keyword ActKey;
    internal static Keyword ReasonKey;
    internal static Keyword EndKey;

    static AdvanceFunction()
    {
        AdvanceFunction.RaiseKey = RT.keyword((string)null, "raise");
        AdvanceFunction.InvalidMoveKey = RT.keyword((string)null, "invalid-move");
        AdvanceFunction.MoveKey = RT.keyword((string)null, "move");
        AdvanceFunction.PhaseKeyword = RT.keyword((string)null, "phase");
        AdvanceFunction.StateKey = RT.keyword((string)null, "state");
        AdvanceFunction.GiveUpKey = RT.keyword((string)null, "give-up");
        AdvanceFunction.ActKey = RT.keyword((string)null, "act");
        AdvanceFunction.ReasonKey = RT.keyword((string)null, "reason");
        AdvanceFunction.EndKey = RT.keyword((string)null, "end");
        AdvanceFunction.ValidateOrThrowVar = RT.var("nornerio.eqw", "validate-or-throw!");
        AdvanceFunction.MapPredicateVar = RT.var("clojure.core", "map?");
        AdvanceFunction.AdvanceGiveUpVar = RT.var("nornerio.eqw", "advance-give-up");
        AdvanceFunction.AdvanceNewVersionMoveVar = RT.var("nornerio.eqw", "advance-new-version-move");
        AdvanceFunction.CompensateStateVar = RT.var("nornerio.eqw", "compensate-state");
        AdvanceFunction.ExInfoVar = RT.var("clojure.core", "ex-info");
        AdvanceFunction.ValidateRaiseVar = RT.var("nornerio.eqw", "validate-raise");
        AdvanceFunction.AssocVar = RT.var("clojure.core", "assoc");
        AdvanceFunction.AdvanceRaiseVar = RT.var("nornerio.eqw", "advance-raise");
        AdvanceFunction.AdvanceKnownActVar = RT.var("nornerio.eqw", "advance-known-act");
        AdvanceFunction.InitPhaseVar = RT.var("nornerio.eqw", "init-phase");
        AdvanceFunction.ValidateActVar = RT.var("nornerio.eqw", "validate-act!");
        AdvanceFunction.ValidateGiveUpVar = RT.var("nornerio.eqw", "validate-give-up");
        AdvanceFunction.AllowActsVar = RT.var("nornerio.eqw.rules", "allow-acts");
    }

    public AdvanceFunction()
    {
    }

    public override object invoke(object state, object move)
    {
        // A move that is not a map, nil included, stops the call with an ex-info whose data is
        // {:reason :invalid-move :state state :move move}. Nothing after this check runs.
        if (!RT.booleanCast(((IFn)AdvanceFunction.MapPredicateVar.getRawRoot()).invoke(move)))
            throw (Exception)((IFn)AdvanceFunction.ExInfoVar.getRawRoot()).invoke((object)"Invalid move", (object)RT.mapUniqueKeys(new object[]
            {
        (object) AdvanceFunction.ReasonKey,
        (object) AdvanceFunction.InvalidMoveKey,
        (object) AdvanceFunction.StateKey,
        state,
        (object) AdvanceFunction.MoveKey,
        move
            }));
        // compensate-state gets the original state and move, and its result is the state that
        // every later step uses. The return value of validate-act! on the next line is discarded.
        object compensated = ((IFn)AdvanceFunction.CompensateStateVar.getRawRoot()).invoke(state, move);
        ((IFn)AdvanceFunction.ValidateActVar.getRawRoot()).invoke(compensated, move);
        // Invoking the :act keyword on the move reads its :act entry. A move without one yields
        // nil, which matches neither branch keyword and falls through to the allow-acts lookup.
        object act = (object)AdvanceFunction.ActKey.invoke(move);
        object result;
        // Each branch requires two things: the act must be the interned keyword itself (reference
        // comparison), and bit 3 of its hasheq must have a set value. The raise branch needs that
        // bit to be 0, and the give-up branch needs it to be 1. Any act not passing one of these
        // tests goes to the final branch.
        if ((Util.hasheq(act) >> 3 & 1) == 0 && act == AdvanceFunction.RaiseKey)
        {
            ((IFn)AdvanceFunction.ValidateOrThrowVar.getRawRoot()).invoke(((IFn)AdvanceFunction.ValidateRaiseVar.getRawRoot()), compensated, move);
            result = ((IFn)AdvanceFunction.AdvanceRaiseVar.getRawRoot()).invoke(compensated, move);
        }
        else if ((Util.hasheq(act) >> 3 & 1) == 1 && act == AdvanceFunction.GiveUpKey)
        {
            ((IFn)AdvanceFunction.ValidateOrThrowVar.getRawRoot()).invoke(((IFn)AdvanceFunction.ValidateGiveUpVar.getRawRoot()), compensated, move);
            // Evaluated inside out: advance-give-up runs on the compensated state, :phase is then
            // set to :end, and init-phase runs on that state, so init-phase sees the :end phase.
            result = ((IFn)AdvanceFunction.InitPhaseVar.getRawRoot()).invoke(((IFn)AdvanceFunction.AssocVar.getRawRoot()).invoke(((IFn)AdvanceFunction.AdvanceGiveUpVar.getRawRoot()).invoke(compensated), (object)AdvanceFunction.PhaseKeyword, (object)AdvanceFunction.EndKey));
        }
        else
        {
            // The root value of allow-acts is read with RT.get, so it can be a map or a set keyed
            // by act. For example, if it holds :fold, a move {:act :fold} goes to
            // advance-known-act. An act it lacks, or maps to nil or false, goes to
            // advance-new-version-move.
            object allowed = RT.get(AdvanceFunction.AllowActsVar.getRawRoot(), (object)AdvanceFunction.ActKey.invoke((object)move));
            result = RT.booleanCast(allowed) ? ((IFn)AdvanceFunction.AdvanceKnownActVar.getRawRoot()).invoke(compensated, move) : ((IFn)AdvanceFunction.AdvanceNewVersionMoveVar.getRawRoot()).invoke(compensated, move);
        }
        return result;
    }

    /// <summary>
    /// Only the two-argument form (state, move) is accepted.
    /// </summary>
    public override bool HasArity(int n)
    {
        switch (n)
        {
            case 2:
                return true;
            default:
                return false;
        }
    }
}
