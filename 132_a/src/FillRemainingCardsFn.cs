/*
 * Fills every player position up to cardsPerPlayer from a shuffled pool. It first shuffles the
 * second element of the [assigned remaining] context. It then reduces a DealToPositionFn over the
 * player positions in order, so earlier positions draw first from the shuffled cards.
 */
using clojure.lang;

public class FillRemainingCardsFn : AFunction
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
    
    internal static Var UpdateVar;
    
    internal static Var ConcatVar;
    
    internal static Var ReduceVar;
    
    internal static Var ShuffleVar;
    
    internal static Var AssocVar;
    
    static FillRemainingCardsFn() {
        StartLineKey = Keyword.intern(null, "start-line");
        SourceSpanKey = Keyword.intern(null, "source-span");
        EndColumnKey = Keyword.intern(null, "end-column");
        ColumnKey = Keyword.intern(null, "column");
        LineKey = Keyword.intern(null, "line");
        EndLineKey = Keyword.intern(null, "end-line");
        StartColumnKey = Keyword.intern(null, "start-column");
        SplitAtVar = RT.var("clojure.core", "split-at");
        NthVar = RT.var("clojure.core", "nth");
        UpdateVar = RT.var("clojure.core", "update");
        ConcatVar = RT.var("clojure.core", "concat");
        ReduceVar = RT.var("clojure.core", "reduce");
        ShuffleVar = RT.var("clojure.core", "shuffle");
        AssocVar = RT.var("clojure.core", "assoc");
    }
    
    public FillRemainingCardsFn() {
    }
    
    public override object invoke(object context, object playerPositions, object cardsPerPlayer) {
        IFn reduce = (IFn)ReduceVar.getRawRoot();
        DealToPositionFn step = new DealToPositionFn();
        // The per-player count goes in the Deck field, which DealToPositionFn passes to split-at
        // as the number of cards a position keeps.
        step.Deck = cardsPerPlayer;
        // update at index 1 replaces only the remaining cards with a shuffled vector and leaves
        // the assigned map alone. The withMeta map only attaches source-position data to the step
        // and does not change its result. An empty playerPositions returns just the shuffled
        // context.
        return reduce.invoke(((IObj)step).withMeta((IPersistentMap)RT.mapUniqueKeys(new object[] {LineKey, 252, ColumnKey, 10, SourceSpanKey, (APersistentMap)RT.mapUniqueKeys(new object[] {StartLineKey, 252, StartColumnKey, 10, EndLineKey, 254, EndColumnKey, 50})})), ((IFn)UpdateVar.getRawRoot()).invoke(context, 1L, ShuffleVar.getRawRoot()), playerPositions);
    }
    
    public override bool HasArity(int arity) {
        if (arity != 3) {
            return false;
        }
        return true;
    }
}
