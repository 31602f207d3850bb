/*
 * Sets up a Clojure namespace for sync events at runtime. It enters the namespace, refers
 * clojure.core and records the namespace in *loaded-libs*, then binds a dispatch function and
 * three multimethods that dispatch on it, each with a :default method. The dispatch value is the
 * :op-id inside an event's :from-effect map. The api-effect default wraps the response as a new
 * event whose :event-id is that op-id, and the other two defaults return nil. Initialize runs the
 * steps in a fixed order because later steps read Var roots that earlier steps bind.
 */
using System;

public static class ClojureBootstrap
{
    /// <summary>
    /// The order is required: event_expr_1, 4 and 6 build their MultiFn from the root of
    /// dispatch-key, so event_expr_0 must run before them. event_expr_3, 5 and 7 cast a Var root to
    /// MultiFn, which works only after event_expr_1, 4 and 6 have bound that root.
    /// </summary>
    public static void Initialize()
    {
        // Runs first, so the namespace is entered and listed in *loaded-libs* before any of its
        // Vars are defined.
        nornerio.data_sync_expr_1.Evaluate();
        nornerio.data_sync.event_expr_0.eval();
        nornerio.data_sync.event_expr_1.Evaluate();
        nornerio.data_sync.event_expr_2.eval();
        nornerio.data_sync.event_expr_3.Evaluate();
        nornerio.data_sync.event_expr_4.Evaluate();
        nornerio.data_sync.event_expr_5.Evaluate();
        nornerio.data_sync.event_expr_6.Evaluate();
        nornerio.data_sync.event_expr_7.Evaluate();
    }
}

/// <summary>
/// Zero-argument function that calls clojure.core/refer with the symbol clojure.core, so the core
/// Vars become visible in the current namespace; it returns null.
/// </summary>
public class ReferCoreFunction : clojure.lang.AFunction
{
    /// <summary>
    /// Resolved once in the static constructor, but getRawRoot is read on every call, so a rebound
    /// root takes effect.
    /// </summary>
    internal static clojure.lang.Var ReferVar;

    static ReferCoreFunction()
    {
		ReferVar = clojure.lang.RT.var("clojure.core", "refer");
	}

    public ReferCoreFunction()
    {
    }

    public override object invoke()
    {
        // Gives refer its own binding frame; the finally block pops it even if refer throws,
        // keeping push and pop paired.
        clojure.lang.Var.pushThreadBindings(clojure.lang.PersistentArrayMap.EMPTY);
        try
        {           
            ((clojure.lang.IFn)ReferVar.getRawRoot()).invoke(clojure.lang.Symbol.intern((string)null, "clojure.core"));
            return null;
        }
        finally
        {
            clojure.lang.Var.popThreadBindings();
        }
    }

    public override bool HasArity(int arity)
    {
        if (arity != 0) return false;
        return true;
    }
}

public class LoadedLibsCommuteFunction: clojure.lang.AFunction
{
    internal static clojure.lang.Var DerefVar;
    internal static clojure.lang.Var CommuteVar;
    internal static clojure.lang.Var ConjVar;

    static LoadedLibsCommuteFunction()
    {
        DerefVar = clojure.lang.RT.var("clojure.core", "deref");
        CommuteVar = clojure.lang.RT.var("clojure.core", "commute");
        ConjVar = clojure.lang.RT.var("clojure.core", "conj");
    }

    public LoadedLibsCommuteFunction()
    {
    }

    public override object invoke()
    {
        // Deref of the Var yields the ref, and commute applies conj to it. commute only works
        // inside a transaction, which is why the caller runs this through runInTransaction. The
        // result is the updated set.
        return ((clojure.lang.IFn)CommuteVar.getRawRoot()).invoke(((clojure.lang.IFn)DerefVar.getRawRoot()).invoke(clojure.lang.RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), clojure.lang.Symbol.intern((string)null, "nornerio.data-sync.event"));
    }

    public override bool HasArity(int arity)
    {
        if (arity != 0) return false;
        return true;
    }
}

namespace nornerio {
            public static class data_sync_expr_1 {
            public static void Evaluate() {
                ((clojure.lang.IFn)clojure.lang.RT.@var("clojure.core", "in-ns").getRawRoot()).invoke(clojure.lang.Symbol.intern((string)null, "nornerio.data-sync.event"));
                // in-ns on the line above has made nornerio.data-sync.event the current namespace,
                // so refer acts on that namespace.
                new ReferCoreFunction().invoke();
                // Registration is skipped only when the namespace is clojure.core itself. The two
                // names compared here differ, so the commute always runs.
                if (!clojure.lang.Symbol.intern((string)null, "nornerio.data-sync.event").Equals(clojure.lang.Symbol.intern((string)null, "clojure.core")))
                {
                    clojure.lang.LockingTransaction.runInTransaction(new LoadedLibsCommuteFunction());
                }
            }
            }
    }

