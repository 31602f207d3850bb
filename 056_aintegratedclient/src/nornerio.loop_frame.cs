/*
 * Sets up the nornerio.loop-frame namespace at startup and defines the compiled functions of its
 * public API as AFunction and RestFn classes. SystemBootstrap.Initialize first switches into the
 * namespace, loads its three helper namespaces and records it in *loaded-libs*, then evaluates the
 * numbered top-level expressions one after another. Each function class looks up its Clojure vars
 * once, in static fields, and calls their root values on every invoke, so a var redefined later is
 * picked up. Most functions either take a system as an argument or deref the atom held in
 * default-system. They then hand the work to update-system!, append-system!, reset-system!,
 * subscribe or dispatch!, usually with a key path such as [:query-fns id].
 */
using System;
using clojure.lang;
using RT = clojure.lang.RT;


/// <summary>
/// Namespace setup runs first, so in-ns and the requires are in effect before any numbered
/// expression is evaluated; the rest run strictly in the order written.
/// </summary>
public static class SystemBootstrap
{
    public static void Initialize()
    {
        #region eval
        nornerio.integrated_client.design_expr_19.Evaluate();
        #endregion
        #region eval
        nornerio.loop_frame_expr_3.eval();
        #endregion
        #region eval
        nornerio.loop_frame_expr_4.eval();
        #endregion
        #region eval
        nornerio.loop_frame_expr_5.eval();
        #endregion
        #region eval
        nornerio.loop_frame_expr_6.eval();
        #endregion
        #region eval
        nornerio.loop_frame_expr_7.eval();
        #endregion
        #region eval
        nornerio.loop_frame_expr_8.eval();
        #endregion
        #region eval
        nornerio.loop_frame_expr_9.eval();
        #endregion
        #region eval
        nornerio.loop_frame_expr_10.eval();
        #endregion
        #region eval
        nornerio.loop_frame_expr_11.eval();
        #endregion
        #region eval
        nornerio.loop_frame_expr_12.eval();
        #endregion
        #region eval
        nornerio.loop_frame_expr_13.eval();
        #endregion
    }
}
/// <summary>
/// A zero-argument function that refers clojure.core into the current namespace and requires the
/// system, event and subscribe namespaces under the aliases system, event and subscribe.
/// </summary>
public class NamespaceLoader : AFunction
{
    #region Constant definitions

    #endregion

    #region Vars and thunks

    static Var ReferVar = RT.var("clojure.core", "refer");

    static Var RequireVar = RT.var("clojure.core", "require");

    #endregion

    #region Methods

    public override object invoke()
    {
        // Pushes an empty binding frame around the loading and always pops it in finally, so the
        // thread's binding stack is the same on return whether or not refer or require throws.
        Var.pushThreadBindings(PersistentArrayMap.EMPTY);
        try
        {
            ((IFn)ReferVar.getRawRoot()).invoke(Symbol.intern(null, "clojure.core"));
            // require gets one vector per namespace in the form [namespace :as alias], and its
            // return value becomes this function's result.
            return ((IFn)RequireVar.getRawRoot()).invoke(
                RT.vector(Symbol.intern(null, "nornerio.loop-frame.system"), Keyword.intern(null, "as"), Symbol.intern(null, "system")),
                RT.vector(Symbol.intern(null, "nornerio.loop-frame.event"), Keyword.intern(null, "as"), Symbol.intern(null, "event")),
                RT.vector(Symbol.intern(null, "nornerio.loop-frame.subscribe"), Keyword.intern(null, "as"), Symbol.intern(null, "subscribe")));
        }
        finally
        {
            Var.popThreadBindings();
        }
    }
    #endregion

    #region Arity accessors
    /// <summary>
    /// Only the zero-argument call is supported; any other count reports false.
    /// </summary>
    public override bool HasArity(int n)
    {
        switch (n)
        {
            case 0: return true;
            default: return false;
        }
    }
    #endregion
}

