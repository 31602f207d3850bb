/*
 * Sets up the nornerio.loop-frame.system namespace and supplies the functions that build and
 * change a system held in an atom-like reference. Initialize runs the namespace setup first. That
 * setup enters the namespace, loads clojure.set under the alias set, and adds the namespace to
 * *loaded-libs* inside a transaction. The numbered system steps run after it. The other classes
 * are Clojure functions that resolve their clojure.core and namespace vars once and read the root
 * values on each call. Together they merge several system maps key by key, fill missing effect
 * functions and the dispatcher with defaults, and wrap the map in a reference. They then read,
 * replace, append to or remove from paths inside it.
 */
using System;
using clojure.lang;
using Magic;

public static class SystemInitializer {
    /// <summary>
    /// Runs fifteen eval steps in one fixed sequence: the namespace setup in loop_frame_expr_0
    /// first, then system_expr_0 through system_expr_13 in numbered order.
    /// </summary>
    public static void Initialize() {
        nornerio.loop_frame_expr_0.eval();
        nornerio.loop_frame.system_expr_0.eval();
        nornerio.loop_frame.system_expr_1.eval();
        nornerio.loop_frame.system_expr_2.eval();
        nornerio.loop_frame.system_expr_3.eval();
        nornerio.loop_frame.system_expr_4.eval();
        nornerio.loop_frame.system_expr_5.eval();
        nornerio.loop_frame.system_expr_6.eval();
        nornerio.loop_frame.system_expr_7.eval();
        nornerio.loop_frame.system_expr_8.eval();
        nornerio.loop_frame.system_expr_9.eval();
        nornerio.loop_frame.system_expr_10.eval();
        nornerio.loop_frame.system_expr_11.eval();
        nornerio.loop_frame.system_expr_12.eval();
        nornerio.loop_frame.system_expr_13.eval();
    }
}

public class RequireSetLibrary : clojure.lang.AFunction {
    /// <summary>
    /// Resolved once in the static constructor. invoke reads getRawRoot at call time, so it uses
    /// the current root function and ignores any thread-local binding.
    /// </summary>
    internal static clojure.lang.Var ReferVar;
    internal static clojure.lang.Var RequireVar;

    static RequireSetLibrary() {
        ReferVar = clojure.lang.RT.var("clojure.core", "refer");
        RequireVar = clojure.lang.RT.var("clojure.core", "require");
    }
    public RequireSetLibrary() {
    }
    /// <summary>
    /// Pushes an empty binding frame so the finally block has a frame to pop. popThreadBindings
    /// runs even when refer or require throws, which leaves the thread's bindings as they were.
    /// </summary>
    public override  object invoke() {
        Var.pushThreadBindings(
        PersistentArrayMap.EMPTY);
        try {
            ((clojure.lang.IFn)(ReferVar.getRawRoot())).invoke(clojure.lang.Symbol.intern(null, "clojure.core"));
            // Returns whatever require returns. The vector [clojure.set :as set] loads clojure.set
            // and makes set an alias in the current namespace, which loop_frame_expr_0 has just
            // switched to.
            return ((clojure.lang.IFn)(RequireVar.getRawRoot())).invoke(clojure.lang.RT.vector(
                        clojure.lang.Symbol.intern(null, "clojure.set"), clojure.lang.Keyword.intern(null, "as"), clojure.lang.Symbol.intern(null, "set")));
        }finally {
            Var.popThreadBindings();
        }
    }
    /// <summary>
    /// Only the zero-argument call is accepted, matching the single invoke() override.
    /// </summary>
    public override  bool HasArity(int arity) {
        if (arity != 0) {
            return false;
        }
        return true;
    }
}

public class RegisterSystemNamespace : clojure.lang.AFunction {
    /// <summary>
    /// All three vars are resolved once here, and their roots are read again on every invoke.
    /// </summary>
    internal static clojure.lang.Var DerefVar;
    internal static clojure.lang.Var CommuteVar;
    internal static clojure.lang.Var ConjVar;

    static RegisterSystemNamespace() {
        DerefVar = clojure.lang.RT.var("clojure.core", "deref");
        CommuteVar = clojure.lang.RT.var("clojure.core", "commute");
        ConjVar = clojure.lang.RT.var("clojure.core", "conj");
    }
    public RegisterSystemNamespace() {
    }
    /// <summary>
    /// Derefs the *loaded-libs* var to get the ref it holds, then commutes conj on that ref so the
    /// namespace symbol joins the loaded libraries. commute needs a running transaction, which is
    /// why loop_frame_expr_0 runs this through LockingTransaction.runInTransaction.
    /// </summary>
    public override  object invoke() {
        return ((clojure.lang.IFn)(CommuteVar.getRawRoot())).invoke((((clojure.lang.IFn)(DerefVar.getRawRoot())).invoke(clojure.lang.RT.var("clojure.core", "*loaded-libs*"))),
         ConjVar.getRawRoot(), clojure.lang.Symbol.intern(null, "nornerio.loop-frame.system"));
    }
    public override  bool HasArity(int arity) {
        if (arity != 0) {
            return false;
        }
        return true;
    }
}

