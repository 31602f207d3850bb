using System;
using clojure.lang;

/// <summary>
/// Public advance. It rejects non-map moves, compensates the state, checks the act, and then sends
/// the move down one of four paths.
/// </summary>
public class AdvanceMoveFunction2 : AFunction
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

    static AdvanceMoveFunction2()
    {
        AdvanceMoveFunction2.RaiseKey = RT.keyword((string)null, "raise");
        AdvanceMoveFunction2.InvalidMoveKey = RT.keyword((string)null, "invalid-move");
        AdvanceMoveFunction2.MoveKey = RT.keyword((string)null, "move");
        AdvanceMoveFunction2.PhaseKeyword = RT.keyword((string)null, "phase");
        AdvanceMoveFunction2.StateKey = RT.keyword((string)null, "state");
        AdvanceMoveFunction2.GiveUpKey = RT.keyword((string)null, "give-up");
        AdvanceMoveFunction2.ActKey = RT.keyword((string)null, "act");
        AdvanceMoveFunction2.ReasonKey = RT.keyword((string)null, "reason");
        AdvanceMoveFunction2.EndKey = RT.keyword((string)null, "end");
        AdvanceMoveFunction2.ValidateOrThrowVar = RT.var("nornerio.eqw", "validate-or-throw!");
        AdvanceMoveFunction2.MapPredicateVar = RT.var("clojure.core", "map?");
        AdvanceMoveFunction2.AdvanceGiveUpVar = RT.var("nornerio.eqw", "advance-give-up");
        AdvanceMoveFunction2.AdvanceNewVersionMoveVar = RT.var("nornerio.eqw", "advance-new-version-move");
        AdvanceMoveFunction2.CompensateStateVar = RT.var("nornerio.eqw", "compensate-state");
        AdvanceMoveFunction2.ExInfoVar = RT.var("clojure.core", "ex-info");
        AdvanceMoveFunction2.ValidateRaiseVar = RT.var("nornerio.eqw", "validate-raise");
        AdvanceMoveFunction2.AssocVar = RT.var("clojure.core", "assoc");
        AdvanceMoveFunction2.AdvanceRaiseVar = RT.var("nornerio.eqw", "advance-raise");
        AdvanceMoveFunction2.AdvanceKnownActVar = RT.var("nornerio.eqw", "advance-known-act");
        AdvanceMoveFunction2.InitPhaseVar = RT.var("nornerio.eqw", "init-phase");
        AdvanceMoveFunction2.ValidateActVar = RT.var("nornerio.eqw", "validate-act!");
        AdvanceMoveFunction2.ValidateGiveUpVar = RT.var("nornerio.eqw", "validate-give-up");
        AdvanceMoveFunction2.AllowActsVar = RT.var("nornerio.eqw.rules", "allow-acts");
    }

    public AdvanceMoveFunction2()
    {
    }

    public override object invoke(object state, object move)
    {
        // A move that is not a map throws ex-info with :reason :invalid-move, carrying the
        // original state and move.
        if (!RT.booleanCast(((IFn)AdvanceMoveFunction2.MapPredicateVar.getRawRoot()).invoke(move)))
            throw (Exception)((IFn)AdvanceMoveFunction2.ExInfoVar.getRawRoot()).invoke((object)"Invalid move", (object)RT.mapUniqueKeys(new object[]
            {
        (object) AdvanceMoveFunction2.ReasonKey,
        (object) AdvanceMoveFunction2.InvalidMoveKey,
        (object) AdvanceMoveFunction2.StateKey,
        state,
        (object) AdvanceMoveFunction2.MoveKey,
        move
            }));
        // Every later check and advance uses the compensated state, never the raw input.
        object compensated = ((IFn)AdvanceMoveFunction2.CompensateStateVar.getRawRoot()).invoke(state, move);
        ((IFn)AdvanceMoveFunction2.ValidateActVar.getRawRoot()).invoke(compensated, move);
        object act = (object)((Keyword)AdvanceMoveFunction2.ActKey).invoke(move);
        object result;
        // The hash bit test is a quick filter: :raise is expected with bit 3 clear and :give-up
        // with it set. The identity comparison decides, because keywords are interned.
        if ((Util.hasheq(act) >> 3 & 1) == 0 && act == AdvanceMoveFunction2.RaiseKey)
        {
            ((IFn)AdvanceMoveFunction2.ValidateOrThrowVar.getRawRoot()).invoke(((IFn)AdvanceMoveFunction2.ValidateRaiseVar.getRawRoot()), compensated, move);
            result = ((IFn)AdvanceMoveFunction2.AdvanceRaiseVar.getRawRoot()).invoke(compensated, move);
        }
        else if ((Util.hasheq(act) >> 3 & 1) == 1 && act == AdvanceMoveFunction2.GiveUpKey)
        {
            ((IFn)AdvanceMoveFunction2.ValidateOrThrowVar.getRawRoot()).invoke(((IFn)AdvanceMoveFunction2.ValidateGiveUpVar.getRawRoot()), compensated, move);
            // Giving up skips the normal phase flow. It forces :phase to :end and runs the :end
            // init-phase on the state after give-up.
            result = ((IFn)AdvanceMoveFunction2.InitPhaseVar.getRawRoot()).invoke(((IFn)AdvanceMoveFunction2.AssocVar.getRawRoot()).invoke(((IFn)AdvanceMoveFunction2.AdvanceGiveUpVar.getRawRoot()).invoke(compensated), (object)AdvanceMoveFunction2.PhaseKeyword, (object)AdvanceMoveFunction2.EndKey));
        }
        else
        {
            // An act listed in allow-acts takes the known-act path. Any other act, including a nil
            // act, goes to advance-new-version-move.
            object allowed = RT.get((object)AdvanceMoveFunction2.AllowActsVar.getRawRoot(), (object)((Keyword)AdvanceMoveFunction2.ActKey).invoke((object)move));
            result = RT.booleanCast(allowed) ? ((IFn)AdvanceMoveFunction2.AdvanceKnownActVar.getRawRoot()).invoke(compensated, move) : ((IFn)AdvanceMoveFunction2.AdvanceNewVersionMoveVar.getRawRoot()).invoke(compensated, move);
        }
        return result;
    }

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
