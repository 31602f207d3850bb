/*
 * Rotates an index by Offset and wraps it into SeatCount seats.
 */
using clojure.lang;

public class SeatIndexFn : AFunction
{
    internal static Var ModVar;
    
    internal static Var AddVar;
    
    internal object Offset;
    
    internal object SeatCount;
    
    static SeatIndexFn() {
        ModVar = RT.var("clojure.core", "mod");
        AddVar = RT.var("clojure.core", "+");
    }
    
    public SeatIndexFn() {
    }
    
    public override object invoke(object index) {
        // Clojure mod takes the divisor's sign, so with SeatCount 4, Offset -1 and index 0 give 3.
        // Both fields must be set before invoking.
        return ((IFn)ModVar.getRawRoot()).invoke(((IFn)AddVar.getRawRoot()).invoke(Offset, index), SeatCount);
    }
    
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