namespace nornerio {
    public static class loop_frame_expr_0 {
        /// <summary>
        /// Enters the namespace before loading clojure.set, so the set alias lands in
        /// nornerio.loop-frame.system and not in the caller's namespace.
        /// </summary>
        public static void eval() {
            ((clojure.lang.IFn)(clojure.lang.RT.var("clojure.core", "in-ns").getRawRoot())).invoke(clojure.lang.Symbol.intern(null, "nornerio.loop-frame.system"));
            ((IFn)(new RequireSetLibrary())).invoke();
            // Registration is skipped only when the namespace being set up is clojure.core. Here
            // the two symbols differ, so the transaction runs.
            if (!(clojure.lang.Symbol.intern(null, "nornerio.loop-frame.system").Equals(clojure.lang.Symbol.intern(null, "clojure.core")))) {
                // Runs RegisterSystemNamespace inside an STM transaction. Because conj on a set
                // ignores a symbol it already holds, a repeated registration leaves *loaded-libs*
                // unchanged.
                clojure.lang.LockingTransaction.runInTransaction(((IFn)(new RegisterSystemNamespace())));
            }
        }
    }
}

public class AssocSystemPath : clojure.lang.AFunction {
    internal static clojure.lang.Var SwapVar;
    internal static clojure.lang.Var AssocInVar;

    static AssocSystemPath() {
        SwapVar = clojure.lang.RT.var("clojure.core", "swap!");
        AssocInVar = clojure.lang.RT.var("clojure.core", "assoc-in");
    }
    public AssocSystemPath() {
    }
    /// <summary>
    /// Sets value at path inside the referenced state with swap! and assoc-in, creating any missing
    /// maps along the way, and returns the new state. Example: state {} with path [:db :user] and
    /// value 1 becomes {:db {:user 1}}.
    /// </summary>
    public override  object invoke(object system, object path, object value) {
        return ((clojure.lang.IFn)(SwapVar.getRawRoot())).invoke(system, AssocInVar.getRawRoot(), path, value);
    }
    public override  bool HasArity(int arity) {
        if (arity != 3) {
            return false;
        }
        return true;
    }
}

public class ResetSystem : clojure.lang.AFunction {
    internal static clojure.lang.Var ResetVar;

    static ResetSystem() {
        ResetVar = clojure.lang.RT.var("clojure.core", "reset!");
    }
    public ResetSystem() {
    }
    /// <summary>
    /// Replaces the whole state with newState through reset! and returns newState. Unlike the
    /// path-based updates, nothing of the old state is kept.
    /// </summary>
    public override  object invoke(object system, object newState) {
        return ((clojure.lang.IFn)(ResetVar.getRawRoot())).invoke(system, newState);
    }
    /// <summary>
    /// Only the two-argument call is accepted.
    /// </summary>
    public override  bool HasArity(int arity) {
        if (arity != 2) {
            return false;
        }
        return true;
    }
}

public class AppendGuard : clojure.lang.AFunction {
    internal static clojure.lang.Var CollPredVar;
    internal static clojure.lang.Var NotVar;
    internal static clojure.lang.Var EqualsVar;
    internal static clojure.lang.Var ConjVar;

    static AppendGuard() {
        CollPredVar = clojure.lang.RT.var("clojure.core", "coll?");
        NotVar = clojure.lang.RT.var("clojure.core", "not");
        EqualsVar = clojure.lang.RT.var("clojure.core", "=");
        ConjVar = clojure.lang.RT.var("clojure.core", "conj");
    }
    public AppendGuard() {
    }
    /// <summary>
    /// Appends item to what is held: nothing held gives item, a collection gets item conj'd, an
    /// equal value stays, another value becomes the set of both. Example: f then g gives #{f g}.
    /// </summary>
    public override  object invoke(object held, object item) {
        // A nil holder means nothing is stored yet, so item is returned as it is and no collection
        // is built.
        if (held == null) {
            return item;
        }
        object isColl = ((clojure.lang.IFn)(CollPredVar.getRawRoot())).invoke(held);
        // This test mirrors Clojure truthiness: a bool is taken as it is, and any other object
        // counts as true unless it is null.
        if ((isColl is bool ? (bool)isColl : isColl != null)) {
            // Collections grow by conj, so a vector gets item at its end and a set ignores an item
            // it already holds. Example: held [1] with item 2 gives [1 2].
            return ((clojure.lang.IFn)(ConjVar.getRawRoot())).invoke(held, item);
        }
        object differs = ((clojure.lang.IFn)(NotVar.getRawRoot())).invoke(((clojure.lang.IFn)(EqualsVar.getRawRoot())).invoke(held, item));
        // RT.set is reached only when held and item are unequal single values. Example: held 5
        // with item 5 keeps 5, while held 5 with item 6 gives #{5 6}.
        return (differs is bool ? (bool)differs : differs != null) ? (object)clojure.lang.RT.set(held, item) : held;
    }
    public override  bool HasArity(int arity) {
        if (arity != 2) {
            return false;
        }
        return true;
    }
}

