/*
 * Defines the namespace nornerio.data-sync.sync-source.basic-ws.subscription at run time and binds
 * its functions, which turn a context into db transactions and data-sync requests for the current
 * ws connection's subscriptions. Initialize first switches into the namespace, refers clojure.core
 * and records the namespace in *loaded-libs*, then binds db-path, assoc-ws-subs and the four
 * build-*-effect vars. The functions look each other up through these vars when called, so
 * Initialize must finish before any of them is invoked. A context may be a map or a seq of
 * alternating keys and values; the seq form is turned into a map first.
 */
using System;
using clojure.lang;


#pragma warning disable 1591

public static class SyncSourceBootstrap
{
/// <summary>
/// Order matters: pull_response_expr_0 enters the namespace before the later steps intern vars in
/// it. db-path and assoc-ws-subs are read only when the effect functions run, so their binding
/// order among expr_0 to expr_5 does not matter.
/// </summary>
public static void Initialize(){
	nornerio.data_sync.sync_source.basic_ws.pull_response_expr_0.eval();
	nornerio.data_sync.sync_source.basic_ws.subscription_expr_0.eval();
	nornerio.data_sync.sync_source.basic_ws.subscription_expr_1.eval();
	nornerio.data_sync.sync_source.basic_ws.subscription_expr_2.eval();
	nornerio.data_sync.sync_source.basic_ws.subscription_expr_3.eval();
	nornerio.data_sync.sync_source.basic_ws.subscription_expr_4.eval();
	nornerio.data_sync.sync_source.basic_ws.subscription_expr_5.eval();

}
}
/// <summary>
/// Refers every public var of clojure.core into the current namespace, so its names resolve there
/// without qualification.
/// </summary>
public class CoreReferFunction : AFunction {
    internal static Var ReferVar;
static CoreReferFunction() {
   ReferVar = RT.var("clojure.core", "refer");
}
public CoreReferFunction() {
}
public override Object invoke() {
		// The empty binding frame is pushed so that refer runs inside a fresh frame. The finally
		// pops it even when refer throws, which keeps the thread's binding stack balanced.
		Var.pushThreadBindings((Associative)(PersistentArrayMap.EMPTY));
		try {
		((clojure.lang.IFn)(ReferVar.getRawRoot())).invoke((Object)(Symbol.intern(null, "clojure.core")));
		return null;
		} finally {
		Var.popThreadBindings();
		}
    }

/// <summary>
/// Reports zero arguments as the only arity this function accepts.
/// </summary>
public override bool HasArity(int args) {
        if(args != 0)
            return false;
        return true;
    }
}

/// <summary>
/// Adds this namespace's symbol to the set held by the *loaded-libs* ref, so it counts as a loaded
/// lib.
/// </summary>
public class RegisterLoadedLibsFunction : AFunction {
    internal static Var CommuteVar;
    internal static Var ConjVar;
    internal static Var DerefVar;
static RegisterLoadedLibsFunction() {
   CommuteVar = RT.var("clojure.core", "commute");
   ConjVar = RT.var("clojure.core", "conj");
   DerefVar = RT.var("clojure.core", "deref");
}
public RegisterLoadedLibsFunction() {
}
public override Object invoke() {
		// Deref of the var yields the ref itself, and commute applies conj to it. Commute only
		// works inside a running transaction, which is why the caller wraps this function in
		// runInTransaction.
		return ((clojure.lang.IFn)(CommuteVar.getRawRoot())).invoke((Object)(((clojure.lang.IFn)(DerefVar.getRawRoot())).invoke((Object)(RT.var("clojure.core", "*loaded-libs*"))))
		,(Object)(ConjVar.getRawRoot())
		,(Object)(Symbol.intern(null, "nornerio.data-sync.sync-source.basic-ws.subscription")));
    }

public override bool HasArity(int args) {
        if(args != 0)
            return false;
        return true;
    }
}