/// <summary>
/// Dispatch function that returns (:op-id (:from-effect event)) and ignores system. For example,
/// {:from-effect {:op-id :fetch}} gives :fetch, while an event without :from-effect, or a nil
/// event, gives nil.
/// </summary>
public class OpIdSelectorFunction : clojure.lang.AFunction
{
    /// <summary>
    /// Keywords are interned once; invoking a keyword looks itself up in its map argument.
    /// </summary>
    internal static clojure.lang.Keyword FromEffectKeyword;
    internal static clojure.lang.Keyword OpIdKeyword;

    static OpIdSelectorFunction()
    {
        FromEffectKeyword = clojure.lang.Keyword.intern((string)null, "from-effect");
        OpIdKeyword = clojure.lang.Keyword.intern((string)null, "op-id");
    }

    public OpIdSelectorFunction()
    {
    }

    public override object invoke(object system, object @event)
    {
        return OpIdKeyword.invoke(FromEffectKeyword.invoke(@event));
    }

    public override bool HasArity(int arity)
    {
        if (arity != 2) return false;
        return true;
    }
}

namespace nornerio.data_sync {
            public static class event_expr_0
            {
            public static void eval() {
                // Must be bound before the multimethods are built, because each one takes this
                // Var's root as its dispatch function at construction.
                clojure.lang.Var v = clojure.lang.RT.@var("nornerio.data-sync.event", "dispatch-key");
                v.bindRoot(new OpIdSelectorFunction());
                // Sets arglists [system event] and a doc string, as defn would.
                v.setMeta((clojure.lang.IPersistentMap)(clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)new object[]{(clojure.lang.APersistentVector)clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern((string)null, "system"), clojure.lang.Symbol.intern((string)null, "event")})}), clojure.lang.Keyword.intern((string)null, "doc"), "The op-id of the effect the event answers: what the multimethods dispatch on"}));
            }
            }
            public static class event_expr_1
            {
            public static void Evaluate() {
                clojure.lang.Var effectVar = clojure.lang.RT.@var("nornerio.data-sync.event", "sync-resp-event->sync-event-effect");
                // Metadata is set first, so it is refreshed even when an existing MultiFn is kept.
                effectVar.setMeta((clojure.lang.IPersistentMap)(clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "doc"), "处理数据同步事件，构造api事件副作用.\n   [system event] => effect-map", clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/data-sync-master/src/nornerio/data_sync/event.clj"}));
                clojure.lang.Var otherVar = effectVar;
                bool checkNonRoot = otherVar.hasRoot();
                clojure.lang.Var ownedVar;
                // Works like defmulti: a new MultiFn is created only when the Var has no root or
                // its root is not a MultiFn. An existing MultiFn keeps its registered methods, so
                // running this again does not drop them.
                if (!(checkNonRoot ? otherVar.deref() is clojure.lang.MultiFn : checkNonRoot))
                {
                    ownedVar = clojure.lang.RT.@var("nornerio.data-sync.event", "sync-resp-event->sync-event-effect");
                    // Dispatches through dispatch-key's current root. :default is the fallback
                    // dispatch value, and the global hierarchy is used for isa? matching.
                    ownedVar.bindRoot(new clojure.lang.MultiFn("sync-resp-event->sync-event-effect", (clojure.lang.IFn)clojure.lang.RT.@var("nornerio.data-sync.event", "dispatch-key").getRawRoot(), clojure.lang.Keyword.intern((string)null, "default"), (clojure.lang.IRef)clojure.lang.RT.@var("clojure.core", "global-hierarchy")));
                    ownedVar.setMeta((clojure.lang.IPersistentMap)(clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "doc"), "处理数据同步事件，构造api事件副作用.\n   [system event] => effect-map", clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/data-sync-master/src/nornerio/data_sync/event.clj"}));
                }
            }
            }
    }

/// <summary>
/// Turns a response event into the event of its operation by assoc'ing :event-id with the dispatch
/// key. For example, {:from-effect {:op-id :fetch}} becomes the same map plus :event-id :fetch. An
/// event with no op-id gets :event-id nil.
/// </summary>
public class AssocEventIdFunction : clojure.lang.AFunction
{
    internal static clojure.lang.Keyword EventIdKeyword;
    internal static clojure.lang.Var AssocVar;
    internal static clojure.lang.Var DispatchKeyVar;

    static AssocEventIdFunction()
    {
        EventIdKeyword = clojure.lang.Keyword.intern((string)null, "event-id");
        AssocVar = clojure.lang.RT.@var("clojure.core", "assoc");
        DispatchKeyVar = clojure.lang.RT.@var("nornerio.data-sync.event", "dispatch-key");
    }

    public AssocEventIdFunction()
    {
    }

    public override object invoke(object @event)
    {
        // dispatch-key ignores its system argument, so null is passed. The root is read on each
        // call, so a rebound dispatch-key is honoured.
        object dispatchKey = ((clojure.lang.IFn)DispatchKeyVar.getRawRoot()).invoke(null, @event);
        return ((clojure.lang.IFn)AssocVar.getRawRoot()).invoke(@event, EventIdKeyword, dispatchKey);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1) return false;
        return true;
    }
}

