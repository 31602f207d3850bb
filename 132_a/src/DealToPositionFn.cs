/*
 * Reducer step that gives one position exactly Deck cards when enough exist. The position's
 * current cards go ahead of the remaining cards, the first Deck of them become its hand and the
 * rest become the new remaining.
 */
using clojure.lang;

public class DealToPositionFn : AFunction
{
    internal static Var SplitAtVar;
    
    internal static Var NthVar;
    
    internal static Var ConcatVar;
    
    internal static Var AssocVar;
    
    internal object Deck;
    
    static DealToPositionFn() {
        SplitAtVar = RT.var("clojure.core", "split-at");
        NthVar = RT.var("clojure.core", "nth");
        ConcatVar = RT.var("clojure.core", "concat");
        AssocVar = RT.var("clojure.core", "assoc");
    }
    
    public DealToPositionFn() {
    }
    
    public APersistentVector invokeTyped(object state, object pos) {
        object assigned = ((IFn)NthVar.getRawRoot()).invoke(state, 0L, null);
        object remaining = ((IFn)NthVar.getRawRoot()).invoke(state, 1L, null);
        // With Deck 2, {0 [A]} and [B C D] at pos 0 become {0 [A B]} and [C D]. Any surplus a
        // position held goes back to the front of remaining.
        object split = ((IFn)SplitAtVar.getRawRoot()).invoke(Deck, ((IFn)ConcatVar.getRawRoot()).invoke(RT.get(assigned, pos), remaining));
        object taken = ((IFn)NthVar.getRawRoot()).invoke(split, 0L, null);
        object rest = ((IFn)NthVar.getRawRoot()).invoke(split, 1L, null);
        return (APersistentVector)RT.vector(new object[] {((IFn)AssocVar.getRawRoot()).invoke(assigned, pos, taken), rest});
    }
    
    public override object invoke(object state, object pos) {
        return invokeTyped(state, pos);
    }
    
    public override bool HasArity(int arity) {
        if (arity != 2) {
            return false;
        }
        return true;
    }
}