public class RemoveAppendedItem : clojure.lang.AFunction {
    internal static clojure.lang.Keyword ElseKeyword;
    internal static clojure.lang.Var CollPredVar;
    internal static clojure.lang.Var DisjVar;
    internal static clojure.lang.Var EqualsVar;

    static RemoveAppendedItem() {
        ElseKeyword = clojure.lang.Keyword.intern(null, "else");
        CollPredVar = clojure.lang.RT.var("clojure.core", "coll?");
        DisjVar = clojure.lang.RT.var("clojure.core", "disj");
        EqualsVar = clojure.lang.RT.var("clojure.core", "=");
    }
    public RemoveAppendedItem() {
    }
    /// <summary>
    /// Undoes an append. appended is the value to take out and item is what is held now, the order
    /// that (partial f value) produces when update-in passes it the held value.
    /// </summary>
    public override  object invoke(object appended, object item) {
        object isColl = ((clojure.lang.IFn)(CollPredVar.getRawRoot())).invoke(item);
        object result;
        // A single held value is cleared only when it equals appended, and any other single value
        // is returned unchanged. Example: held f, removing f gives nil; held g, removing f gives
        // g.
        if (!((isColl is bool ? (bool)isColl : isColl != null))) {
            object isEqual = ((clojure.lang.IFn)(EqualsVar.getRawRoot())).invoke(item, appended);
            result = ((isEqual is bool ? (bool)isEqual : isEqual != null) ? ((object)null) : item);
        }else {
            // A held collection has appended taken out with disj, and the result stays a set even
            // with one element left. Example: #{f g} minus f gives #{g}, not g.
            result = ((clojure.lang.IFn)(DisjVar.getRawRoot())).invoke(item, appended);
        }
        return result;
    }
    public override  bool HasArity(int arity) {
        if (arity != 2) {
            return false;
        }
        return true;
    }
}

public class ThrowConflictError : clojure.lang.AFunction {
    internal static clojure.lang.Keyword ReasonKeyword;
    internal static clojure.lang.Keyword ValuesKeyword;
    internal static clojure.lang.Keyword ConflictValueKeyword;
    internal static clojure.lang.Var NotVar;
    internal static clojure.lang.Var ExInfoVar;
    internal static clojure.lang.Var EqualsVar;

    static ThrowConflictError() {
        ReasonKeyword = clojure.lang.Keyword.intern(null, "reason");
        ValuesKeyword = clojure.lang.Keyword.intern(null, "values");
        ConflictValueKeyword = clojure.lang.Keyword.intern(null, "conflict-value");
        NotVar = clojure.lang.RT.var("clojure.core", "not");
        ExInfoVar = clojure.lang.RT.var("clojure.core", "ex-info");
        EqualsVar = clojure.lang.RT.var("clojure.core", "=");
    }
    public ThrowConflictError() {
    }
    /// <summary>
    /// Two system maps may give the same key only with an equal value; otherwise this throws an
    /// ex-info with :reason :conflict-value and both values.
    /// </summary>
    public override  object invoke(object held, object item) {
        // When the values are equal, held is returned, so the value from the earlier map is kept.
        object differs = ((clojure.lang.IFn)(NotVar.getRawRoot())).invoke(((clojure.lang.IFn)(EqualsVar.getRawRoot())).invoke(held, item));
        if ((differs is bool ? (bool)differs : differs != null)) {
            // The ex-info data is {:reason :conflict-value :values [held item]}, so a catcher can
            // read both clashing values. The cast lets the ex-info object be thrown from C#.
            throw (Exception)((clojure.lang.IFn)(ExInfoVar.getRawRoot())).invoke("conflict value when merging system maps", clojure.lang.RT.mapUniqueKeys(ReasonKeyword, ConflictValueKeyword, ValuesKeyword, clojure.lang.RT.vector(held, item)));
        }
        return held;
    }
    public override  bool HasArity(int arity) {
        if (arity != 2) {
            return false;
        }
        return true;
    }
}

public class UpdateAppendPath : clojure.lang.AFunction {
    internal static clojure.lang.Var UnAppendVar;
    internal static clojure.lang.Var SwapVar;
    internal static clojure.lang.Var PartialVar;
    internal static clojure.lang.Var UpdateInVar;
    /// <summary>
    /// Captured state for the zero-argument call. All three fields are assigned after construction
    /// and must be set before invoke, otherwise swap! receives null.
    /// </summary>
    internal object system;
    internal object path;
    internal object value;

