/*
 * Takes a data system and an event, ignores the data system, and passes the event's :raw-event
 * value to open-when-received, returning whatever that returns.
 */
using System;
using clojure.lang;

public class RawEventOpener : AFunction {
    internal static Keyword RawEventKeyword = Keyword.intern(null, "raw-event");
    internal static Var OpenWhenReceivedVar = RT.var("nornerio.data-sync.sync-source.server-event", "open-when-received");
    internal static Var SeqVar = RT.var("clojure.core", "seq");
    internal static Var SeqPredicateVar = RT.var("clojure.core", "seq?");
    public RawEventOpener() {
    }
    public override Object invoke(Object _, Object @event) {
        object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(@event);
        // A seq argument such as (:raw-event e) is first turned into the map {:raw-event e}; a map
        // passes through unchanged.
        object eventMap = (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)@event)) : @event;
        object rawEvent = RT.get(eventMap, RawEventKeyword);
        return ((IFn)OpenWhenReceivedVar.getRawRoot()).invoke(rawEvent);
    }
    public override bool HasArity(int arity) {
        if (arity != 2)
            return false;
        else {
            return true;
        }
    }
}
