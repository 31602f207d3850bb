/*
 * Predicate that RepayTributeAdvance passes to filter. It returns true when a turn's :act equals
 * :repay-tribute, the act DeclarePayTributeAdvance assigns through :next-acts.
 */
using clojure.lang;

public class IsRepayTributeAct : AFunction {
    
    internal static Keyword RepayTribute;
    
    internal static Keyword Act;
    
    internal static Var EqualsFn;
    
    static IsRepayTributeAct() {
        RepayTribute = Keyword.intern(null, "repay-tribute");
        Act = Keyword.intern(null, "act");
        EqualsFn = RT.var("clojure.core", "=");
    }
    
    public IsRepayTributeAct() {
    }
    
    public override object invoke(object turn) {
        // A turn missing :act gives nil, which never equals :repay-tribute, so that turn is not
        // counted.
        return ((IFn)EqualsFn.getRawRoot()).invoke(RepayTribute, ((IFn)Act).invoke(turn));
    }
    
    public override bool HasArity(int i) {
        if ((i != 1)) {
            return false;
        }
        return true;
    }
}
