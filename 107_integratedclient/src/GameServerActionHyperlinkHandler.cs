/*
 * Turns the :hyperlink entry of args into an effect map {:effect/game-server-action hyperlink},
 * leaving ctx unread.
 */
using clojure.lang;
#pragma warning disable 109,1591

public class GameServerActionHyperlinkHandler : AFunction
{
	internal static Keyword EffectGameServerActionKey;
	
	internal static Keyword HyperlinkKey;
	
	internal static Var SeqPredicateVar;
	
	internal static Var SeqVar;
	static GameServerActionHyperlinkHandler() {
		EffectGameServerActionKey = Keyword.intern("effect", "game-server-action");
		HyperlinkKey = Keyword.intern(null, "hyperlink");
		SeqPredicateVar = RT.var("clojure.core", "seq?");
		SeqVar = RT.var("clojure.core", "seq");
	}
	
	public GameServerActionHyperlinkHandler()
		: base() {
	}
	
	
	public APersistentMap invokeTyped(object ctx, object args) {
		object argsIsSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(args);
		// A key/value seq in args is folded into a hash map first. If :hyperlink is absent, the
		// effect value is nil rather than the key being dropped.
		object options = RT.booleanCast(argsIsSeq) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)args)) : args;
		object hyperlink = RT.get(options, HyperlinkKey);
		return (APersistentMap)RT.mapUniqueKeys(EffectGameServerActionKey, hyperlink);
	}
	
	public override object invoke(object ctx, object args) {
		return invokeTyped(ctx, args);
	}
	
	public override bool HasArity(int arity) {
		if (arity != 2) {
			return false;
		}
		return true;
	}
}
