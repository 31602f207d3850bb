/*
 * Installs update-queue-strategy in the nornerio.integrated-client.design.field-queue namespace
 * and defines the function that expands a hyperlink's fire-with-ready flag. eval binds the var's
 * root to a new StrategyQueueRunner and then sets its metadata. The handlers fetch that root at
 * call time, so the binding has to exist before any of them is invoked.
 */
using clojure.lang;
#pragma warning disable 109,1591

namespace nornerio.integrated_client.design
{
	public static class field_queue_expr_18
	{
		public static void eval()
		{
			RT.var("nornerio.integrated-client.design.field-queue", "update-queue-strategy").bindRoot(new StrategyQueueRunner());
			// setMeta replaces the var's whole metadata map with arglists and source-location
			// entries. The arglists document a ctx destructured with :design/keys for
			// queue-on-going and queue-ready-to-fire, plus an options map of strategy-target,
			// strategy-mode and field/ids defaulting to on-going and insert. The last parameter is
			// a queue? flag.
			RT.var("nornerio.integrated-client.design.field-queue", "update-queue-strategy").setMeta(((APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { ((APersistentVector)RT.vector(new object[] { ((APersistentMap)RT.mapUniqueKeys(Keyword.intern("design", "keys"), ((APersistentVector)RT.vector(new object[] { Symbol.intern(null, "queue-on-going"), Symbol.intern(null, "queue-ready-to-fire") })), Keyword.intern(null, "as"), Symbol.intern(null, "ctx"))), ((APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "keys"), ((APersistentVector)RT.vector(new object[] { Symbol.intern(null, "strategy-target"), Symbol.intern(null, "strategy-mode"), Symbol.intern("field", "ids") })), Keyword.intern(null, "or"), ((APersistentMap)RT.mapUniqueKeys(Symbol.intern(null, "strategy-target"), Keyword.intern("strategy-target", "on-going"), Symbol.intern(null, "strategy-mode"), Keyword.intern("strategy-mode", "insert"))))), Symbol.intern(null, "queue?") })) }), Keyword.intern(null, "source-span"), ((APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 268, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 330, Keyword.intern(null, "end-column"), 92)), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 268, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/field_queue.clj")));
		}
	}
}

/// <summary>
/// Rewrites a hyperlink so that fire-with-ready expands into an explicit replace strategy built
/// from ctx's ready-to-fire queue.
/// </summary>
public class UnzipFireWithReadyFunction : AFunction
{
	internal static Keyword ReplaceStrategyModeKey;
	
	internal static Keyword FieldIdsKey;
	
	internal static Keyword StrategyModeKey;
	
	internal static Keyword FireWithReadyKey;
	
	internal static Keyword QueueReadyToFireKey;
	
	internal static Var SeqPredicateVar;
	
	internal static Var IdToPriorityFieldVar;
	
	internal static Var MapIndexedVar;
	
	internal static Var AssocVar;
	
	internal static Var SeqVar;
	static UnzipFireWithReadyFunction() {
		ReplaceStrategyModeKey = Keyword.intern("strategy-mode", "replace");
		FieldIdsKey = Keyword.intern("field", "ids");
		StrategyModeKey = Keyword.intern(null, "strategy-mode");
		FireWithReadyKey = Keyword.intern(null, "fire-with-ready");
		QueueReadyToFireKey = Keyword.intern("design", "queue-ready-to-fire");
		SeqPredicateVar = RT.var("clojure.core", "seq?");
		IdToPriorityFieldVar = RT.var("nornerio.integrated-client.design.field-queue", "id->priority-field");
		MapIndexedVar = RT.var("clojure.core", "map-indexed");
		AssocVar = RT.var("clojure.core", "assoc");
		SeqVar = RT.var("clojure.core", "seq");
	}
	
	public UnzipFireWithReadyFunction()
		: base() {
		}
	
	
	public override object invoke(object ctx, object hyperlinkArg) {
		object hyperlinkIsSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(hyperlinkArg);
		// A key/value seq is folded into a hash map. Even when fire-with-ready is falsy, the
		// returned value is that map, not the original seq.
		object hyperlink = RT.booleanCast(hyperlinkIsSeq) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)hyperlinkArg)) : hyperlinkArg;
		object fireWithReady = RT.get(hyperlink, FireWithReadyKey);
		// When :fire-with-ready is truthy, sets :strategy-mode to replace and builds :field/ids by
		// calling id->priority-field with each index and element of :design/queue-ready-to-fire.
		// Example: ready ids [9 3] become a lazy seq of (id->priority-field 0 9) and
		// (id->priority-field 1 3).
		return RT.booleanCast(fireWithReady) ? ((IFn)AssocVar.getRawRoot()).invoke(hyperlink, StrategyModeKey, ReplaceStrategyModeKey, FieldIdsKey, ((IFn)MapIndexedVar.getRawRoot()).invoke(IdToPriorityFieldVar.getRawRoot(), QueueReadyToFireKey.invoke(ctx))) : hyperlink;
	}
	
	public override bool HasArity(int arity) {
		if (arity != 2) {
			return false;
		}
		return true;
	}
}
