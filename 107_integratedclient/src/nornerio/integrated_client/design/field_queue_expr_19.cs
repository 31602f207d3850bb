/*
 * Binds unzip-fire-with-ready in the field-queue namespace to a new UnzipFireWithReadyFunction,
 * sets its metadata, and defines the game-queue hyperlink handler that uses it. The handler
 * expands fire-with-ready first and then passes the rewritten link to update-queue-strategy. Both
 * vars are looked up at call time, so both must be bound before the handler runs.
 */
using clojure.lang;
using Magic;
#pragma warning disable 109,1591

namespace nornerio.integrated_client.design
{
	public static class field_queue_expr_19
	{
		public static void eval()
		{
			RT.var("nornerio.integrated-client.design.field-queue", "unzip-fire-with-ready").bindRoot(new UnzipFireWithReadyFunction());
			// Replaces the var's metadata with an arglist of ctx and a hyperlink map destructured
			// for fire-with-ready, plus source-location entries.
			RT.var("nornerio.integrated-client.design.field-queue", "unzip-fire-with-ready").setMeta(((APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] { ((APersistentVector)RT.vector(new object[] { Symbol.intern(null, "ctx"), ((APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "keys"), ((APersistentVector)RT.vector(new object[] { Symbol.intern(null, "fire-with-ready") })), Keyword.intern(null, "as"), Symbol.intern(null, "hyperlink"))) })) }), Keyword.intern(null, "source-span"), ((APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 332, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 337, Keyword.intern(null, "end-column"), 80)), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 332, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/field_queue.clj")));
		}
	}
}

public class GameQueueHyperlinkHandler : AFunction
{
	internal static Keyword HyperlinkKey;
	
	internal static Var UnzipFireWithReadyVar;
	
	internal static Var SeqPredicateVar;
	
	internal static Var UpdateQueueStrategyVar;
	
	internal static Var SeqVar;
	static GameQueueHyperlinkHandler() {
		HyperlinkKey = Keyword.intern(null, "hyperlink");
		UnzipFireWithReadyVar = RT.var("nornerio.integrated-client.design.field-queue", "unzip-fire-with-ready");
		SeqPredicateVar = RT.var("clojure.core", "seq?");
		UpdateQueueStrategyVar = RT.var("nornerio.integrated-client.design.field-queue", "update-queue-strategy");
		SeqVar = RT.var("clojure.core", "seq");
	}
	
	public GameQueueHyperlinkHandler()
		: base() {
		}
	
	
	/// <summary>
	/// Takes :hyperlink from args, folding a key/value seq into a map first, and lets
	/// unzip-fire-with-ready swap in the ready-to-fire field ids.
	/// </summary>
	public override object invoke(object ctx, object args) {
		object argsIsSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(args);
		object options = RT.booleanCast(argsIsSeq) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)args)) : args;
		object hyperlink = RT.get(options, HyperlinkKey);
		object unzipped = ((IFn)UnzipFireWithReadyVar.getRawRoot()).invoke(ctx, hyperlink);
		// This handler passes true as the third argument, whereas the game-queue-strategy handler
		// passes false for the same call.
		return ((IFn)UpdateQueueStrategyVar.getRawRoot()).invoke(ctx, unzipped, Constants.True);
	}
	
	public override bool HasArity(int arity) {
		if (arity != 2) {
			return false;
		}
		return true;
	}
}