/// <summary>
/// Adds the symbol nornerio.loop-frame to the set in *loaded-libs* using commute, which must run
/// inside a transaction.
/// </summary>
public class RegisterLoopFrameLib : AFunction
{
    #region Constant definitions

    #endregion

    #region Vars and thunks

    static Var CommuteVar = RT.var("clojure.core", "commute");

    static Var ConjVar = RT.var("clojure.core", "conj");

    static Var DerefVar = RT.var("clojure.core", "deref");

    #endregion

    #region Methods

    public override object invoke()
    {
        // deref of the *loaded-libs* var gives the ref it holds, and commute applies conj to that
        // ref; because the value is a set, registering the same symbol twice leaves it unchanged.
        return ((IFn)CommuteVar.getRawRoot()).invoke(((IFn)DerefVar.getRawRoot()).invoke(RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), Symbol.intern(null, "nornerio.loop-frame"));
    }
    #endregion

    #region Arity accessors
    public override bool HasArity(int n)
    {
        switch (n)
        {
            case 0: return true;
            default: return false;
        }
    }
    #endregion
}
namespace nornerio.integrated_client
{
    #region design-expr-19
    public static class design_expr_19
    {
        public static void Evaluate()
        {
            #region Ns
            ((IFn)RT.var("clojure.core", "in-ns").getRawRoot()).invoke(Symbol.intern(null, "nornerio.loop-frame"));
            ((IFn)(new NamespaceLoader())).invoke();
            if (Symbol.intern(null, "nornerio.loop-frame").Equals(Symbol.intern(null, "clojure.core")) == false)
            {
                #region Lock
                // runInTransaction supplies the transaction that commute in RegisterLoopFrameLib
                // needs; calling that function outside a transaction would fail.
                LockingTransaction.runInTransaction(
                (IFn)(new RegisterLoopFrameLib()));
                #endregion
            }
            #endregion
        }
    }
    #endregion

}

/// <summary>
/// A variadic function that takes at least one argument and builds a system through mk-system,
/// always passing the root of dispatch! as mk-system's second argument.
/// </summary>
public class MakeSystemFn : RestFn
{
    #region Constant definitions

    #endregion

    #region Vars and thunks

    static Var MakeSystemVar = RT.var("nornerio.loop-frame.system", "mk-system");

    static Var ApplyVar = RT.var("clojure.core", "apply");

    static Var DispatchVar = RT.var("nornerio.loop-frame.event", "dispatch!");

    static Var MergeSystemMapVar = RT.var("nornerio.loop-frame.system", "merge-system-map");

    #endregion

    #region Methods

    public override object invoke(object args)
    {
        // One-argument path: args goes to mk-system unchanged.
        return ((IFn)MakeSystemVar.getRawRoot()).invoke(args, DispatchVar.getRawRoot());
    }

    public object invokeTyped(object args, ISeq moreArgs)
    {
        // With extra arguments, merge-system-map is applied to all of them first, and its result
        // goes through the one-argument path. For example, a call with a, b and c gives
        // mk-system(merge-system-map(a, b, c), dispatch!).
        return ((IFn)this).invoke(((IFn)ApplyVar.getRawRoot()).invoke(MergeSystemMapVar.getRawRoot(), args, moreArgs));

    }

    /// <summary>
    /// RestFn calls this when there is more than one argument, with everything after the first
    /// gathered into a seq.
    /// </summary>
    public override object doInvoke(object args, object moreArgs)
    {
        return invokeTyped(args, (ISeq)moreArgs);
    }
    #endregion

    #region Arity accessors

    public override bool HasArity(int n)
    {
        switch (n)
        {
            case 1: return true;
			default:
				if (n < 1) return false;  // variadic arity or less
				return true;
        }
    }

    /// <summary>
    /// One argument is required; RestFn gathers any arguments past it into the rest seq.
    /// </summary>
    public override int getRequiredArity()
	{
		return 1;
	}
    #endregion
}

/// <summary>
/// Returns whatever system/db gives for the system it is passed; this uses the db var in the system
/// namespace.
/// </summary>
public class GetSystemDb : AFunction
{
    #region Constant definitions