namespace nornerio.data_sync.sync_source.basic_ws
{
public static class pull_response_expr_0 {
   public static void eval() {
    {
		((clojure.lang.IFn)(RT.var("clojure.core", "in-ns").getRawRoot())).invoke((Object)(Symbol.intern(null, "nornerio.data-sync.sync-source.basic-ws.subscription")));
		((clojure.lang.IFn)(new CoreReferFunction())).invoke();
    }
    {
    // Registration is skipped only when the namespace being defined is clojure.core itself; this
    // namespace is a different symbol, so the registration runs.
    if(!(Symbol.intern(null, "nornerio.data-sync.sync-source.basic-ws.subscription")).Equals((Object)(Symbol.intern(null, "clojure.core"))))
    {

    LockingTransaction.runInTransaction((clojure.lang.IFn)(new RegisterLoadedLibsFunction()));
    }
    }
   }
}
}
/// <summary>
/// Bound as db-path.
/// </summary>
public class SubscriptionEventFilter : AFunction {
    internal static Keyword CurrentWsConnKey;
    internal static Keyword EventsKey;
    internal static Keyword WsSubscriptionKey;
    internal static Var SeqPredicateVar;
    internal static Var SeqVar;
static SubscriptionEventFilter() {
   CurrentWsConnKey = Keyword.intern(null, "f-curr-ws-conn");
   EventsKey = Keyword.intern(null, "events");
   WsSubscriptionKey = Keyword.intern(null, "ws-subscription");
   SeqPredicateVar = RT.var("clojure.core", "seq?");
   SeqVar = RT.var("clojure.core", "seq");
}
public SubscriptionEventFilter() {
}
/// <summary>
/// Where the db keeps the subscribed events of the current ws connection:
/// [:ws-subscription :events conn].
/// </summary>
public override Object invoke(Object ctx) {
		// Seq contexts become maps: a context of (:f-curr-ws-conn g) becomes {:f-curr-ws-conn g}.
		// seq? may return a Boolean or another value, so both are tested for truth.
		Object isSeq = ((clojure.lang.IFn)(SeqPredicateVar.getRawRoot())).invoke(ctx);
		Object m = (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((clojure.lang.IFn)(SeqVar.getRawRoot())).invoke(ctx)) : ctx;
		// The context must hold a function of no arguments under :f-curr-ws-conn; its result names
		// the connection. Example: if it returns 7, the path is [:ws-subscription :events 7].
		Object fCurrWsConn = RT.get(m, CurrentWsConnKey);
		return RT.vector(WsSubscriptionKey, EventsKey, ((clojure.lang.IFn)fCurrWsConn).invoke());
    }
public override bool HasArity(int args) {
        if(args != 1)
            return false;
        return true;
    }
}

/// <summary>
/// Bound as assoc-ws-subs and shared by the add and remove effects, which differ only in f.
/// </summary>
public class AssocWsSubsInDbFunction : AFunction {
    internal static Keyword AssocInKeyword;
    internal static Keyword WsSubsKey;
    internal static Keyword DbTxKey;
    internal static Var DbPathVar;
    internal static Var SeqPredicateVar;
    internal static Var SeqVar;
static AssocWsSubsInDbFunction() {
   AssocInKeyword = Keyword.intern("db", "assoc-in");
   WsSubsKey = Keyword.intern(null, "ws-subs");
   DbTxKey = Keyword.intern(null, "db-tx");
   DbPathVar = RT.var("nornerio.data-sync.sync-source.basic-ws.subscription", "db-path");
   SeqPredicateVar = RT.var("clojure.core", "seq?");
   SeqVar = RT.var("clojure.core", "seq");
}
public AssocWsSubsInDbFunction() {
}
/// <summary>
/// The db transaction that keeps (f ws-subscription sub-ids) as the current connection's
/// subscriptions; ws-subscription is the set kept now (the :ws-subscription of the system).
/// </summary>
public override Object invoke(Object ctx, Object f, Object subIds) {
		Object isSeq = ((clojure.lang.IFn)(SeqPredicateVar.getRawRoot())).invoke(ctx);
		Object m = (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((clojure.lang.IFn)(SeqVar.getRawRoot())).invoke(ctx)) : ctx;
		// The current subscriptions come from the context's own :ws-subscription key, not from the
		// db path. If that key is missing, f starts from an empty set.
		Object wsSubs = RT.get(m, WsSubscriptionKey);
		Object subs = ((clojure.lang.IFn)f).invoke(wsSubs ?? PersistentHashSet.EMPTY, subIds);
		// db-path receives the normalized map m. Example: with :ws-subscription #{1 2}, f into and
		// sub-ids [3], the result is {:db-tx [[:db/assoc-in [:ws-subscription :events conn] #{1 2
		// 3}]]}.
		return RT.mapUniqueKeys(DbTxKey, RT.vector(RT.vector(AssocInKeyword, ((clojure.lang.IFn)(DbPathVar.getRawRoot())).invoke(m), subs)));
    }
    internal static Keyword WsSubscriptionKey = Keyword.intern(null, "ws-subscription");
public override bool HasArity(int args) {
        if(args != 3)
            return false;
        return true;
    }
}

