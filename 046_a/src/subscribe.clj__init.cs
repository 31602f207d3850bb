/*
 * Loads a namespace whose reactions cache a query function's result over a dereferenceable source,
 * recomputing only when the dereferenced value is no longer equal to the last one seen. Loading
 * switches to the namespace, refers clojure.core, imports IDeref and records the namespace in
 * *loaded-libs* inside a transaction. The system is a dereferenceable holder of a state map with
 * :query-fns, :reactions and :context. A lookup returns the cached reaction for a query id or
 * builds one, and a subscription step merges new query fns and rebuilds reactions whose fn
 * changed. Vars are resolved once per class and their roots read on each call.
 */
using System;
using System.Reflection.Emit;
using clojure.lang;

namespace nornerio
{
    public static class loop_frame_expr_2
    {
        /// <summary>
        /// Order matters: in-ns sets the current namespace first, and CoreReferImporter then refers
        /// and imports into whatever namespace is current.
        /// </summary>
        public static void eval()
        {
            ((IFn)RT.var((string)"clojure.core", (string)"in-ns").getRawRoot()).invoke((object)Symbol.intern((string)"nornerio.loop-frame.subscribe"));
            ((IFn)(object)new CoreReferImporter()).invoke();
            Object result;
            // The two interned symbols differ, so the registration branch is the one taken; result
            // is null on both paths.
            if (!Symbol.intern((string)"nornerio.loop-frame.subscribe").Equals((object)Symbol.intern((string)"clojure.core")))
            {
                // commute only works inside a transaction, so LoadedLibsRegistrar is run through
                // runInTransaction rather than invoked directly; outside one, commute throws.
                LockingTransaction.runInTransaction((IFn)(object)new LoadedLibsRegistrar());
                result = null;
            }
            else
                result = null;
        }
    }
}

/// <summary>
/// Zero-argument function that refers all of clojure.core into the current namespace and imports
/// IDeref there, returning the imported type.
/// </summary>
public class CoreReferImporter : AFunction, Magic.Function<Type>
{
    public System.Type invokeTyped()
    {
        // The finally pops this frame even if refer or the import throws, keeping the thread's
        // binding stack balanced.
        Var.pushThreadBindings((Associative)PersistentArrayMap.EMPTY);
        try
        {
            ((IFn)ReferVar.getRawRoot()).invoke((object)Symbol.intern((string)null, (string)"clojure.core"));
            return Compiler.CurrentNamespace.importClass(typeof(IDeref));
        }
        finally
        {
            Var.popThreadBindings();
        }
    }

    public override Object invoke()
    {
        return (Object) invokeTyped();
    }

    public override bool HasArity(int arity)
    {
        if (arity != 0)
            return false;
        return true;
    }

    /// <summary>
    /// The refer Var is looked up once; its root is read on every invoke, so a rebound root is
    /// picked up.
    /// </summary>
    static CoreReferImporter()
    {
        ReferVar = RT.var((string)"clojure.core", (string)"refer");
    }

    internal static Var ReferVar;
}

/// <summary>
/// Zero-argument function, run inside a transaction, that adds the namespace symbol to
/// clojure.core's *loaded-libs*.
/// </summary>
public class LoadedLibsRegistrar : AFunction
{
    public override Object invoke()
    {
        // Dereferencing the *loaded-libs* Var yields its ref, and commute applies conj with the
        // symbol; conj on a set leaves it unchanged when the symbol is already present, so loading
        // twice adds no duplicate.
        return ((IFn)CommuteVar.getRawRoot()).invoke((object)((IFn)DerefVar.getRawRoot()).invoke((object)RT.var((string)"clojure.core", (string)"*loaded-libs*")), ConjVar.getRawRoot(), (object)Symbol.intern((string)null, (string)"nornerio.loop-frame.subscribe"));
    }

    public override bool HasArity(int arity)
    {
        if (arity != 0)
            return false;
        return true;
    }

    static LoadedLibsRegistrar()
    {
        DerefVar = RT.var((string)"clojure.core", (string)"deref");
        CommuteVar = RT.var((string)"clojure.core", (string)"commute");
        ConjVar = RT.var((string)"clojure.core", (string)"conj");
    }

    internal static Var CommuteVar;

    internal static Var ConjVar;

    internal static Var DerefVar;
}

namespace nornerio.loop_frame.subscribe
{
    /// <summary>
    /// deref returns ComputeFn applied to the source's current value, reusing LastResult while that
    /// value stays = to LastSource.
    /// </summary>
    public class reaction : IDeref, IType
    {
        public readonly Object source;