    #endregion

    #region Vars and thunks

    static Var DbVar = RT.var("nornerio.loop-frame.system", "db");

    #endregion

    #region Methods

    public override object invoke(object system)
    {
        return ((IFn)DbVar.getRawRoot()).invoke(system);
    }
    #endregion

    #region Arity accessors
    public override bool HasArity(int n)
    {
        switch (n)
        {
            case 1: return true;
            default: return false;
        }
    }
    #endregion
}

public class DispatchEvent : AFunction
{
    #region Constant definitions

    #endregion

    #region Vars and thunks

    static Var DispatchVar = RT.var("nornerio.loop-frame.event", "dispatch!");

    #endregion

    #region Methods

    /// <summary>
    /// Passes the system and the event straight to dispatch! and returns its result.
    /// </summary>
    public override object invoke(object system, object @event)
    {
        return ((IFn)DispatchVar.getRawRoot()).invoke(system, @event);
    }
    #endregion

    #region Arity accessors

    public override bool HasArity(int n)
    {
        switch (n)
        {
            case 2: return true;
            default: return false;
        }
    }
    #endregion
}

public class AppendEventFns : AFunction
{
    #region Constant definitions

    static readonly Keyword EventFnsKey = Keyword.intern(null, "event-fns");


    #endregion

    #region Vars and thunks

    static Var AppendSystemVar = RT.var("nornerio.loop-frame.system", "append-system!");

    #endregion

    #region Methods

    /// <summary>
    /// Adds f to the event fns of eventId (beside any already there); gives the fn that takes it
    /// out again.
    /// </summary>
    public override object invoke(object system, object eventId, object f)
    {
        // The path vector is [:event-fns eventId]. Both the work and the return value come from
        // append-system!.
        return ((IFn)AppendSystemVar.getRawRoot()).invoke(system, RT.vector(EventFnsKey, eventId), f);
    }
    #endregion

    #region Arity accessors
    public override bool HasArity(int n)
    {
        switch (n)
        {
            case 3: return true;
            default: return false;
        }
    }
    #endregion
}

/// <summary>
/// Stores f under the path [:effect-fns effectKey] through update-system!. UpdateQueryFns does the
/// same under [:query-fns queryId].
/// </summary>
public class UpdateEffectFns : AFunction
{
    #region Constant definitions

    static readonly Keyword EffectFnsKey = Keyword.intern(null, "effect-fns");


    #endregion

    #region Vars and thunks

    static Var UpdateSystemVar = RT.var("nornerio.loop-frame.system", "update-system!");

    #endregion

    #region Methods

    public override object invoke(object system, object effectKey, object f)
    {
        return ((IFn)UpdateSystemVar.getRawRoot()).invoke(system, RT.vector(EffectFnsKey, effectKey), f);
    }
    #endregion

    #region Arity accessors
    public override bool HasArity(int n)
    {
        switch (n)
        {
            case 3: return true;
            default: return false;
        }
    }
    #endregion
}

public class UpdateQueryFns : AFunction
{
    #region Constant definitions

    static readonly Keyword QueryFnsKey = Keyword.intern(null, "query-fns");


    #endregion

    #region Vars and thunks

    static Var UpdateSystemVar = RT.var("nornerio.loop-frame.system", "update-system!");

    #endregion

    #region Methods

    public override object invoke(object system, object queryId, object f)
    {
        return ((IFn)UpdateSystemVar.getRawRoot()).invoke(system, RT.vector(QueryFnsKey, queryId), f);
    }
    #endregion

    #region Arity accessors
    public override bool HasArity(int n)
    {
        switch (n)
        {
            case 3: return true;
            default: return false;
        }
    }
    #endregion
}

/// <summary>
/// The root of default-system holds an atom. reset! replaces the atom's content with system and
/// returns the new value.
/// </summary>
public class ResetDefaultSystem : AFunction
{
    #region Constant definitions

    #endregion

    #region Vars and thunks

    static Var ResetVar = RT.var("clojure.core", "reset!");