public partial class SyncRespEventHandler : clojure.lang.AFunction
{
    /// <summary>
    /// SyncEventVar is only a Var handle; its root is read when invokeTyped runs, not when the
    /// class is initialised.
    /// </summary>
    internal static clojure.lang.Keyword EventsKeyword;
    internal static clojure.lang.Var SyncEventVar;

    static SyncRespEventHandler()
    {
        EventsKeyword = clojure.lang.Keyword.intern((string)null, "events");
        SyncEventVar = clojure.lang.RT.@var("nornerio.data-sync.event", "sync-resp-event->sync-event");
    }

    public SyncRespEventHandler()
    {
    }

    /// <summary>
    /// Default method for sync-resp-event-&gt;sync-event-effect, used when no method matches the
    /// event's dispatch key. It forwards to invokeTyped, which holds the sync-event-building logic.
    /// </summary>
    /// <summary>
    /// The response goes on as an event of its own, whose :event-id is the op-id.
    /// </summary>
    public clojure.lang.APersistentMap invokeTyped(object system, object @event)
    {
        // Builds {:events [converted]}, a vector holding one event converted by
        // sync-resp-event->sync-event. That Var needs a root by the first dispatch, which
        // event_expr_2 provides. system is not used.
        return (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(EventsKeyword, clojure.lang.RT.vector(((clojure.lang.IFn)SyncEventVar.getRawRoot()).invoke(@event)));
    }
    public override object invoke(object system, object @event)
    {
        return invokeTyped(system, @event);
    }

    /// <summary>
    /// Only the two-argument form is supported, matching how the multimethod calls its methods with
    /// system and event.
    /// </summary>
    public override bool HasArity(int arity)
    {
        if (arity != 2) return false;
        return true;
    }
}

namespace nornerio.data_sync {
            public static class event_expr_2
            {
            public static void eval() {
                // Binds the converter that SyncRespEventHandler looks up at call time.
                clojure.lang.Var v = clojure.lang.RT.@var("nornerio.data-sync.event", "sync-resp-event->sync-event");
                v.bindRoot(new AssocEventIdFunction());
                // Sets arglists [event] and a doc string, as defn would.
                v.setMeta((clojure.lang.IPersistentMap)(clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)new object[]{(clojure.lang.APersistentVector)clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern((string)null, "event")})}), clojure.lang.Keyword.intern((string)null, "doc"), "The response event as the api event of its op: :event-id set to the op-id"}));
            }
            }
            public static class event_expr_3
            {
            /// <summary>
            /// The cast assumes event_expr_1 has bound a MultiFn root. addMethod stores
            /// SyncRespEventHandler under :default and replaces any earlier :default method.
            /// </summary>
            public static void Evaluate() {
                ((clojure.lang.MultiFn)clojure.lang.RT.@var("nornerio.data-sync.event", "sync-resp-event->sync-event-effect").getRawRoot()).addMethod(clojure.lang.Keyword.intern((string)null, "default"), new SyncRespEventHandler());
            }
            }

            public static class event_expr_4
            {
            public static void Evaluate() {
                clojure.lang.Var effectsVar = clojure.lang.RT.@var("nornerio.data-sync.event", "sync-resp-event->effects");
                // Same setup as event_expr_1, for sync-resp-event->effects: metadata first, then a
                // MultiFn only if none is bound yet.
                effectsVar.setMeta((clojure.lang.IPersistentMap)(clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "doc"), "处理数据同步事件，构造除api事件外的副作用.\n   [system event] => effect-map", clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/data-sync-master/src/nornerio/data_sync/event.clj"}));
                clojure.lang.Var otherVar = effectsVar;
                bool checkNonRoot = otherVar.hasRoot();
                clojure.lang.Var ownedVar;
                if (!(checkNonRoot ? otherVar.deref() is clojure.lang.MultiFn : checkNonRoot))
                {
                    ownedVar = clojure.lang.RT.@var("nornerio.data-sync.event", "sync-resp-event->effects");
                    // Shares dispatch-key, so this multimethod picks methods by the same op-id as
                    // sync-resp-event->sync-event-effect.
                    ownedVar.bindRoot(new clojure.lang.MultiFn("sync-resp-event->effects", (clojure.lang.IFn)clojure.lang.RT.@var("nornerio.data-sync.event", "dispatch-key").getRawRoot(), clojure.lang.Keyword.intern((string)null, "default"), (clojure.lang.IRef)clojure.lang.RT.@var("clojure.core", "global-hierarchy")));
                    ownedVar.setMeta((clojure.lang.IPersistentMap)(clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "doc"), "处理数据同步事件，构造除api事件外的副作用.\n   [system event] => effect-map", clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/data-sync-master/src/nornerio/data_sync/event.clj"}));
                }
            }
            }
    }

/// <summary>
/// Default method for sync-resp-event-&gt;effects. It returns null for every input, so an op-id
/// with no method of its own yields no effect map.
/// </summary>
public class NoOpEffectHandler : clojure.lang.AFunction
{
    public NoOpEffectHandler()
    {
    }

    public override object invoke(object system, object @event)
    {
        return null;
    }

    public override bool HasArity(int arity)
    {
        if (arity != 2) return false;
        return true;
    }
}

namespace nornerio.data_sync {
            public static class event_expr_5
            {
            /// <summary>
            /// Requires event_expr_4 to have bound the MultiFn; it registers NoOpEffectHandler as
            /// the :default method.
            /// </summary>
            public static void Evaluate() {
                ((clojure.lang.MultiFn)clojure.lang.RT.@var("nornerio.data-sync.event", "sync-resp-event->effects").getRawRoot()).addMethod(clojure.lang.Keyword.intern((string)null, "default"), new NoOpEffectHandler());
            }
            }

            public static class event_expr_6
            {
            public static void Evaluate() {
                clojure.lang.Var stopEffectsVar = clojure.lang.RT.@var("nornerio.data-sync.event", "stop-sync-event->effects");
                // Same defmulti-style setup for stop-sync-event->effects: the doc metadata is
                // always set, and a MultiFn is created only if none is bound.
                stopEffectsVar.setMeta((clojure.lang.IPersistentMap)(clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "doc"), "处理停止数据同步事件，构造副作用.\n   [system event] => effect-map", clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/data-sync-master/src/nornerio/data_sync/event.clj"}));
                clojure.lang.Var otherVar = stopEffectsVar;
                bool checkNonRoot = otherVar.hasRoot();
                clojure.lang.Var ownedVar;
                if (!(checkNonRoot ? otherVar.deref() is clojure.lang.MultiFn : checkNonRoot))
                {
                    ownedVar = clojure.lang.RT.@var("nornerio.data-sync.event", "stop-sync-event->effects");
                    // Dispatches on the same op-id key, with :default as the fallback and the
                    // global hierarchy for matching.
                    ownedVar.bindRoot(new clojure.lang.MultiFn("stop-sync-event->effects", (clojure.lang.IFn)clojure.lang.RT.@var("nornerio.data-sync.event", "dispatch-key").getRawRoot(), clojure.lang.Keyword.intern((string)null, "default"), (clojure.lang.IRef)clojure.lang.RT.@var("clojure.core", "global-hierarchy")));
                    ownedVar.setMeta((clojure.lang.IPersistentMap)(clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "doc"), "处理停止数据同步事件，构造副作用.\n   [system event] => effect-map", clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/data-sync-master/src/nornerio/data_sync/event.clj"}));
                }
            }
            }
    }

/// <summary>
/// Default method for stop-sync-event-&gt;effects. It returns null for any system and event, so
/// stop events with unregistered op-ids produce no effects.
/// </summary>
public class NoOpStopEffectHandler : clojure.lang.AFunction
{
    public NoOpStopEffectHandler()
    {
    }

    public override object invoke(object system, object @event)
    {
        return null;
    }

    /// <summary>
    /// Accepts only arity 2, the [system event] shape used by the multimethod.
    /// </summary>
    public override bool HasArity(int arity)
    {
        if (arity != 2) return false;
        return true;
    }
}

namespace nornerio.data_sync {
            public static class event_expr_7
            {
            /// <summary>
            /// Runs last and relies on event_expr_6 having bound the MultiFn root; it registers
            /// NoOpStopEffectHandler under :default.
            /// </summary>
            public static void Evaluate() {
                ((clojure.lang.MultiFn)clojure.lang.RT.@var("nornerio.data-sync.event", "stop-sync-event->effects").getRawRoot()).addMethod(clojure.lang.Keyword.intern((string)null, "default"), new NoOpStopEffectHandler());
            }
            }
    }