    static UpdateAppendPath() {
        UnAppendVar = clojure.lang.RT.var("nornerio.loop-frame.system", "un-append");
        SwapVar = clojure.lang.RT.var("clojure.core", "swap!");
        PartialVar = clojure.lang.RT.var("clojure.core", "partial");
        UpdateInVar = clojure.lang.RT.var("clojure.core", "update-in");
    }
    public UpdateAppendPath() {
    }
    public override  object invoke() {
        // Applies un-append at path through swap! and update-in, with value fixed first by
        // partial, and returns the new state. update-in calls the partial with the value currently
        // at path, so un-append receives value and then the held value.
        return ((clojure.lang.IFn)(SwapVar.getRawRoot())).invoke(this.system, UpdateInVar.getRawRoot(), this.path, (((clojure.lang.IFn)(PartialVar.getRawRoot())).invoke(UnAppendVar.getRawRoot(), this.value)));
    }
    public override  bool HasArity(int arity) {
        if (arity != 0) {
            return false;
        }
        return true;
    }
}

public partial class AppendToPath : clojure.lang.AFunction, Function<clojure.lang.IObj, object, object, object>
     {
    /// <summary>
    /// Location keywords and the un-append, as-set-when-append, swap!, partial and update-in vars
    /// are resolved once, when the class is first used.
    /// </summary>
    internal static clojure.lang.Keyword StartLineKeyword;
    internal static clojure.lang.Keyword SourceSpanKeyword;
    internal static clojure.lang.Keyword EndColumnKeyword;
    internal static clojure.lang.Keyword ColumnKeyword;
    internal static clojure.lang.Keyword LineKeyword;
    internal static clojure.lang.Keyword EndLineKeyword;
    internal static clojure.lang.Keyword StartColumnKeyword;
    internal static clojure.lang.Var UnAppendVar;
    internal static clojure.lang.Var AsSetWhenAppendVar;
    internal static clojure.lang.Var SwapVar;
    internal static clojure.lang.Var PartialVar;
    internal static clojure.lang.Var UpdateInVar;

    static AppendToPath() {
        StartLineKeyword = clojure.lang.Keyword.intern(null, "start-line");
        SourceSpanKeyword = clojure.lang.Keyword.intern(null, "source-span");
        EndColumnKeyword = clojure.lang.Keyword.intern(null, "end-column");
        ColumnKeyword = clojure.lang.Keyword.intern(null, "column");
        LineKeyword = clojure.lang.Keyword.intern(null, "line");
        EndLineKeyword = clojure.lang.Keyword.intern(null, "end-line");
        StartColumnKeyword = clojure.lang.Keyword.intern(null, "start-column");
        UnAppendVar = clojure.lang.RT.var("nornerio.loop-frame.system", "un-append");
        AsSetWhenAppendVar = clojure.lang.RT.var("nornerio.loop-frame.system", "as-set-when-append");
        SwapVar = clojure.lang.RT.var("clojure.core", "swap!");
        PartialVar = clojure.lang.RT.var("clojure.core", "partial");
        UpdateInVar = clojure.lang.RT.var("clojure.core", "update-in");
    }
    public AppendToPath() {
    }
    public override  object invoke(object system, object path, object value) {
        // The untyped three-argument entry passes its arguments unchanged to invokeTyped and
        // returns that result.
        return this.invokeTyped(system, path, value);
    }
    public override  bool HasArity(int arity) {
        if (arity != 3) {
            return false;
        }
        return true;
    }
}

public class UpdateDbState : clojure.lang.AFunction {
    internal static clojure.lang.Keyword DbKeyword;
    internal static clojure.lang.Var UpdateSystemVar;

    static UpdateDbState() {
        DbKeyword = clojure.lang.Keyword.intern(null, "db");
        UpdateSystemVar = clojure.lang.RT.var("nornerio.loop-frame.system", "update-system!");
    }
    public UpdateDbState() {
    }
    public override  object invoke(object system, object value) {
        // Goes through the update-system! var with the path [:db], so the db write follows
        // whatever update-system! does with a path and value. The var root is read on each call.
        return ((clojure.lang.IFn)(UpdateSystemVar.getRawRoot())).invoke(system, clojure.lang.RT.vector(
                    DbKeyword), value);
    }
    public override  bool HasArity(int arity) {
        if (arity != 2) {
            return false;
        }
        return true;
    }
}

public class DispatchEvents : clojure.lang.AFunction {
    internal static clojure.lang.Keyword ContextKeyword;
    internal static clojure.lang.Keyword DispatchEventKeyword;
    internal static clojure.lang.Var DocAllVar;
    internal static clojure.lang.Var DerefVar;
    internal static clojure.lang.Var MapVar;
    internal static clojure.lang.Var GetInVar;