    static Var DefaultSystemVar = RT.var("nornerio.loop-frame", "default-system");

    #endregion

    #region Methods

    public override object invoke(object system)
    {
        return ((IFn)ResetVar.getRawRoot()).invoke(DefaultSystemVar.getRawRoot(), system);
    }
    #endregion

    #region Arity accessors
    public override bool HasArity(int n)
    {
        switch (n)
        {
            case 1: return true;
            default: return false;
        }
    }
    #endregion
}

/// <summary>
/// With one argument it works on the system held in default-system; with two, it works on the
/// system it is passed.
/// </summary>
public class SubscribeReactions : AFunction
{
    #region Constant definitions

    static readonly Keyword ReactionsKey = Keyword.intern(null, "reactions");


    #endregion

    #region Vars and thunks

    static Var UpdateSystemVar = RT.var("nornerio.loop-frame.system", "update-system!");

    static Var DefaultSystemVar = RT.var("nornerio.loop-frame", "default-system");

    static Var DerefVar = RT.var("clojure.core", "deref");

    static Var SubscribeVar = RT.var("nornerio.loop-frame.subscribe", "subscribe");

    #endregion

    #region Methods

    public override object invoke(object id)
    {
        // Derefs the default-system atom at call time and delegates to the two-argument method, so
        // a later ResetDefaultSystem is seen by the next call.
        return ((IFn)this).invoke(((IFn)DerefVar.getRawRoot()).invoke(DefaultSystemVar.getRawRoot()), id);
    }

    /// <summary>
    /// The reaction of query id in the system, kept under [:reactions id] so later calls share it.
    /// </summary>
    public override object invoke(object system, object id)
    {
        // subscribe runs on every call. Its result is written under [:reactions id] through
        // update-system! before it is returned.
        object reaction = ((IFn)SubscribeVar.getRawRoot()).invoke(system, id);
        ((IFn)UpdateSystemVar.getRawRoot()).invoke(system, RT.vector(ReactionsKey, id), reaction);
        return reaction;
    }
    #endregion

    #region Arity accessors

    public override bool HasArity(int n)
    {
        switch (n)
        {
            case 1: return true;
            case 2: return true;
            default: return false;
        }
    }
    #endregion
}

/// <summary>
/// A combining function for merge-with. When the existing value x is a map, y is merged into it
/// with the shallow merge; otherwise y replaces x.
/// </summary>
public class MergeIfMap : AFunction
{
    #region Constant definitions

    #endregion

    #region Vars and thunks

    static Var MapPredicateVar = RT.var("clojure.core", "map?");

    static Var MergeVar = RT.var("clojure.core", "merge");

    #endregion

    #region Methods

    public override object invoke(object x, object y)
    {
        object isMap = ((IFn)MapPredicateVar.getRawRoot()).invoke(x);
        var test = isMap;
        // This is Clojure truthiness: any value except null and false counts as true.
        // ResetReactions uses the same test.
        if (((!((test is bool) && !((bool)test))) && ((test is bool) || test != null)))
        {
            // For x {:tab 1 :open true} and y {:tab 2}, the result is {:tab 2 :open true}, because
            // keys of y win.
            return ((IFn)MergeVar.getRawRoot()).invoke(x, y);
        }
        else
        {
            // When x is not a map, for example 1, y is returned and x is dropped.
            return y;
        }
    }
    #endregion

    #region Arity accessors
    public override bool HasArity(int n)
    {
        switch (n)
        {
            case 2: return true;
            default: return false;
        }
    }
    #endregion
}

public class SpanMerge : AFunction
{
    #region Constant definitions

    static readonly Keyword StartLineKey = Keyword.intern(null, "start-line");

    static readonly Keyword SourceSpanKey = Keyword.intern(null, "source-span");

    static readonly Keyword DbKey = Keyword.intern(null, "db");

    static readonly Keyword EndColumnKey = Keyword.intern(null, "end-column");

    static readonly Keyword ColumnKey = Keyword.intern(null, "column");