/// <summary>
/// Bound as build-clear-subs-effect.
/// </summary>
public class AssocDbTxPathFunction : AFunction {
    internal static Keyword AssocInKeyword;
    internal static Keyword DbTxKey;
    internal static Var DbPathVar;
static AssocDbTxPathFunction() {
   AssocInKeyword = Keyword.intern("db", "assoc-in");
   DbTxKey = Keyword.intern(null, "db-tx");
   DbPathVar = RT.var("nornerio.data-sync.sync-source.basic-ws.subscription", "db-path");
}
public AssocDbTxPathFunction() {
}
/// <summary>
/// The db transaction that forgets every subscription of the current connection.
/// </summary>
public override Object invoke(Object ctx) {
		// ctx is passed as it came, because db-path does its own seq-to-map step. Writing an empty
		// set, rather than removing the key, leaves a collection that later adds can extend.
		return RT.mapUniqueKeys(DbTxKey, RT.vector(RT.vector(AssocInKeyword, ((clojure.lang.IFn)(DbPathVar.getRawRoot())).invoke(ctx), PersistentHashSet.EMPTY)));
    }
public override bool HasArity(int args) {
        if(args != 1)
            return false;
        return true;
    }
}

/// <summary>
/// A one-argument predicate for remove. It tests whether a subscription map's :sub-id is in wsSubs.
/// </summary>
public class SubIdPresenceCheck : AFunction {
    internal static Keyword SubIdKey;
    internal static Var ContainsVar;
		/// <summary>
		/// The set of held subscription ids. The caller assigns it after construction and before
		/// the first invoke.
		/// </summary>
		internal object wsSubs;
static SubIdPresenceCheck() {
   SubIdKey = Keyword.intern(null, "sub-id");
   ContainsVar = RT.var("clojure.core", "contains?");
}
public SubIdPresenceCheck() {
}
public override Object invoke(Object subscription) {
		// contains? tests membership when wsSubs is a set. A subscription without :sub-id yields
		// nil, which counts as held only if nil is in the set.
		return ((clojure.lang.IFn)(ContainsVar.getRawRoot())).invoke((Object)(wsSubs)
		,(Object)(((clojure.lang.IFn)(SubIdKey)).invoke((Object)(subscription))));
    }
public override bool HasArity(int args) {
        if(args != 1)
            return false;
        return true;
    }
}