    static DispatchEvents() {
        ContextKeyword = clojure.lang.Keyword.intern(null, "context");
        DispatchEventKeyword = clojure.lang.Keyword.intern(null, "dispatch-event");
        DocAllVar = clojure.lang.RT.var("clojure.core", "doall");
        DerefVar = clojure.lang.RT.var("clojure.core", "deref");
        MapVar = clojure.lang.RT.var("clojure.core", "map");
        GetInVar = clojure.lang.RT.var("clojure.core", "get-in");
    }
    public DispatchEvents() {
    }
    public override  object invoke(object system, object events) {
        // Reads the dispatcher from the current state at [:context :dispatch-event] on every call,
        // so a dispatcher changed in the state is used from the next dispatch on.
        object dispatchEvent = ((clojure.lang.IFn)(GetInVar.getRawRoot())).invoke((((clojure.lang.IFn)(DerefVar.getRawRoot())).invoke(system)), clojure.lang.RT.vector(
                        ContextKeyword, DispatchEventKeyword));
        // map is lazy, so doall forces it: every event is dispatched now, in order, and the
        // realised seq of dispatcher results is returned. An empty events seq dispatches nothing
        // and gives an empty seq.
        return ((clojure.lang.IFn)(DocAllVar.getRawRoot())).invoke((((clojure.lang.IFn)(MapVar.getRawRoot())).invoke(dispatchEvent, events)));
    }
    public override  bool HasArity(int arity) {
        if (arity != 2) {
            return false;
        }
        return true;
    }
}

public class ThrowFunction : clojure.lang.AFunction {
    public ThrowFunction() {
    }
    /// <summary>
    /// system is ignored and exp is rethrown as it is. A non-Exception exp fails the cast with
    /// InvalidCastException, and a null exp makes throw raise NullReferenceException.
    /// </summary>
    public void invokeTyped(object system, object exp) {
        throw((Exception)(exp));
    }
    public override  object invoke(object system, object exp) {
        // invokeTyped never returns normally, so the null return is never reached.
        this.invokeTyped(system, exp);
        return ((object)null);
    }
    public override  bool HasArity(int arity) {
        if (arity != 2) {
            return false;
        }
        return true;
    }
}

public class DefaultIfNil : clojure.lang.AFunction {
    /// <summary>
    /// Fallback value, assigned by UpdateWithDefault right after construction.
    /// </summary>
    internal object @default;
    public DefaultIfNil() {
    }
    public override  object invoke(object value) {
        object current = value;
        object test = current;
        // Keeps any truthy value, while nil and false both give the default. Example: 0 stays 0,
        // but false becomes the default.
        return ((current is bool ? (bool)test : test != null) ? ((object)(current)) : @default);
    }
    public override  bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}

public class UpdateWithDefault : clojure.lang.AFunction {
    internal static clojure.lang.Var NthVar;
    internal static clojure.lang.Var UpdateInVar;

    static UpdateWithDefault() {
        NthVar = clojure.lang.RT.var("clojure.core", "nth");
        UpdateInVar = clojure.lang.RT.var("clojure.core", "update-in");
    }
    public UpdateWithDefault() {
    }
    /// <summary>
    /// Reducer step. map is the accumulated map, and pathAndDefault is one [path default] pair.
    /// </summary>
    public override  object invoke(object map, object pathAndDefault) {
        object pair = pathAndDefault;
        // nth with a nil fallback means a pair shorter than two gives nil for the missing part
        // instead of throwing.
        object path = ((clojure.lang.IFn)(NthVar.getRawRoot())).invoke(pair, 0L, ((object)null));
        object defaultValue = ((clojure.lang.IFn)(NthVar.getRawRoot())).invoke(pair, 1L, ((object)null));
        clojure.lang.IFn updateIn = ((clojure.lang.IFn)(UpdateInVar.getRawRoot()));
        object target = map;
        object targetPath = path;
        DefaultIfNil fallback = new DefaultIfNil();
        fallback.@default = defaultValue;
        // update-in calls the fallback with the current value at path and creates missing maps on
        // the way. Example: {} with [[:effect-fns :db] f] gives {:effect-fns {:db f}}, while an
        // existing g at that path stays g.
        return updateIn.invoke(target, targetPath, (((object)(fallback))));
    }
    public override  bool HasArity(int arity) {
        if (arity != 2) {
            return false;
        }
        return true;
    }
}

public class DefaultSystemMap : clojure.lang.AFunction {
    internal static clojure.lang.Keyword StartLineKeyword;
    internal static clojure.lang.Keyword SourceSpanKeyword;
    internal static clojure.lang.Keyword EffectFnsKeyword;
    internal static clojure.lang.Keyword DbKeyword;
    internal static clojure.lang.Keyword EventsKeyword;
    internal static clojure.lang.Keyword EndColumnKeyword;
    internal static clojure.lang.Keyword ColumnKeyword;
    internal static clojure.lang.Keyword LineKeyword;
    internal static clojure.lang.Keyword EndLineKeyword;
    internal static clojure.lang.Keyword StartColumnKeyword;
    internal static clojure.lang.Keyword ContextKeyword;
    internal static clojure.lang.Keyword DispatchEventKeyword;
    internal static clojure.lang.Keyword ExceptionKeyword;
    internal static clojure.lang.Var DefaultEventsDispatcherVar;
    internal static clojure.lang.Var NthVar;
    internal static clojure.lang.Var DefaultExceptionThrowerVar;
    internal static clojure.lang.Var ReduceVar;
    internal static clojure.lang.Var DefaultDbTransactorVar;
    internal static clojure.lang.Var UpdateInVar;

