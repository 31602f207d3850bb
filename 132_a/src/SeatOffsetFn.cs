/*
 * Rotation used by AssignCardsFn to build player positions: (Offset + index) mod SeatCount.
 */
using clojure.lang;

public class SeatOffsetFn : AFunction
{
    internal static Var ModVar;
    
    internal static Var AddVar;
    
    internal object Offset;
    
    internal object SeatCount;
    
    static SeatOffsetFn() {
        ModVar = RT.var("clojure.core", "mod");
        AddVar = RT.var("clojure.core", "+");
    }
    
    public SeatOffsetFn() {
    }
    
    public override object invoke(object index) {
        // With Offset 3 and SeatCount 4, index 2 gives 5 mod 4 = 1. Results stay in 0..3 even for
        // a negative Offset.
        return ((IFn)ModVar.getRawRoot()).invoke(((IFn)AddVar.getRawRoot()).invoke(Offset, index), SeatCount);
    }
    
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
