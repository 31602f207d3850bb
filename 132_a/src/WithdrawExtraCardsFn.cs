/*
 * Step that walks the player positions in order over an [assigned remaining] context, using a
 * SplitAssignAtPosition whose Deck field is set to cardsPerPlayer. Unlike the fill step, it does
 * not shuffle the remaining cards first. AssignCardsFn passes it positions without -1.
 */
using clojure.lang;

public class WithdrawExtraCardsFn : AFunction
{
    internal static Keyword StartLineKey;
    
    internal static Keyword SourceSpanKey;
    
    internal static Keyword EndColumnKey;
    
    internal static Keyword ColumnKey;
    
    internal static Keyword LineKey;
    
    internal static Keyword EndLineKey;
    
    internal static Keyword StartColumnKey;
    
    internal static Var SplitAtVar;
    
    internal static Var NthVar;
    
    internal static Var ConcatVar;
    
    internal static Var ReduceVar;
    
    internal static Var AssocVar;
    
    static WithdrawExtraCardsFn() {
        StartLineKey = Keyword.intern(null, "start-line");
        SourceSpanKey = Keyword.intern(null, "source-span");
        EndColumnKey = Keyword.intern(null, "end-column");
        ColumnKey = Keyword.intern(null, "column");
        LineKey = Keyword.intern(null, "line");
        EndLineKey = Keyword.intern(null, "end-line");
        StartColumnKey = Keyword.intern(null, "start-column");
        SplitAtVar = RT.var("clojure.core", "split-at");
        NthVar = RT.var("clojure.core", "nth");
        ConcatVar = RT.var("clojure.core", "concat");
        ReduceVar = RT.var("clojure.core", "reduce");
        AssocVar = RT.var("clojure.core", "assoc");
    }
    
    public WithdrawExtraCardsFn() {
    }
    
    public override object invoke(object context, object playerPositions, object cardsPerPlayer) {
        IFn reduce = (IFn)ReduceVar.getRawRoot();
        SplitAssignAtPosition step = new SplitAssignAtPosition();
        // The per-player count travels in the Deck field, the same way the fill step hands it to
        // DealToPositionFn.
        step.Deck = cardsPerPlayer;
        // The context is the reduce seed, and each position is fed to the step in turn. An empty
        // position list returns the context unchanged. The metadata map only records source
        // position on the step object.
        return reduce.invoke(((IObj)step).withMeta((IPersistentMap)RT.mapUniqueKeys(new object[] {LineKey, 240, ColumnKey, 10, SourceSpanKey, (APersistentMap)RT.mapUniqueKeys(new object[] {StartLineKey, 240, StartColumnKey, 10, EndLineKey, 244, EndColumnKey, 32})})), context, playerPositions);
    }
    
    public override bool HasArity(int arity) {
        if (arity != 3) {
            return false;
        }
        return true;
    }
}