/// <summary>
/// Bound as build-subscribe-effect.
/// </summary>
public class BuildSubscribeEffectFunction : AFunction {
    internal static Keyword PullableBatchKey;
    internal static Keyword SubIdKey;
    internal static Keyword DataSyncKey;
    internal static Keyword WsSubsKey;
    internal static Keyword SubscribeKey;
    internal static Keyword OpIdKey;
    internal static Keyword SubscribeEventKey;
    internal static Var BuildAddSubsEffectVar;
    internal static Var ContainsVar;
    internal static Var MapvVar;
    internal static Var SeqPredicateVar;
    internal static Var MapVar;
    internal static Var VectorVar;
    internal static Var RemoveVar;
    internal static Var SeqVar;
    internal static Var MergeVar;
static BuildSubscribeEffectFunction() {
   PullableBatchKey = Keyword.intern("pullable", "batch");
   SubIdKey = Keyword.intern(null, "sub-id");
   DataSyncKey = Keyword.intern(null, "data-sync");
   WsSubsKey = Keyword.intern(null, "ws-subs");
   SubscribeKey = Keyword.intern(null, "subscribe");
   OpIdKey = Keyword.intern(null, "op-id");
   SubscribeEventKey = Keyword.intern("op-id", "subscribe-event");
   BuildAddSubsEffectVar = RT.var("nornerio.data-sync.sync-source.basic-ws.subscription", "build-add-subs-effect");
   ContainsVar = RT.var("clojure.core", "contains?");
   MapvVar = RT.var("clojure.core", "mapv");
   SeqPredicateVar = RT.var("clojure.core", "seq?");
   MapVar = RT.var("clojure.core", "map");
   VectorVar = RT.var("clojure.core", "vector");
   RemoveVar = RT.var("clojure.core", "remove");
   SeqVar = RT.var("clojure.core", "seq");
   MergeVar = RT.var("clojure.core", "merge");
}
public BuildSubscribeEffectFunction() {
}
/// <summary>
/// The :op-id/subscribe-event request for the subscriptions under :subscribe that the current
/// connection does not hold yet (each {:sub-id ..}); nil when there are none.
/// </summary>
public override Object invoke(Object ctx, Object req) {
		Object isSeq = ((clojure.lang.IFn)(SeqPredicateVar.getRawRoot())).invoke(ctx);
		Object m = (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((clojure.lang.IFn)(SeqVar.getRawRoot())).invoke(ctx)) : ctx;
		SubIdPresenceCheck held = new SubIdPresenceCheck();
		// A missing :ws-subscription becomes an empty set, so every requested subscription counts
		// as new.
		held.wsSubs = RT.get(m, WsSubscriptionKey) ?? PersistentHashSet.EMPTY;
		// seq turns an empty result into null. That happens when :subscribe is missing or empty,
		// or when every entry's :sub-id is already held.
		Object fresh = ((clojure.lang.IFn)(SeqVar.getRawRoot())).invoke(((clojure.lang.IFn)(RemoveVar.getRawRoot())).invoke(held, RT.get(req, SubscribeKey)));
		if (fresh == null)
			return null;
		// Example: for :ws-subscription #{1 2} and :subscribe [{:sub-id 1} {:sub-id 4}], the
		// result is {:data-sync [{:op-id :op-id/subscribe-event :pullable/batch [{:sub-id 4}]}]}.
		// The kept entries stay in their request order.
		return RT.mapUniqueKeys(DataSyncKey, RT.vector(RT.mapUniqueKeys(OpIdKey, SubscribeEventKey, PullableBatchKey, PersistentVector.create((ISeq)fresh))));
    }
    internal static Keyword WsSubscriptionKey = Keyword.intern(null, "ws-subscription");
public override bool HasArity(int args) {
        if(args != 2)
            return false;
        return true;
    }
}

