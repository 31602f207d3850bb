/// <summary>
/// Keeps a candidate play only when -break-rules? returns false or nil for it under the captured
/// state. CardsPlayedGenerator uses it with filter.
/// </summary>
public class NotBreakRulesPredicate : clojure.lang.AFunction, Magic.Function<bool,object> {
    internal static clojure.lang.Var NotVar;
    internal static clojure.lang.Var BreakRulesVar;
    internal object state;
    static NotBreakRulesPredicate() {
        NotVar = clojure.lang.RT.var("clojure.core", "not");
        BreakRulesVar = clojure.lang.RT.var("norsavel.big-two.state", "-break-rules?");
    }
    public NotBreakRulesPredicate() {
    }
    public bool invokeTyped(object move) {
        object breaksRules = ((clojure.lang.IFn) BreakRulesVar.getRawRoot()).invoke(this.state, move);
        // Under Clojure truthiness, only nil and false count as not breaking the rules, so a nil
        // result gives true.
        return !(breaksRules is bool ? (bool) breaksRules : (breaksRules is object));
    }
    public override object invoke(object move) {
        // Boxes the typed result for callers that use the generic invoke.
        return invokeTyped(move) ? Magic.Constants.True : Magic.Constants.False;
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
