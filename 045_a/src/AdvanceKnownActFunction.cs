/*
 * Takes a game state one move forward when the move's act is expected. First it validates the move
 * through validate-or-throw!, then it applies advance-state. If the result has no :next-act, it
 * asks end-phase? whether the phase is over, and if so it steps :phase forward with next-phase and
 * runs init-phase on that state. All helpers are reached through vars. Several of them are
 * multimethods whose per-phase methods are added elsewhere in this document, so the bindings at
 * call time decide the behaviour.
 */
using clojure.lang;

public class AdvanceKnownActFunction : AFunction
{
    /// <summary>
    /// These are resolved once and read through getRawRoot on every call, so rebinding a var later
    /// changes what invoke does.
    /// </summary>
    internal static Var ValidateOrThrowVar;
    internal static Var AdvanceStateVar;
    internal static Var EndPhaseVar;
    internal static Var UpdateVar;
    internal static Keyword PhaseKey;
    internal static Var NextPhaseVar;
    internal static Var ValidateMoveVar;
    internal static Var InitPhaseVar;
    internal static Keyword NextActKey;

    /// <summary>
    /// RT.var interns a missing var, so this can run before the functions exist. They must be bound
    /// before invoke is first called.
    /// </summary>
    static AdvanceKnownActFunction()
    {
        AdvanceKnownActFunction.PhaseKey = RT.keyword((string)null, "phase");
        AdvanceKnownActFunction.NextActKey = RT.keyword((string)null, "next-act");
        AdvanceKnownActFunction.ValidateOrThrowVar = RT.var("nornerio.eqw", "validate-or-throw!");
        AdvanceKnownActFunction.AdvanceStateVar = RT.var("nornerio.eqw", "advance-state");
        AdvanceKnownActFunction.EndPhaseVar = RT.var("nornerio.eqw", "end-phase?");
        AdvanceKnownActFunction.UpdateVar = RT.var("clojure.core", "update");
        AdvanceKnownActFunction.NextPhaseVar = RT.var("nornerio.eqw", "next-phase");
        AdvanceKnownActFunction.ValidateMoveVar = RT.var("nornerio.eqw", "validate-move");
        AdvanceKnownActFunction.InitPhaseVar = RT.var("nornerio.eqw", "init-phase");
    }

    public AdvanceKnownActFunction()
    {
    }

    /// <summary>
    /// If validation throws, the exception propagates before advance-state runs, so no new state is
    /// built.
    /// </summary>
    public override object invoke(object state, object move)
    {
        ((IFn)AdvanceKnownActFunction.ValidateOrThrowVar.getRawRoot()).invoke(((IFn)AdvanceKnownActFunction.ValidateMoveVar.getRawRoot()), state, move);
        // Every later step reads only this advanced state and never the original one.
        object advanced = ((IFn)AdvanceKnownActFunction.AdvanceStateVar.getRawRoot()).invoke(state, move);
        // A keyword invoked on a map looks itself up, giving nil when :next-act is absent.
        object nextAct = (object)AdvanceKnownActFunction.NextActKey.invoke((object)advanced);
        object result;
        // Any truthy :next-act means the phase still expects a move, so the phase-end check is
        // skipped. Nil or false falls through to it.
        if (RT.booleanCast(nextAct))
        {
            result = advanced;
        }
        else
        {
            object current = advanced;
            object phaseEnded = ((IFn)AdvanceKnownActFunction.EndPhaseVar.getRawRoot()).invoke((object)advanced);
            // On a phase end, update passes the current :phase value to next-phase and stores the
            // result. init-phase then prepares that state. For example, if next-phase returned
            // :trump for :bid, init-phase receives the state with :phase set to :trump.
            result = RT.booleanCast(phaseEnded) ? (object)((IFn)AdvanceKnownActFunction.InitPhaseVar.getRawRoot()).invoke(((IFn)AdvanceKnownActFunction.UpdateVar.getRawRoot()).invoke(current, (object)AdvanceKnownActFunction.PhaseKey, AdvanceKnownActFunction.NextPhaseVar.getRawRoot())) : current;
        }
        return result;
    }

    /// <summary>
    /// Only the two-argument form is supported. Every other count reports false.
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