/// <summary>
/// (fn [ctx sub-ids] (assoc-ws-subs ctx F sub-ids)).
/// </summary>
public class SubsUpdate : AFunction {
    /// <summary>
    /// Only the var is captured here. Its root is read on each call, so the function bound to
    /// assoc-ws-subs at call time is the one used.
    /// </summary>
    internal static Var AssocWsSubsVar = RT.var("nornerio.data-sync.sync-source.basic-ws.subscription", "assoc-ws-subs");
    /// <summary>
    /// The combining function that assoc-ws-subs applies to the current subscriptions and the
    /// sub-ids; set by the expr class that binds this instance.
    /// </summary>
    internal object F;
public override Object invoke(Object ctx, Object subIds) {
		return ((clojure.lang.IFn)(AssocWsSubsVar.getRawRoot())).invoke(ctx, F, subIds);
    }
public override bool HasArity(int args) {
        return args == 2;
    }
}
/// <summary>
/// The subscriptions less sub-ids.
/// </summary>
public class RemoveSubIds : AFunction {
    internal static Var DifferenceVar = RT.var("clojure.set", "difference");
    internal static Var SetVar = RT.var("clojure.core", "set");
public override Object invoke(Object subs, Object subIds) {
		// Both arguments are turned into sets first, so order and duplicates are dropped. Example:
		// subs #{1 2 3} and sub-ids [2 2] give #{1 3}; ids that are not held are ignored.
		return ((clojure.lang.IFn)(DifferenceVar.getRawRoot())).invoke(((clojure.lang.IFn)(SetVar.getRawRoot())).invoke(subs), ((clojure.lang.IFn)(SetVar.getRawRoot())).invoke(subIds));
    }
public override bool HasArity(int args) {
        return args == 2;
    }
}
namespace nornerio.data_sync.sync_source.basic_ws
{
public static class subscription_expr_0 {
   public static void eval() {
		Var v = RT.var("nornerio.data-sync.sync-source.basic-ws.subscription", "db-path");
		v.bindRoot(new SubscriptionEventFilter());
		// Attaches :arglists and :doc metadata to the var, which is what doc lookups in the
		// namespace read.
		v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new Object[]{Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new Object[]{(APersistentVector)RT.vector(new Object[]{Symbol.intern(null, "ctx")})}), Keyword.intern(null, "doc"), "The db path of the current ws connection's subscribed events"}));
   }
}
public static class subscription_expr_1 {
   public static void eval() {
		Var v = RT.var("nornerio.data-sync.sync-source.basic-ws.subscription", "assoc-ws-subs");
		v.bindRoot(new AssocWsSubsInDbFunction());
		v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new Object[]{Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new Object[]{(APersistentVector)RT.vector(new Object[]{Symbol.intern(null, "ctx"), Symbol.intern(null, "f"), Symbol.intern(null, "sub-ids")})}), Keyword.intern(null, "doc"), "The db transaction keeping (f ws-subscription sub-ids) as the current connection's subscriptions"}));
   }
}
public static class subscription_expr_2 {
   public static void eval() {
		Var v = RT.var("nornerio.data-sync.sync-source.basic-ws.subscription", "build-add-subs-effect");
		// With into as F, the current set gains the sub-ids. Example: #{1} and [1 5] give #{1 5},
		// since a repeated id collapses in the set.
		v.bindRoot(new SubsUpdate { F = RT.var("clojure.core", "into").getRawRoot() });
		v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new Object[]{Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new Object[]{(APersistentVector)RT.vector(new Object[]{Symbol.intern(null, "ctx"), Symbol.intern(null, "sub-ids")})}), Keyword.intern(null, "doc"), "Adds sub-ids to the current connection's subscriptions"}));
   }
}
public static class subscription_expr_3 {
   public static void eval() {
		Var v = RT.var("nornerio.data-sync.sync-source.basic-ws.subscription", "build-remove-subs-effect");
		// With RemoveSubIds as F, the sub-ids are subtracted from the current subscriptions.
		v.bindRoot(new SubsUpdate { F = new RemoveSubIds() });
		v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new Object[]{Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new Object[]{(APersistentVector)RT.vector(new Object[]{Symbol.intern(null, "ctx"), Symbol.intern(null, "sub-ids")})}), Keyword.intern(null, "doc"), "Takes sub-ids out of the current connection's subscriptions"}));
   }
}
public static class subscription_expr_4 {
   public static void eval() {
		Var v = RT.var("nornerio.data-sync.sync-source.basic-ws.subscription", "build-clear-subs-effect");
		// This function builds the transaction for the full clear; unlike the add and remove
		// effects, it ignores any sub-ids.
		v.bindRoot(new AssocDbTxPathFunction());
		v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new Object[]{Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new Object[]{(APersistentVector)RT.vector(new Object[]{Symbol.intern(null, "ctx")})}), Keyword.intern(null, "doc"), "Forgets the current connection's subscriptions"}));
   }
}
public static class subscription_expr_5 {
   public static void eval() {
		Var v = RT.var("nornerio.data-sync.sync-source.basic-ws.subscription", "build-subscribe-effect");
		// This var is the only place the :op-id/subscribe-event request is built. Callers receive
		// nil when the request has nothing new to subscribe.
		v.bindRoot(new BuildSubscribeEffectFunction());
		v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new Object[]{Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new Object[]{(APersistentVector)RT.vector(new Object[]{Symbol.intern(null, "ctx"), Symbol.intern(null, "req")})}), Keyword.intern(null, "doc"), "Subscribes the events under the req's :subscribe the connection does not hold yet"}));
   }
}
}
#pragma warning restore 1591
