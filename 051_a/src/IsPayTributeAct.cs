/*
 * Predicate that RepayTributeAdvance passes to filter. It returns true when a turn's :act equals
 * :pay-tribute.
 */
using clojure.lang;

public class IsPayTributeAct : AFunction {
    
    internal static Keyword Act;
    
    internal static Keyword PayTribute;
    
    internal static Var EqualsFn;
    
    static IsPayTributeAct() {
        Act = Keyword.intern(null, "act");
        PayTribute = Keyword.intern(null, "pay-tribute");
        EqualsFn = RT.var("clojure.core", "=");
    }
    
    public IsPayTributeAct() {
    }
    
    public override object invoke(object turn) {
        // Keyword lookup yields nil for a turn without :act, so such a turn compares as false
        // instead of failing.
        return ((IFn)EqualsFn.getRawRoot()).invoke(PayTribute, ((IFn)Act).invoke(turn));
    }
    
    public override bool HasArity(int i) {
        if ((i != 1)) {
            return false;
        }
        return true;
    }
}
