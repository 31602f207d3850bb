/// <summary>
/// Runs the top-level forms of nornerio.event.processor.core in order: the ns form, then its defs.
/// </summary>
public static class CoreBootstrap {
    /// <summary>
    /// Order matters: core_expr_0 must run first, because it creates and enters
    /// nornerio.event.processor.core and loads clojure.spec.alpha. Each later step binds one var of
    /// that namespace to a new instance of its function class and sets the var's :arglists and :doc
    /// metadata.
    /// </summary>
    public static void Initialize() {
        nornerio.core_expr_0.eval();
        nornerio.core_expr_1.eval();
        nornerio.core_expr_2.eval();
        nornerio.core_expr_3.eval();
        nornerio.core_expr_4.eval();
        nornerio.core_expr_5.eval();
        nornerio.core_expr_6.eval();
    }
}
/// <summary>
/// The ns form's refer of clojure.core and its :require clause.
/// </summary>
public class CoreRequirer : clojure.lang.AFunction {
    internal static clojure.lang.Var ReferVar;
    internal static clojure.lang.Var RequireVar;
    /// <summary>
    /// The Vars are resolved once, when the class is first used. RT.var creates a var that does not
    /// exist yet, so every later invoke reuses the same two Var objects.
    /// </summary>
    static CoreRequirer() {
        ReferVar = clojure.lang.RT.var("clojure.core", "refer");
        RequireVar = clojure.lang.RT.var("clojure.core", "require");
    }
    public override object invoke() {
        // The empty frame is pushed so that the popThreadBindings in finally has a frame of its
        // own to remove. Each push needs exactly one pop, and the finally makes sure the pop
        // happens even when refer or require throws.
        clojure.lang.Var.pushThreadBindings((clojure.lang.Associative)clojure.lang.PersistentArrayMap.EMPTY);
        try {
            ((clojure.lang.IFn)ReferVar.getRawRoot()).invoke(clojure.lang.Symbol.intern(null, "clojure.core"));
            ((clojure.lang.IFn)RequireVar.getRawRoot()).invoke(clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "clojure.spec.alpha"), clojure.lang.Keyword.intern(null, "as"), clojure.lang.Symbol.intern(null, "s")));
            // The ns form yields nil, so this call gives back null once both clauses have run.
            return null;
        } finally {
            clojure.lang.Var.popThreadBindings();
        }
    }
    /// <summary>
    /// Only a call with no arguments is accepted; eval invokes it exactly that way.
    /// </summary>
    public override bool HasArity(int arity) {
        return arity == 0;
    }
}
/// <summary>
/// Adds the namespace to *loaded-libs*; run through LockingTransaction.runInTransaction, as commute needs.
/// </summary>
public class CoreLibRegistrar : clojure.lang.AFunction {
    internal static clojure.lang.Var CommuteVar;
    internal static clojure.lang.Var ConjVar;
    internal static clojure.lang.Var DerefVar;
    static CoreLibRegistrar() {
        CommuteVar = clojure.lang.RT.var("clojure.core", "commute");
        ConjVar = clojure.lang.RT.var("clojure.core", "conj");
        DerefVar = clojure.lang.RT.var("clojure.core", "deref");
    }
    /// <summary>
    /// commute must run inside a running transaction, so this class is only invoked through
    /// LockingTransaction.runInTransaction. Deref of the *loaded-libs* var gives its ref, and conj
    /// adds the namespace symbol to the set. Because it is a set, running this again leaves it
    /// unchanged.
    /// </summary>
    public override object invoke() {
        return ((clojure.lang.IFn)CommuteVar.getRawRoot()).invoke(((clojure.lang.IFn)DerefVar.getRawRoot()).invoke(clojure.lang.RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), clojure.lang.Symbol.intern(null, "nornerio.event.processor.core"));
    }
    public override bool HasArity(int arity) {
        return arity == 0;
    }
}
namespace nornerio {
    public static class core_expr_0 {
        /// <summary>
        /// in-ns comes first because it creates the namespace. Namespace.find below would return
        /// null before that, and resetMeta would then fail.
        /// </summary>
        public static void eval() {
            ((clojure.lang.IFn)clojure.lang.RT.var("clojure.core", "in-ns").getRawRoot()).invoke(clojure.lang.Symbol.intern(null, "nornerio.event.processor.core"));
            ((clojure.lang.AReference)clojure.lang.Namespace.find(clojure.lang.Symbol.intern(null, "nornerio.event.processor.core"))).resetMeta(clojure.lang.RT.map(clojure.lang.Keyword.intern(null, "doc"), "What the processors share: specs of required keys, record checks, days and the task lifecycle"));
            ((clojure.lang.IFn)new CoreRequirer()).invoke();
            // Without the transaction wrapper, commute in CoreLibRegistrar would throw, because no
            // transaction would be running.
            clojure.lang.LockingTransaction.runInTransaction((clojure.lang.IFn)new CoreLibRegistrar());
        }
    }

public static class core_expr_1 {
    public static void eval() {
        // bindRoot replaces any earlier root value, so calling Initialize again rebinds the var to
        // a fresh instance. setMeta replaces the var's whole metadata map.
        clojure.lang.Var v = clojure.lang.RT.var("nornerio.event.processor.core", "has-keys");
        v.bindRoot(new HasKeys());
        v.setMeta((clojure.lang.IPersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)new object[] {clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "ks"))}), clojure.lang.Keyword.intern(null, "doc"), "A spec predicate: a map holding every key of ks"));
    }
}
public static class core_expr_2 {
    public static void eval() {
        // DailySignProcess calls check-record with the spec keyword first and the record second.
        // It relies on the throw for refused records and ignores the return value.
        clojure.lang.Var v = clojure.lang.RT.var("nornerio.event.processor.core", "check-record");
        v.bindRoot(new CheckRecord());
        v.setMeta((clojure.lang.IPersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)new object[] {clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "spec"), clojure.lang.Symbol.intern(null, "record"))}), clojure.lang.Keyword.intern(null, "doc"), "record, or ex-info bad record when spec refuses it"));
    }
}
public static class core_expr_3 {
    public static void eval() {
        // DailySignProcess passes :sign-at here, or the context's :now when :sign-at is absent. It
        // then compares the result with the stored :sign/last-day using equiv, so changing the day
        // format would make every stored user count one extra day.
        clojure.lang.Var v = clojure.lang.RT.var("nornerio.event.processor.core", "day-of");
        v.bindRoot(new DayOf());
        v.setMeta((clojure.lang.IPersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)new object[] {clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "ms"))}), clojure.lang.Keyword.intern(null, "doc"), "The local day yyyy-MM-dd of a time in epoch ms"));
    }
}
public static class core_expr_4 {
    public static void eval() {
        // The arglists list four parameters in this order: config, context, record, target. They
        // must match what the bound class accepts.
        clojure.lang.Var v = clojure.lang.RT.var("nornerio.event.processor.core", "new-task");
        v.bindRoot(new NewTask());
        v.setMeta((clojure.lang.IPersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)new object[] {clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "config"), clojure.lang.Symbol.intern(null, "context"), clojure.lang.Symbol.intern(null, "record"), clojure.lang.Symbol.intern(null, "target"))}), clojure.lang.Keyword.intern(null, "doc"), "A new task record for the prop of record, from the task app's config"));
    }
}
public static class core_expr_5 {
    public static void eval() {
        // Per its doc, this gives nil when the user has no running task, so callers have to handle
        // a nil result.
        clojure.lang.Var v = clojure.lang.RT.var("nornerio.event.processor.core", "advance-task");
        v.bindRoot(new AdvanceTask());
        v.setMeta((clojure.lang.IPersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)new object[] {clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "context"), clojure.lang.Symbol.intern(null, "username"), clojure.lang.Symbol.intern(null, "at"))}), clojure.lang.Keyword.intern(null, "doc"), "The user's running task one step further, or nil"));
    }
}
public static class core_expr_6 {
    public static void eval() {
        // This last step completes the namespace; after it, all six vars named above have root
        // bindings.
        clojure.lang.Var v = clojure.lang.RT.var("nornerio.event.processor.core", "task-effect");
        v.bindRoot(new TaskEffect());
        v.setMeta((clojure.lang.IPersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)new object[] {clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "task"))}), clojure.lang.Keyword.intern(null, "doc"), "The task set as its user's state and published on :task-progress"));
    }
}
}
