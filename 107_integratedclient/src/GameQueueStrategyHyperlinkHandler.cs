/*
 * Takes the :hyperlink value out of args and passes it, along with ctx, to update-queue-strategy
 * with false as the third argument. Whatever that call returns becomes the result.
 */
using clojure.lang;
using Magic;
#pragma warning disable 109,1591

public class GameQueueStrategyHyperlinkHandler : AFunction
{
	internal static Keyword HyperlinkKey;
	
	internal static Var SeqPredicateVar;
	
	internal static Var UpdateQueueStrategyVar;
	
	internal static Var SeqVar;
	static GameQueueStrategyHyperlinkHandler() {
		HyperlinkKey = Keyword.intern(null, "hyperlink");
		SeqPredicateVar = RT.var("clojure.core", "seq?");
		UpdateQueueStrategyVar = RT.var("nornerio.integrated-client.design.field-queue", "update-queue-strategy");
		SeqVar = RT.var("clojure.core", "seq");
	}
	
	public GameQueueStrategyHyperlinkHandler()
		: base() {
	}
	
	
	public override object invoke(object ctx, object args) {
		object argsIsSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(args);
		// When args arrives as a seq of alternating keys and values, it is folded into a hash map
		// so the :hyperlink lookup works. Any other value, whether a map or nil, is used
		// unchanged, and a missing :hyperlink passes nil on.
		object options = RT.booleanCast(argsIsSeq) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)args)) : args;
		object hyperlink = RT.get(options, HyperlinkKey);
		return ((IFn)UpdateQueueStrategyVar.getRawRoot()).invoke(ctx, hyperlink, Constants.False);
	}
	
	public override bool HasArity(int arity) {
		if (arity != 2) {
			return false;
		}
		return true;
	}
}