        public readonly Object ComputeFn;

        public Object LastSource;

        public Object LastResult;

        public Object deref()
        {
            // Example: source holds {:n 1} and LastSource is the :not-init keyword, so = is false
            // and ComputeFn runs on {:n 1}; a second deref with {:n 1} still held finds them equal
            // and returns the cached result without calling ComputeFn.
            Object current = ((IFn)DerefVar.getRawRoot()).invoke((object)this.source);
            Object unchanged = ((IFn)EqualVar.getRawRoot()).invoke((object)current, (object)this.LastSource);
            Object value;
            // Clojure truthiness: only nil and Boolean false count as false; the same test recurs
            // throughout.
            if (!(unchanged is Boolean ? (Boolean)unchanged : (unchanged != null)))
            {
                // If ComputeFn throws, neither cache field is written, so the next deref makes the
                // same comparison and retries.
                Object computed = ((IFn)this.ComputeFn).invoke((object)current);
                this.LastResult = computed;
                this.LastSource = current;
                value = (object)computed;
            }
            else
                value = this.LastResult;
            return value;
        }

        /// <summary>
        /// If lastSource equals the source's first dereferenced value, the first deref returns
        /// lastResult without computing.
        /// </summary>
        public reaction(Object source, Object computeFn, Object lastSource, Object lastResult)
        {
            this.source = source;
            this.ComputeFn = computeFn;
            this.LastSource = lastSource;
            this.LastResult = lastResult;
        }

        static reaction()
        {
            EqualVar = RT.var((string)"clojure.core", (string)"=");
            DerefVar = RT.var((string)"clojure.core", (string)"deref");
            FileKey = Keyword.intern((string)null, (string)"file");
            RettagKey = Keyword.intern((string)null, (string)"rettag");
            ArglistsKey = Keyword.intern((string)null, (string)"arglists");
            DocKey = Keyword.intern((string)null, (string)"doc");
        }

        internal static Keyword FileKey;

        internal static Keyword RettagKey;

        internal static Keyword ArglistsKey;

        internal static Keyword DocKey;

        internal static Var EqualVar;

        internal static Var DerefVar;
    }
}

/// <summary>
/// Positional constructor taking source, compute fn, last source and last result in that order;
/// only arity four is accepted.
/// </summary>
public class ReactionConstructor : AFunction, Magic.Function<nornerio.loop_frame.subscribe.reaction, Object, Object, Object, Object>
{
    public nornerio.loop_frame.subscribe.reaction invokeTyped(Object source, Object fn, Object lastSource, Object lastResult)
    {
        return new nornerio.loop_frame.subscribe.reaction(source, fn, lastSource, lastResult);
    }

    public override Object invoke(Object source, Object fn, Object lastSource, Object lastResult)
    {
        return (Object) invokeTyped(source, fn, lastSource, lastResult);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 4)
            return false;
        return true;
    }
}

/// <summary>
/// Default factory: the system itself becomes the reaction's source, so the query fn is applied to
/// the dereferenced system state.
/// </summary>
public class ReactionDefaultFactory : AFunction
{
    public override Object invoke(Object system, Object queryFn, Object unusedArg)
    {
        // The query id is not passed on. LastSource starts as the namespaced :not-init keyword
        // with a nil result, so the first deref computes unless the system holds exactly that
        // keyword.
        return ((IFn)ReactionConstructorVar.getRawRoot()).invoke((object)system, (object)queryFn, (object)NotInitKey, (object)null);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 3)
            return false;
        return true;
    }

    static ReactionDefaultFactory()
    {
        ReactionConstructorVar = RT.var("nornerio.loop-frame.subscribe", "->reaction");
        NotInitKey = Keyword.intern("nornerio.loop-frame.subscribe", "not-init");
    }

    internal static Keyword NotInitKey;

    internal static Var ReactionConstructorVar;
}

