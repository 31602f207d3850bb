/// <summary>
/// Runs the top-level forms of nornerio.event.processor.task-reward in order: the ns form, then its defs.
/// </summary>
public static class TaskRewardBootstrap {
    /// <summary>
    /// Setup runs before the def. The process bound here publishes {:user/name :seed/id} maps on
    /// :generate-prop, the record shape named in the doc of generate-prop's process.
    /// </summary>
    public static void Initialize() {
        nornerio.task_reward_expr_0.eval();
        nornerio.task_reward_expr_1.eval();
    }
}
/// <summary>
/// The ns form's refer of clojure.core and its :require clause.
/// </summary>
public class TaskRewardRequirer : clojure.lang.AFunction {
    internal static clojure.lang.Var ReferVar;
    internal static clojure.lang.Var RequireVar;
    static TaskRewardRequirer() {
        ReferVar = clojure.lang.RT.var("clojure.core", "refer");
        RequireVar = clojure.lang.RT.var("clojure.core", "require");
    }
    /// <summary>
    /// Returns null after the refer and require. Its only effects are on the current namespace,
    /// which in-ns has set to nornerio.event.processor.task-reward.
    /// </summary>
    public override object invoke() {
        clojure.lang.Var.pushThreadBindings((clojure.lang.Associative)clojure.lang.PersistentArrayMap.EMPTY);
        try {
            ((clojure.lang.IFn)ReferVar.getRawRoot()).invoke(clojure.lang.Symbol.intern(null, "clojure.core"));
            ((clojure.lang.IFn)RequireVar.getRawRoot()).invoke(clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "clojure.spec.alpha"), clojure.lang.Keyword.intern(null, "as"), clojure.lang.Symbol.intern(null, "s")), clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "nornerio.event.processor.core"), clojure.lang.Keyword.intern(null, "as"), clojure.lang.Symbol.intern(null, "core")));
            return null;
        } finally {
            // Pops the frame pushed above on every exit path, so the thread's binding stack is
            // left as invoke found it.
            clojure.lang.Var.popThreadBindings();
        }
    }
    public override bool HasArity(int arity) {
        return arity == 0;
    }
}
/// <summary>
/// Adds the namespace to *loaded-libs*; run through LockingTransaction.runInTransaction, as commute needs.
/// </summary>
public class TaskRewardLibRegistrar : clojure.lang.AFunction {
    internal static clojure.lang.Var CommuteVar;
    internal static clojure.lang.Var ConjVar;
    internal static clojure.lang.Var DerefVar;
    static TaskRewardLibRegistrar() {
        CommuteVar = clojure.lang.RT.var("clojure.core", "commute");
        ConjVar = clojure.lang.RT.var("clojure.core", "conj");
        DerefVar = clojure.lang.RT.var("clojure.core", "deref");
    }
    /// <summary>
    /// Called through runInTransaction by task_reward_expr_0; invoking it directly throws, because
    /// commute requires a running transaction.
    /// </summary>
    public override object invoke() {
        return ((clojure.lang.IFn)CommuteVar.getRawRoot()).invoke(((clojure.lang.IFn)DerefVar.getRawRoot()).invoke(clojure.lang.RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), clojure.lang.Symbol.intern(null, "nornerio.event.processor.task-reward"));
    }
    public override bool HasArity(int arity) {
        return arity == 0;
    }
}
namespace nornerio {
    public static class task_reward_expr_0 {
        /// <summary>
        /// resetMeta stores a new metadata map holding only :doc on the namespace found by name.
        /// The find cannot return null here, because in-ns has just created the namespace.
        /// </summary>
        public static void eval() {
            ((clojure.lang.IFn)clojure.lang.RT.var("clojure.core", "in-ns").getRawRoot()).invoke(clojure.lang.Symbol.intern(null, "nornerio.event.processor.task-reward"));
            ((clojure.lang.AReference)clojure.lang.Namespace.find(clojure.lang.Symbol.intern(null, "nornerio.event.processor.task-reward"))).resetMeta(clojure.lang.RT.map(clojure.lang.Keyword.intern(null, "doc"), "Rewards of finished and expired tasks"));
            ((clojure.lang.IFn)new TaskRewardRequirer()).invoke();
            // Marks the namespace as loaded last, after the doc and the require, so a failed
            // require leaves it unlisted.
            clojure.lang.LockingTransaction.runInTransaction((clojure.lang.IFn)new TaskRewardLibRegistrar());
        }
    }

public static class task_reward_expr_1 {
    public static void eval() {
        // RT.var interns process in the namespace named explicitly, so this form does not depend
        // on which namespace is current.
        clojure.lang.Var v = clojure.lang.RT.var("nornerio.event.processor.task-reward", "process");
        // The root is a single TaskRewardProcess. It holds only static keywords, so every call
        // depends on its arguments alone.
        v.bindRoot(new TaskRewardProcess());
        // Declares one arity, [context topic record], in line with TaskRewardProcess.HasArity
        // accepting exactly three arguments.
        v.setMeta((clojure.lang.IPersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)new object[] {clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "context"), clojure.lang.Symbol.intern(null, "topic"), clojure.lang.Symbol.intern(null, "record"))}), clojure.lang.Keyword.intern(null, "doc"), "Asks for the reward props of a finished or expired task on :generate-prop"));
    }
}
}