    static DefaultSystemMap() {
        StartLineKeyword = clojure.lang.Keyword.intern(null, "start-line");
        SourceSpanKeyword = clojure.lang.Keyword.intern(null, "source-span");
        EffectFnsKeyword = clojure.lang.Keyword.intern(null, "effect-fns");
        DbKeyword = clojure.lang.Keyword.intern(null, "db");
        EventsKeyword = clojure.lang.Keyword.intern(null, "events");
        EndColumnKeyword = clojure.lang.Keyword.intern(null, "end-column");
        ColumnKeyword = clojure.lang.Keyword.intern(null, "column");
        LineKeyword = clojure.lang.Keyword.intern(null, "line");
        EndLineKeyword = clojure.lang.Keyword.intern(null, "end-line");
        StartColumnKeyword = clojure.lang.Keyword.intern(null, "start-column");
        ContextKeyword = clojure.lang.Keyword.intern(null, "context");
        DispatchEventKeyword = clojure.lang.Keyword.intern(null, "dispatch-event");
        ExceptionKeyword = clojure.lang.Keyword.intern(null, "exception");
        DefaultEventsDispatcherVar = clojure.lang.RT.var("nornerio.loop-frame.system", "default-events-dispatcher");
        NthVar = clojure.lang.RT.var("clojure.core", "nth");
        DefaultExceptionThrowerVar = clojure.lang.RT.var("nornerio.loop-frame.system", "default-exception-thrower!");
        ReduceVar = clojure.lang.RT.var("clojure.core", "reduce");
        DefaultDbTransactorVar = clojure.lang.RT.var("nornerio.loop-frame.system", "default-db-transactor!");
        UpdateInVar = clojure.lang.RT.var("clojure.core", "update-in");
    }
    public DefaultSystemMap() {
    }
    /// <summary>
    /// Fills in what the system map leaves nil: the :db, :events and :exception effects and the
    /// [:context :dispatch-event] dispatcher.
    /// </summary>
    public override  object invoke(object systemMap, object dispatchEvent) {
        // Each entry is a [path default] pair. The var roots are read now, so the defaults are the
        // functions bound at the moment of the call.
        object defaults = clojure.lang.RT.vector(
            clojure.lang.RT.vector(clojure.lang.RT.vector(EffectFnsKeyword, DbKeyword), DefaultDbTransactorVar.getRawRoot()),
            clojure.lang.RT.vector(clojure.lang.RT.vector(EffectFnsKeyword, EventsKeyword), DefaultEventsDispatcherVar.getRawRoot()),
            clojure.lang.RT.vector(clojure.lang.RT.vector(EffectFnsKeyword, ExceptionKeyword), DefaultExceptionThrowerVar.getRawRoot()),
            clojure.lang.RT.vector(clojure.lang.RT.vector(ContextKeyword, DispatchEventKeyword), dispatchEvent));
        // Reduces from systemMap through the four pairs in order, and each step fills only a nil
        // or false slot, so values already present win. Example: a map with only [:effect-fns :db]
        // set keeps that function and gains the events and exception defaults plus dispatchEvent.
        return ((clojure.lang.IFn)(ReduceVar.getRawRoot())).invoke(new UpdateWithDefault(), systemMap, defaults);
    }
    public override  bool HasArity(int arity) {
        if (arity != 2) {
            return false;
        }
        return true;
    }
}

public class CreateSystemAtom : clojure.lang.AFunction {
    /// <summary>
    /// Keywords and vars are resolved once. The factory key is looked up inside the :context map,
    /// not at the top level.
    /// </summary>
    internal static clojure.lang.Keyword SystemMapToSystemKeyword;
    internal static clojure.lang.Keyword ContextKeyword;
    internal static clojure.lang.Var SwapVar;
    internal static clojure.lang.Var AppendDefaultCompIfNilVar;
    internal static clojure.lang.Var PartialVar;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var AtomVar;
    internal static clojure.lang.Var SeqPredVar;

