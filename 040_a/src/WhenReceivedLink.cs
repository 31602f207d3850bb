/*
 * Looks up an event's :event/when-received value and wraps it as {:hyperlink value}, accepting the
 * event either as a map or as a seq of keys and values.
 */
using System;
using clojure.lang;

public class WhenReceivedLink : AFunction
{
	internal static Keyword HyperlinkKeyword = Keyword.intern(null, "hyperlink");

	internal static Keyword WhenReceivedKeyword = Keyword.intern("event", "when-received");

	internal static Var NotEmptyVar = RT.var("clojure.core", "not-empty");
	
	internal static Var SeqVar = RT.var("clojure.core", "seq");
	
	internal static Var SeqPredicateVar = RT.var("clojure.core", "seq?");
	
	public WhenReceivedLink()
	{
	}
	
	public override Object invoke(Object @event)
	{
		object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(@event);
		object eventMap = (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)@event)) : @event;
		object whenReceived = RT.get(eventMap, WhenReceivedKeyword);
		object sync_hyperlink = ((IFn)NotEmptyVar.getRawRoot()).invoke(whenReceived);

		// not-empty turns an empty collection into nil, so a missing or an empty when-received
		// value returns nil instead of a link.
		if (!(sync_hyperlink is bool ? (bool)sync_hyperlink : sync_hyperlink != null))
		{
			return null;
		}
		return RT.mapUniqueKeys(HyperlinkKeyword, sync_hyperlink);
	}
	
	public override bool HasArity(int arity)
	{
		if(arity != 1)
			return false;
		else
		{
			return true;
		}
	}
}
