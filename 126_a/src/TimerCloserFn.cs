/*
 * Builds a timer-closer link {:hyperlink/type :hyperlink.type/timer-closer :timer-id id} for the
 * given timer id. invoke forwards to invokeTyped, which returns the typed map.
 */
using System;

using clojure.lang;

public class TimerCloserFn : AFunction {
internal static Keyword HyperlinkTypeKey; internal static Keyword TimerIdKey; internal static Keyword TimerCloserTypeValue;
static TimerCloserFn() {
    HyperlinkTypeKey = Keyword.intern("hyperlink", "type");
    TimerIdKey = Keyword.intern(null, "timer-id");
    TimerCloserTypeValue = Keyword.intern("hyperlink.type", "timer-closer");
}

public TimerCloserFn() {}

public override APersistentMap invokeTyped(Object id) {
    return (APersistentMap)RT.mapUniqueKeys(new object[] {HyperlinkTypeKey, TimerCloserTypeValue, TimerIdKey, id});
}

public override Object invoke(Object id) {
    return invokeTyped(id);
}

public override bool HasArity(int arity) {
    if(arity != 1) {
        return false;
    }
    return true;
}
}
