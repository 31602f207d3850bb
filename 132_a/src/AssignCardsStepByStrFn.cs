/*
 * Folds a map from position to assignment string over a list of positions, threading a two-element
 * [assigned remaining] pair through clojure.core/reduce. The pair starts as the caller's context.
 * Each position goes to an AssignStrAtPosition step that holds the string map, so the step decides
 * per position whether to deal. The pair that comes back is the final accumulator; with an empty
 * position list, reduce returns the context untouched.
 */
using clojure.lang;

public class AssignCardsStepByStrFn : clojure.lang.AFunction
{
    /// <summary>
    /// Keywords used only to build the location metadata map attached to the step function.
    /// </summary>
    internal static Keyword KeyStartLine;
    internal static Keyword KeySourceSpan;
    internal static Keyword KeyEndColumn;
    internal static Keyword KeyColumn;
    internal static Keyword KeyLine;
    internal static Keyword KeyEndLine;
    internal static Keyword KeyStartColumn;
    internal static Var NthVar;
    internal static Var AssignCardsByStrVar;
    internal static Var ReduceVar;
    internal static Var AssocVar;

    static AssignCardsStepByStrFn()
    {
        AssignCardsStepByStrFn.KeyStartLine = Keyword.intern((string) null, "start-line");
        AssignCardsStepByStrFn.KeySourceSpan = Keyword.intern((string) null, "source-span");
        AssignCardsStepByStrFn.KeyEndColumn = Keyword.intern((string) null, "end-column");
        AssignCardsStepByStrFn.KeyColumn = Keyword.intern((string) null, "column");
        AssignCardsStepByStrFn.KeyLine = Keyword.intern((string) null, "line");
        AssignCardsStepByStrFn.KeyEndLine = Keyword.intern((string) null, "end-line");
        AssignCardsStepByStrFn.KeyStartColumn = Keyword.intern((string) null, "start-column");
        AssignCardsStepByStrFn.NthVar = clojure.lang.RT.var("clojure.core", "nth");
        AssignCardsStepByStrFn.AssignCardsByStrVar = clojure.lang.RT.var("norsavel.poker-utils.gen", "assign-cards-by-str");
        AssignCardsStepByStrFn.ReduceVar = clojure.lang.RT.var("clojure.core", "reduce");
        AssignCardsStepByStrFn.AssocVar = clojure.lang.RT.var("clojure.core", "assoc");
    }

    public AssignCardsStepByStrFn()
    {
    }

    public override object invoke(object context, object poss, object assignStr)
    {
        // getRawRoot reads the var's root binding directly, so a thread-local binding of
        // clojure.core/reduce is not seen here.
        IFn reduceFn = (IFn) AssignCardsStepByStrFn.ReduceVar.getRawRoot();
        // A fresh step is built on each call and captures assignStr; the attached location
        // metadata is never read by the step's own logic.
        object step = ((IObj) (object) (IObj) (object) new AssignStrAtPosition()
        {
            AssignStrMap = assignStr
        }).withMeta((IPersistentMap) (APersistentMap) clojure.lang.RT.mapUniqueKeys(new object[6]
        {
            AssignCardsStepByStrFn.KeyLine,
            (object) 213,
            AssignCardsStepByStrFn.KeyColumn,
            (object) 10,
            AssignCardsStepByStrFn.KeySourceSpan,
            (object) (APersistentMap) clojure.lang.RT.mapUniqueKeys(new object[8]
            {
                AssignCardsStepByStrFn.KeyStartLine,
                (object) 213,
                AssignCardsStepByStrFn.KeyStartColumn,
                (object) 10,
                AssignCardsStepByStrFn.KeyEndLine,
                (object) 217,
                AssignCardsStepByStrFn.KeyEndColumn,
                (object) 32
            })
        }));
        object init = context;
        object positions = poss;
        // Each step reads the context with nth at index 0 and 1 and returns a new pair of the same
        // shape for the next position.
        return reduceFn.invoke(step, init, positions);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 3)
        {
            return false;
        }
        return true;
    }
}
