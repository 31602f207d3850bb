/// <summary>
/// Runs every top-level form of the nornerio.gd.rulesets namespace in order: the ns form first,
/// then allow-acts, default-rules, zd-default-rules and extend-rules.
/// </summary>
public static class RulesetsLoader {
    /// <summary>
    /// gd_api_expr_0 has to run first because it makes nornerio.gd.rulesets current. extend-rules
    /// reads default-rules only when it is called, so a call made before rulesets_expr_1 has run
    /// sees no default rules.
    /// </summary>
    public static void Initialize() {
        nornerio.gd_api_expr_0.eval();
        nornerio.gd.rulesets_expr_0.eval();
        nornerio.gd.rulesets_expr_1.eval();
        nornerio.gd.rulesets_expr_2.eval();
        nornerio.gd.rulesets_expr_3.eval();
    }
}
/// <summary>
/// The namespace's :require clause: refers clojure.core only.
/// </summary>
public class RequireRulesetsDependencies : clojure.lang.AFunction {
    internal static clojure.lang.Var ReferVar;
    static RequireRulesetsDependencies() {
        ReferVar = clojure.lang.RT.var("clojure.core", "refer");
    }
    public RequireRulesetsDependencies() {
    }
    public override object invoke() {
        // The empty frame pushed here is popped in finally, so nothing bound while refer runs
        // leaks out, even if refer throws.
        clojure.lang.Var.pushThreadBindings((clojure.lang.Associative)(object)clojure.lang.PersistentArrayMap.EMPTY);
        try {
            return ((clojure.lang.IFn)ReferVar.getRawRoot()).invoke(clojure.lang.Symbol.intern((string)null, "clojure.core"));
        } finally {
            clojure.lang.Var.popThreadBindings();
        }
    }
    public override bool HasArity(int arity) {
        return arity == 0;
    }
}
/// <summary>
/// Adds the namespace symbol to *loaded-libs*, inside the transaction commute needs.
/// </summary>
public class RegisterRulesetsLibrary : clojure.lang.AFunction {
    internal static clojure.lang.Var CommuteVar;
    internal static clojure.lang.Var ConjVar;
    internal static clojure.lang.Var DerefVar;
    static RegisterRulesetsLibrary() {
        CommuteVar = clojure.lang.RT.var("clojure.core", "commute");
        ConjVar = clojure.lang.RT.var("clojure.core", "conj");
        DerefVar = clojure.lang.RT.var("clojure.core", "deref");
    }
    public RegisterRulesetsLibrary() {
    }
    public override object invoke() {
        // commute with conj adds the symbol to the *loaded-libs* set, so a repeated load leaves
        // one entry. The call must sit inside the transaction that gd_api_expr_0 opens.
        return ((clojure.lang.IFn)CommuteVar.getRawRoot()).invoke(((clojure.lang.IFn)DerefVar.getRawRoot()).invoke(clojure.lang.RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), clojure.lang.Symbol.intern((string)null, "nornerio.gd.rulesets"));
    }
    public override bool HasArity(int arity) {
        return arity == 0;
    }
}
/// <summary>
/// extend-rules: the custom rules laid over the default rules; a key the custom rules give wins.
/// </summary>
public class ExtendRulesFn : clojure.lang.AFunction {
    internal static clojure.lang.Var MergeVar;
    internal static clojure.lang.Var DefaultRulesVar;
    static ExtendRulesFn() {
        MergeVar = clojure.lang.RT.var("clojure.core", "merge");
        DefaultRulesVar = clojure.lang.RT.var("nornerio.gd.rulesets", "default-rules");
    }
    public ExtendRulesFn() {
    }
    public override object invoke(object custom_rules) {
        // merge keeps the last value for each key and does not recurse. Example: (extend-rules
        // {:flop? true}) gives the default map with :flop? true. A custom :robot-strategy,
        // however, replaces the whole default one, and nil custom rules return the defaults
        // unchanged.
        return ((clojure.lang.IFn)MergeVar.getRawRoot()).invoke(DefaultRulesVar.getRawRoot(), custom_rules);
    }
    public override bool HasArity(int arity) {
        return arity == 1;
    }
}
namespace nornerio {
    public static class gd_api_expr_0 {
        public static void eval() {
            ((clojure.lang.IFn)(object)clojure.lang.RT.var("clojure.core", "in-ns").getRawRoot()).invoke(clojure.lang.Symbol.intern((string)null, "nornerio.gd.rulesets"));
            ((clojure.lang.IFn)(object)new RequireRulesetsDependencies()).invoke();
            // Registration runs unconditionally here, inside the transaction that commute
            // requires.
            clojure.lang.LockingTransaction.runInTransaction((clojure.lang.IFn)new RegisterRulesetsLibrary());
        }
    }
}