public class ReactionSpecBuilder : AFunction
{
    /// <summary>
    /// A new reaction of the query fn under queryId, made by the context's :make-reaction or by
    /// make-reaction-default; a query id without a fn is an :invalid-query-id error.
    /// </summary>
    public override Object invoke(Object system, Object queryFns, Object queryId, Object context)
    {
        // A context given as a seq of alternating keys and values is turned into a hash map, e.g.
        // (:make-reaction f) becomes {:make-reaction f}; a map or nil is used as is.
        Object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(context);
        Object contextMap = (isSeq is Boolean ? (Boolean)isSeq : (isSeq != null)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((object)(ISeq)context)) : context;
        Object makeReaction = RT.@get(contextMap, (object)MakeReactionKey);
        Object queryFn = RT.@get(queryFns, queryId);
        Object isFn = ((IFn)IfnPredicateVar.getRawRoot()).invoke(queryFn);
        // ifn? accepts any invokable value, including keywords, maps and sets, while nil, which
        // RT.get returns for an unknown id, fails. The check runs before the factory is chosen, so
        // a custom factory never receives an unknown query id.
        if (!(isFn is Boolean ? (Boolean)isFn : (isFn != null)))
            throw (Exception)((IFn)ExInfoVar.getRawRoot()).invoke("invalid query id", RT.mapUniqueKeys(ReasonKey, InvalidQueryIdKey, QueryIdKey, queryId));
        // A :make-reaction of nil or false falls back to the root of make-reaction-default;
        // factories get system, query fn and query id in that order.
        Object factory = makeReaction != null && !(makeReaction is Boolean && !(Boolean)makeReaction) ? makeReaction : MakeReactionDefaultVar.getRawRoot();
        return ((IFn)factory).invoke(system, queryFn, queryId);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 4)
            return false;
        return true;
    }

    static ReactionSpecBuilder()
    {
        MakeReactionDefaultVar = RT.var("nornerio.loop-frame.subscribe", "make-reaction-default");
        IfnPredicateVar = RT.var("clojure.core", "ifn?");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        ExInfoVar = RT.var("clojure.core", "ex-info");
        SeqVar = RT.var("clojure.core", "seq");
        MakeReactionKey = Keyword.intern((string)null, "make-reaction");
        QueryIdKey = Keyword.intern((string)null, "query-id");
        ReasonKey = Keyword.intern((string)null, "reason");
        InvalidQueryIdKey = Keyword.intern((string)null, "invalid-query-id");
    }

    internal static Keyword MakeReactionKey;

    internal static Keyword QueryIdKey;

    internal static Keyword ReasonKey;

    internal static Keyword InvalidQueryIdKey;

    internal static Var MakeReactionDefaultVar;

    internal static Var IfnPredicateVar;

    internal static Var SeqPredicateVar;

    internal static Var ExInfoVar;

    internal static Var SeqVar;
}

/// <summary>
/// Returns the reaction cached under queryId in :reactions, otherwise one built by
/// make-new-reaction from :query-fns and :context of the same state snapshot.
/// </summary>
public class ReactionLookup : AFunction
{
    public override Object invoke(Object system, Object queryId)
    {
        Object state = ((IFn)DerefVar.getRawRoot()).invoke(system);
        Object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(state);
        Object stateMap = (isSeq is Boolean ? (Boolean)isSeq : (isSeq != null)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((object)(ISeq)state)) : state;
        Object queryFns = RT. @get(stateMap, (object)QueryFnsKey);
        Object reactions = RT. @get(stateMap, (object)ReactionsKey);
        Object context = RT. @get(stateMap, (object)ContextKey);
        Object existing = RT. @get(reactions, queryId);
        Object existingTest = existing;
        Object result;
        // A cached entry of nil or false counts as absent. A newly built reaction is returned
        // without being written into the state.
        if (!(existing is Boolean ? (Boolean)existingTest : (existingTest != null)))
            result = ((IFn)MakeNewReactionVar.getRawRoot()).invoke(system, queryFns, queryId, context);
        else
        {
            Object found = (Object)existing;
            result = found;
        }
        return result;
    }

    public override bool HasArity(int arity)
    {
        if (arity != 2)
            return false;
        return true;
    }

    static ReactionLookup()
    {
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        DerefVar = RT.var("clojure.core", "deref");
        MakeNewReactionVar = RT.var("nornerio.loop-frame.subscribe", "make-new-reaction");
        SeqVar = RT.var("clojure.core", "seq");
        ContextKey = Keyword.intern((string)null, "context");
        QueryFnsKey = Keyword.intern((string)null, "query-fns");
        ReactionsKey = Keyword.intern((string)null, "reactions");
    }

    internal static Keyword ContextKey;

    internal static Keyword QueryFnsKey;

    internal static Keyword ReactionsKey;

    internal static Var SeqPredicateVar;

    internal static Var DerefVar;

    internal static Var MakeNewReactionVar;

    internal static Var SeqVar;
}