    static readonly Keyword LineKey = Keyword.intern(null, "line");

    static readonly Keyword EndLineKey = Keyword.intern(null, "end-line");

    static readonly Keyword StartColumnKey = Keyword.intern(null, "start-column");


    #endregion

    #region Vars and thunks

    static Var UpdateSystemVar = RT.var("nornerio.loop-frame.system", "update-system!");

    static Var DefaultSystemVar = RT.var("nornerio.loop-frame", "default-system");

    static Var MapPredicateVar = RT.var("clojure.core", "map?");

    static Var DerefVar = RT.var("clojure.core", "deref");

    /// <summary>
    /// This db var is looked up in nornerio.loop-frame itself, unlike GetSystemDb, which uses the
    /// system namespace.
    /// </summary>
    static Var DbVar = RT.var("nornerio.loop-frame", "db");

    static Var MergeWithVar = RT.var("clojure.core", "merge-with");

    static Var MergeVar = RT.var("clojure.core", "merge");

    #endregion

    #region Methods

    /// <summary>
    /// Merges m into the default system's :db, maps inside maps merged too, other values replaced.
    /// </summary>
    public override object invoke(object m)
    {
        // The default system is read once. Its db and the update-system! call both use this same
        // snapshot.
        object system = ((IFn)DerefVar.getRawRoot()).invoke(DefaultSystemVar.getRawRoot());
        object db = ((IFn)DbVar.getRawRoot()).invoke(system);
        // With db {:ui {:tab 1 :open true} :n 1} and m {:ui {:tab 2} :n 5}, the new :db is {:ui
        // {:tab 2 :open true} :n 5}. Only one level is combined: a map nested inside :ui in m
        // replaces the one in db.
        return ((IFn)UpdateSystemVar.getRawRoot()).invoke(system, RT.vector(DbKey), ((IFn)MergeWithVar.getRawRoot()).invoke(new MergeIfMap(), db, m));
    }
    #endregion

    #region Arity accessors

    public override bool HasArity(int n)
    {
        switch (n)
        {
            case 1: return true;
            default: return false;
        }
    }
    #endregion
}

/// <summary>
/// Recomputes query fns and reactions for id in the default system and installs the result. It
/// returns null when default-system holds null or false, or when update-query-fns-and-reactions
/// returns null or false.
/// </summary>
public class ResetReactions : AFunction
{
    #region Constant definitions

    #endregion

    #region Vars and thunks

    static Var UpdateQueryAndReactionsVar = RT.var("nornerio.loop-frame.subscribe", "update-query-fns-and-reactions");

    static Var ResetSystemVar = RT.var("nornerio.loop-frame.system", "reset-system!");

    static Var DefaultSystemVar = RT.var("nornerio.loop-frame", "default-system");

    static Var DerefVar = RT.var("clojure.core", "deref");

    #endregion

    #region Methods

    public override object invoke(object id)
    {
        object current = ((IFn)DerefVar.getRawRoot()).invoke(DefaultSystemVar.getRawRoot());
        var systemTest = current;
        if (((!((systemTest is bool) && !((bool)systemTest))) && ((systemTest is bool) || systemTest != null)))
        {
            object system = systemTest;
            // The recomputation gets the same system snapshot that is later passed to
            // reset-system! as the old system.
            object updated = ((IFn)UpdateQueryAndReactionsVar.getRawRoot()).invoke(system, id);
            var updatedTest = updated;
            if (((!((updatedTest is bool) && !((bool)updatedTest))) && ((updatedTest is bool) || updatedTest != null)))
            {
                object newSystem = updatedTest;
                // reset-system! receives both the old and the new system, and its result becomes
                // the return value.
                return ((IFn)ResetSystemVar.getRawRoot()).invoke(system, newSystem);
            }
            else
            {
                return null;
            }
        }
        else
        {
            return null;
        }
    }
    #endregion

    #region Arity accessors

    public override bool HasArity(int n)
    {
        switch (n)
        {
            case 1: return true;
            default: return false;
        }
    }
    #endregion
}