    static CreateSystemAtom() {
        SystemMapToSystemKeyword = clojure.lang.Keyword.intern(null, "system-map->system");
        ContextKeyword = clojure.lang.Keyword.intern(null, "context");
        SwapVar = clojure.lang.RT.var("clojure.core", "swap!");
        AppendDefaultCompIfNilVar = clojure.lang.RT.var("nornerio.loop-frame.system", "append-default-comp-if-nil");
        PartialVar = clojure.lang.RT.var("clojure.core", "partial");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
        AtomVar = clojure.lang.RT.var("clojure.core", "atom");
        SeqPredVar = clojure.lang.RT.var("clojure.core", "seq?");
    }
    public CreateSystemAtom() {
    }
    public override  object invoke(object systemMapArg, object defaultComp) {
        object systemMapInput = systemMapArg;
        object isSeq = ((clojure.lang.IFn)(SeqPredVar.getRawRoot())).invoke(systemMapInput);
        // A seq such as (:db 1 :context c) is read as alternating keys and values and becomes {:db
        // 1 :context c}. A map, or any other non-seq, is used unchanged.
        object systemMap = ((isSeq is bool ? (bool)isSeq : isSeq != null)) ? ((object)(clojure.lang.PersistentHashMap.create(((clojure.lang.ISeq)(((clojure.lang.IFn)(SeqVar.getRawRoot())).invoke(((clojure.lang.ISeq)(systemMapInput))))))))
                : systemMapInput;
        object initialState = systemMap;
        object context = clojure.lang.RT.get(systemMap, ContextKeyword);
        // A :system-map->system function in :context chooses how the reference is built. A missing
        // context or key gives nil, and then atom is used.
        object customFactory = ((clojure.lang.IFn)(SystemMapToSystemKeyword)).invoke(context);
        object factoryTest = customFactory;
        object factory = ((customFactory is bool ? (bool)factoryTest : factoryTest != null) ? customFactory : AtomVar.getRawRoot());
        // The factory receives the whole map as the initial state. The swap! that follows runs
        // append-default-comp-if-nil with defaultComp partially applied to the new system, so that
        // component gets the system as its first argument.
        object system = ((clojure.lang.IFn)(factory)).invoke(initialState);
        ((clojure.lang.IFn)(SwapVar.getRawRoot())).invoke(system, AppendDefaultCompIfNilVar.getRawRoot(), (((clojure.lang.IFn)(PartialVar.getRawRoot())).invoke(defaultComp, system)));
        // Returns the reference itself, not its state.
        return system;
    }
    public override  bool HasArity(int arity) {
        if (arity != 2) {
            return false;
        }
        return true;
    }
}

public class SelectAppendStrategy : clojure.lang.AFunction {
    internal static clojure.lang.Keyword EventFnsKeyword;
    internal static clojure.lang.Var AsSetWhenAppendVar;
    internal static clojure.lang.Var EqualsVar;
    internal static clojure.lang.Var ThrowExceptionWhenAppendVar;

    static SelectAppendStrategy() {
        EventFnsKeyword = clojure.lang.Keyword.intern(null, "event-fns");
        AsSetWhenAppendVar = clojure.lang.RT.var("nornerio.loop-frame.system", "as-set-when-append");
        EqualsVar = clojure.lang.RT.var("clojure.core", "=");
        ThrowExceptionWhenAppendVar = clojure.lang.RT.var("nornerio.loop-frame.system", "throw-exception-when-append");
    }
    public SelectAppendStrategy() {
    }
    public override  object invoke(object key) {
        // Only :event-fns values are combined with as-set-when-append, and every other key gets
        // throw-exception-when-append. The var roots are returned as read at call time.
        object isEventFns = ((clojure.lang.IFn)(EqualsVar.getRawRoot())).invoke(EventFnsKeyword, key);
        return ((isEventFns is bool ? (bool)isEventFns : isEventFns != null) ? (((object)(AsSetWhenAppendVar.getRawRoot())))
                : (((object)(ThrowExceptionWhenAppendVar.getRawRoot())))) ;
    }
    public override  bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}

public class MergeKeyValues : clojure.lang.AFunction {
    internal static clojure.lang.Var KeyToMergeFVar;
    internal static clojure.lang.Var ApplyVar;
    internal static clojure.lang.Var MapVar;
    internal static clojure.lang.Var MergeWithVar;
    /// <summary>
    /// Seq of the system maps being merged. It is assigned before invoke, and the key is looked up
    /// in each map.
    /// </summary>
    internal clojure.lang.ISeq entries;

    static MergeKeyValues() {
        KeyToMergeFVar = clojure.lang.RT.var("nornerio.loop-frame.system", "key->merge-f");
        ApplyVar = clojure.lang.RT.var("clojure.core", "apply");
        MapVar = clojure.lang.RT.var("clojure.core", "map");
        MergeWithVar = clojure.lang.RT.var("clojure.core", "merge-with");
    }
    public MergeKeyValues() {
    }
    public override  object invoke(object key) {
        object mergeFn = ((clojure.lang.IFn)(KeyToMergeFVar.getRawRoot())).invoke(key);
        // key is called as a function on each map, which gives that map's value or nil. Example:
        // entries ({:event-fns {:a f}} {:event-fns {:a g}}) with key :event-fns give ({:a f} {:a
        // g}).
        object values = ((clojure.lang.IFn)(MapVar.getRawRoot())).invoke(key, entries);
        // merge-with calls mergeFn only for inner keys present in more than one map, so the
        // example gives {:a (mergeFn f g)}. If every value is nil, or entries is empty, the result
        // is nil.
        object merged = ((clojure.lang.IFn)(ApplyVar.getRawRoot())).invoke(MergeWithVar.getRawRoot(), mergeFn, values);
        object mergedTest = merged;
        clojure.lang.APersistentVector result;
        // A nil merge gives nil instead of [key nil], so a key that no map holds yields no entry
        // pair.
        if (!((merged is bool ? (bool)mergedTest : mergedTest != null))) {
            result = ((clojure.lang.APersistentVector)null);
        }else {
            object mergedValue = merged;
            result = (clojure.lang.APersistentVector)clojure.lang.RT.vector(
                        key, mergedValue);
        }
        return result;
    }
    public override  bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}