/// <summary>
/// Filter predicate over new query-fn entries: true when an id's fn is not= to the one in Lookup,
/// which the caller sets to the current :query-fns.
/// </summary>
public class ReactionChangedCheck : AFunction, Magic.Function<Boolean, Object>
{
    public Boolean invokeTyped(Object entry)
    {
        Object pair = entry;
        // nth with a nil default yields nil for a missing position instead of throwing.
        Object queryId = ((IFn)NthVar.getRawRoot()).invoke((object)pair, (object)0L, (object)null);
        Object reactionValue = ((IFn)NthVar.getRawRoot()).invoke((object)pair, (object)1L, (object)null);
        // An id absent from Lookup compares against nil, so any non-nil fn counts as changed.
        // Example: Lookup {:a f}; entry [:a f] gives false, [:b g] gives true. Functions compare
        // by identity, so an equivalent but newly created fn counts as changed.
        Object changed = ((IFn)NotEqVar.getRawRoot()).invoke((object)reactionValue, (object)RT. @get(this.Lookup, (object)queryId));
        return changed is Boolean ? (Boolean)changed : (changed != null);
    }

    public override Object invoke(Object entry)
    {
        return invokeTyped(entry) ? Magic.Constants.True : Magic.Constants.False;
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
            return false;
        return true;
    }

    static ReactionChangedCheck()
    {
        NthVar = RT.var("clojure.core", "nth");
        NotEqVar = RT.var("clojure.core", "not=");
    }

    internal static Var NthVar;

    internal static Var NotEqVar;
    internal Object Lookup;
}

/// <summary>
/// Maps a query id to an [id reaction] pair built through make-new-reaction with the captured
/// system, query fns and context, which the caller sets before mapping.
/// </summary>
public class NewReactionEntryFactory : AFunction
{
    public APersistentVector invokeTyped(Object qid)
    {
        return (APersistentVector)(Object) RT.vector((Object)qid, ((IFn)MakeNewReactionVar.getRawRoot()).invoke(this.system, this.QueryFns, qid, this.context));
    }

    public override Object invoke(Object qid)
    {
        return (Object) invokeTyped(qid);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
            return false;
        return true;
    }

    static NewReactionEntryFactory()
    {
        MakeNewReactionVar = RT.var("nornerio.loop-frame.subscribe", "make-new-reaction");
    }

    internal static Var MakeNewReactionVar;
    internal Object system;
    internal Object QueryFns;

    internal Object context;
}

/// <summary>
/// True when the captured reactions map has the id as a key, even if its value is nil.
/// </summary>
public class ReactionExistsCheck : AFunction
{
    public override Object invoke(Object qid)
    {
        return ((IFn)ContainsVar.getRawRoot()).invoke(this.reactions, qid);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
            return false;
        return true;
    }

    static ReactionExistsCheck()
    {
        ContainsVar = RT.var("clojure.core", "contains?");
    }

    internal static Var ContainsVar;
    internal Object reactions;
}

public class ReactionSubscriptionSpec : AFunction
{
    /// <summary>
    /// The system state with newQueryFns merged into :query-fns and a new reaction for each
    /// changed query id that already had one; nil when no query fn changed.
    /// </summary>
    public override Object invoke(Object system, Object newQueryFns)
    {
        Object state = ((IFn)DerefVar.getRawRoot()).invoke(system);
        Object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(state);
        Object stateMap = (isSeq is Boolean ? (Boolean)isSeq : (isSeq != null)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((object)(ISeq)state)) : state;
        Object queryFns = RT.@get(stateMap, (object)QueryFnsKey);
        Object reactions = RT.@get(stateMap, (object)ReactionsKey);
        Object context = RT.@get(stateMap, (object)ContextKey);
        ReactionChangedCheck changedCheck = new ReactionChangedCheck();
        changedCheck.Lookup = queryFns;
        // not-empty turns an empty filter result into nil, the early-return signal; Lookup is set
        // first because filter reads it while not-empty realizes the first element.
        Object changed = ((IFn)NotEmptyVar.getRawRoot()).invoke(((IFn)FilterVar.getRawRoot()).invoke(changedCheck, newQueryFns));
        if (changed == null)
            return null;
        // merge lets newQueryFns win on any duplicate id.
        Object mergedQueryFns = ((IFn)MergeVar.getRawRoot()).invoke(queryFns, newQueryFns);
        ReactionExistsCheck existsCheck = new ReactionExistsCheck();
        existsCheck.reactions = reactions;
        // Only changed ids that already have a reaction are rebuilt; a changed id without one just
        // gets its fn merged.
        Object renewed = ((IFn)FilterVar.getRawRoot()).invoke(existsCheck, ((IFn)MapVar.getRawRoot()).invoke(FirstVar.getRawRoot(), changed));
        NewReactionEntryFactory entryFactory = new NewReactionEntryFactory();
        entryFactory.system = system;
        // The merged fns are captured so each renewed reaction is built from the new fn.
        entryFactory.QueryFns = mergedQueryFns;
        entryFactory.context = context;
        // Example: :reactions {:a r1, :c r3}, :query-fns {:a f, :c h}, newQueryFns {:a f2, :b g}.
        // Both new ids changed, but only :a has a reaction, so newReactions is {:a r1'} and the
        // result holds :query-fns {:a f2, :b g, :c h} and :reactions {:a r1', :c r3}.
        Object newReactions = ((IFn)IntoVar.getRawRoot()).invoke(PersistentArrayMap.EMPTY, ((IFn)MapVar.getRawRoot()).invoke(entryFactory, renewed));
        // assoc returns a new state value; nothing here stores it back into system, so applying it
        // is left to the caller.
        return ((IFn)AssocVar.getRawRoot()).invoke(state, QueryFnsKey, mergedQueryFns, ReactionsKey, ((IFn)MergeVar.getRawRoot()).invoke(reactions, newReactions));
    }

