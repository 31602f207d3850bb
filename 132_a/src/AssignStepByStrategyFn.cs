/*
 * Runs the strategy-based dealing pass: when a strategy is given, each player position is reduced
 * through a ShuffleAssignAtPosition step that holds that strategy, starting from the caller's
 * [assigned remaining] pair. Each step skips positions already in the assigned map, so cards
 * placed earlier in the same pair are kept. Other positions are dealt from a shuffled version of
 * the remaining cards. A nil strategy short-circuits, and the context is returned as it came in.
 */
using clojure.lang;

public class AssignStepByStrategyFn : clojure.lang.AFunction
{
    internal static Keyword KeyStartLine;
    internal static Keyword KeySourceSpan;
    internal static Keyword KeyEndColumn;
    internal static Keyword KeyColumn;
    internal static Keyword KeyLine;
    internal static Keyword KeyEndLine;
    internal static Keyword KeyStartColumn;
    internal static Var ContainsVar;
    internal static Var NthVar;
    internal static Var ReduceVar;
    internal static Var ShuffleVar;
    internal static Var AssocVar;
    internal static Var AssignByStrategyVar;

    static AssignStepByStrategyFn()
    {
        AssignStepByStrategyFn.KeyStartLine = Keyword.intern((string) null, "start-line");
        AssignStepByStrategyFn.KeySourceSpan = Keyword.intern((string) null, "source-span");
        AssignStepByStrategyFn.KeyEndColumn = Keyword.intern((string) null, "end-column");
        AssignStepByStrategyFn.KeyColumn = Keyword.intern((string) null, "column");
        AssignStepByStrategyFn.KeyLine = Keyword.intern((string) null, "line");
        AssignStepByStrategyFn.KeyEndLine = Keyword.intern((string) null, "end-line");
        AssignStepByStrategyFn.KeyStartColumn = Keyword.intern((string) null, "start-column");
        AssignStepByStrategyFn.ContainsVar = clojure.lang.RT.var("clojure.core", "contains?");
        AssignStepByStrategyFn.NthVar = clojure.lang.RT.var("clojure.core", "nth");
        AssignStepByStrategyFn.ReduceVar = clojure.lang.RT.var("clojure.core", "reduce");
        AssignStepByStrategyFn.ShuffleVar = clojure.lang.RT.var("clojure.core", "shuffle");
        AssignStepByStrategyFn.AssocVar = clojure.lang.RT.var("clojure.core", "assoc");
        AssignStepByStrategyFn.AssignByStrategyVar = clojure.lang.RT.var("norsavel.poker-utils.gen", "assign-cards-by-strategy");
    }

    public AssignStepByStrategyFn()
    {
    }

    public override object invoke(object context, object playerPoss, object assignStrategy)
    {
        object result;
        // Only a nil reference skips dealing; a false or empty strategy still goes through reduce
        // and is passed on to assign-cards-by-strategy.
        if (!object.ReferenceEquals(assignStrategy, (object) null))
        {
            IFn reduceFn = (IFn) AssignStepByStrategyFn.ReduceVar.getRawRoot();
            // The step carries the strategy as a field; the attached location metadata plays no
            // part in dealing.
            object step = ((IObj) (object) (IObj) (object) new ShuffleAssignAtPosition()
            {
                Strategy = assignStrategy
            }).withMeta((IPersistentMap) (APersistentMap) clojure.lang.RT.mapUniqueKeys(new object[6]
            {
                AssignStepByStrategyFn.KeyLine,
                (object) 227,
                AssignStepByStrategyFn.KeyColumn,
                (object) 12,
                AssignStepByStrategyFn.KeySourceSpan,
                (object) (APersistentMap) clojure.lang.RT.mapUniqueKeys(new object[8]
                {
                    AssignStepByStrategyFn.KeyStartLine,
                    (object) 227,
                    AssignStepByStrategyFn.KeyStartColumn,
                    (object) 12,
                    AssignStepByStrategyFn.KeyEndLine,
                    (object) 232,
                    AssignStepByStrategyFn.KeyEndColumn,
                    (object) 62
                })
            }));
            object init = context;
            object positions = playerPoss;
            // Each position calls shuffle again, so the dealt result can differ from run to run;
            // with an empty playerPoss the context is returned unchanged.
            result = reduceFn.invoke(step, init, positions);
        }
        else
            result = context;
        return result;
    }

    /// <summary>
    /// Only the three-argument form is accepted, matching (context player-poss assign-strategy).
    /// </summary>
    public override bool HasArity(int arity)
    {
        if (arity != 3)
        {
            return false;
        }
        return true;
    }
}