public partial class MergeSystemMaps : clojure.lang.RestFn {
    internal static clojure.lang.Keyword StartLineKeyword;
    internal static clojure.lang.Keyword SourceSpanKeyword;
    internal static clojure.lang.Keyword EffectFnsKeyword;
    internal static clojure.lang.Keyword DbKeyword;
    internal static clojure.lang.Keyword EndColumnKeyword;
    internal static clojure.lang.Keyword ColumnKeyword;
    internal static clojure.lang.Keyword LineKeyword;
    internal static clojure.lang.Keyword EndLineKeyword;
    internal static clojure.lang.Keyword StartColumnKeyword;
    internal static clojure.lang.Keyword ContextKeyword;
    internal static clojure.lang.Keyword EventFnsKeyword;
    internal static clojure.lang.Keyword QueryFnsKeyword;
    /// <summary>
    /// key-&gt;merge-f is the same namespace var that MergeKeyValues resolves, so both look up
    /// merge functions through one root.
    /// </summary>
    internal static clojure.lang.Var KeyToMergeFVar;
    internal static clojure.lang.Var IntoVar;
    internal static clojure.lang.Var MergeVar;
    internal static clojure.lang.Var ApplyVar;
    internal static clojure.lang.Var MapVar;
    internal static clojure.lang.Var MergeWithVar;

    static MergeSystemMaps() {
        StartLineKeyword = clojure.lang.Keyword.intern(null, "start-line");
        SourceSpanKeyword = clojure.lang.Keyword.intern(null, "source-span");
        EffectFnsKeyword = clojure.lang.Keyword.intern(null, "effect-fns");
        DbKeyword = clojure.lang.Keyword.intern(null, "db");
        EndColumnKeyword = clojure.lang.Keyword.intern(null, "end-column");
        ColumnKeyword = clojure.lang.Keyword.intern(null, "column");
        LineKeyword = clojure.lang.Keyword.intern(null, "line");
        EndLineKeyword = clojure.lang.Keyword.intern(null, "end-line");
        StartColumnKeyword = clojure.lang.Keyword.intern(null, "start-column");
        ContextKeyword = clojure.lang.Keyword.intern(null, "context");
        EventFnsKeyword = clojure.lang.Keyword.intern(null, "event-fns");
        QueryFnsKeyword = clojure.lang.Keyword.intern(null, "query-fns");
        KeyToMergeFVar = clojure.lang.RT.var("nornerio.loop-frame.system", "key->merge-f");
        IntoVar = clojure.lang.RT.var("clojure.core", "into");
        MergeVar = clojure.lang.RT.var("clojure.core", "merge");
        ApplyVar = clojure.lang.RT.var("clojure.core", "apply");
        MapVar = clojure.lang.RT.var("clojure.core", "map");
        MergeWithVar = clojure.lang.RT.var("clojure.core", "merge-with");
    }
    public MergeSystemMaps() {
    }
    /// <summary>
    /// Variadic entry. All arguments arrive as one seq, which is handed to invokeTyped.
    /// </summary>
    public override  object doInvoke(object args) {
        return this.invokeTyped(((clojure.lang.ISeq)(args)));
    }
    /// <summary>
    /// Any non-negative argument count is accepted, since getRequiredArity demands none.
    /// </summary>
    public override  bool HasArity(int arity) {
        if (arity < 0) {
            return false;
        }
        return true;
    }
    public override  int getRequiredArity() {
        return 0;
    }
}

public class GetDb : clojure.lang.AFunction {
    internal static clojure.lang.Keyword DbKeyword;
    internal static clojure.lang.Var DerefVar;

    static GetDb() {
        DbKeyword = clojure.lang.Keyword.intern(null, "db");
        DerefVar = clojure.lang.RT.var("clojure.core", "deref");
    }
    public GetDb() {
    }
    public override  object invoke(object system) {
        // Derefs the system and reads :db from its state. A state without :db gives nil.
        return ((clojure.lang.IFn)(DbKeyword)).invoke(((clojure.lang.IFn)(DerefVar.getRawRoot())).invoke(system));
    }
    public override  bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