    public override bool HasArity(int arity)
    {
        if (arity != 2)
            return false;
        return true;
    }

    static ReactionSubscriptionSpec()
    {
        ContainsVar = RT.var("clojure.core", "contains?");
        NthVar = RT.var("clojure.core", "nth");
        FilterVar = RT.var("clojure.core", "filter");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        MapVar = RT.var("clojure.core", "map");
        NotEmptyVar = RT.var("clojure.core", "not-empty");
        DerefVar = RT.var("clojure.core", "deref");
        MakeNewReactionVar = RT.var("nornerio.loop-frame.subscribe", "make-new-reaction");
        IntoVar = RT.var("clojure.core", "into");
        FirstVar = RT.var("clojure.core", "first");
        AssocVar = RT.var("clojure.core", "assoc");
        SeqVar = RT.var("clojure.core", "seq");
        MergeVar = RT.var("clojure.core", "merge");
        NotEqVar = RT.var("clojure.core", "not=");
        StartLineKey = Keyword.intern((string)null, "start-line");
        SourceSpanKey = Keyword.intern((string)null, "source-span");
        EndColumnKey = Keyword.intern((string)null, "end-column");
        ColumnKey = Keyword.intern((string)null, "column");
        LineKey = Keyword.intern((string)null, "line");
        EndLineKey = Keyword.intern((string)null, "end-line");
        StartColumnKey = Keyword.intern((string)null, "start-column");
        ContextKey = Keyword.intern((string)null, "context");
        QueryFnsKey = Keyword.intern((string)null, "query-fns");
        ReactionsKey = Keyword.intern((string)null, "reactions");
    }

    internal static Keyword StartLineKey;

    internal static Keyword SourceSpanKey;

    internal static Keyword EndColumnKey;

    internal static Keyword ColumnKey;

    internal static Keyword LineKey;

    internal static Keyword EndLineKey;

    internal static Keyword StartColumnKey;

    internal static Keyword ContextKey;

    internal static Keyword QueryFnsKey;

    internal static Keyword ReactionsKey;

    internal static Var ContainsVar;

    internal static Var NthVar;

    internal static Var FilterVar;

    internal static Var SeqPredicateVar;

    internal static Var MapVar;

    internal static Var NotEmptyVar;

    internal static Var DerefVar;

    internal static Var MakeNewReactionVar;

    internal static Var IntoVar;

    internal static Var FirstVar;

    internal static Var AssocVar;

    internal static Var SeqVar;

    internal static Var MergeVar;

    internal static Var NotEqVar;
}

/// <summary>
/// Runs loop_frame_expr_2 first, which sets the current namespace, refers clojure.core and imports
/// IDeref, then the subscribe_expr steps in numeric order.
/// </summary>
public static class SubscriptionBootstrap
{
    public static void Initialize()
    {
        nornerio.loop_frame_expr_2.eval();
        nornerio.loop_frame.subscribe_expr_0.eval();
        nornerio.loop_frame.subscribe_expr_1.eval();
        nornerio.loop_frame.subscribe_expr_2.eval();
        nornerio.loop_frame.subscribe_expr_3.eval();
        nornerio.loop_frame.subscribe_expr_4.eval();
    }
}
