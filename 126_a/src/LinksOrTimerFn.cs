/*
 * Bound to nornerio.perform/links-or-timer. An offset equal to 0 returns the hyperlinks unchanged.
 * Any other offset wraps them in a single timer link, under the given timer id, that fires at
 * game-now plus the offset.
 */
using System;

using clojure.lang;

public class LinksOrTimerFn : AFunction {
internal static Keyword HyperlinkTypeKey; internal static Keyword TimerTypeValue; internal static Keyword TimerIdKey; internal static Keyword TimeKey; internal static Keyword TimeTypeKey; internal static Keyword HyperlinkKey; internal static Keyword GameTimeKey; internal static Var AddVar; internal static Var EqualsVar;
static LinksOrTimerFn() {
    HyperlinkTypeKey = Keyword.intern("hyperlink", "type");
    TimerTypeValue = Keyword.intern("hyperlink.type", "timer");
    TimerIdKey = Keyword.intern(null, "timer-id");
    TimeKey = Keyword.intern(null, "time");
    TimeTypeKey = Keyword.intern(null, "time-type");
    HyperlinkKey = Keyword.intern(null, "hyperlink");
    GameTimeKey = Keyword.intern(null, "game-time");
    AddVar = RT.var("clojure.core", "+");
    EqualsVar = RT.var("clojure.core", "=");
}

public LinksOrTimerFn() {}

public override Object invoke(Object hyperlinks, Object start_offset, Object game_now, Object timer_id) {
    // The comparison uses =. For example, game-now 80 and offset 20 give a timer with :time 100
    // and :time-type :game-time.
    Object no_offset = ((IFn)EqualsVar.getRawRoot()).invoke(0L, start_offset);
    return ((no_offset is bool ? (bool)no_offset : no_offset != null) ? hyperlinks : (APersistentVector)RT.vector(new object[] {RT.mapUniqueKeys(new object[] {HyperlinkTypeKey, TimerTypeValue, TimerIdKey, timer_id, TimeTypeKey, GameTimeKey, TimeKey, ((IFn)AddVar.getRawRoot()).invoke(game_now, start_offset), HyperlinkKey, hyperlinks})}));

}

public override bool HasArity(int arity) {
    if(arity != 4) {
        return false;
    }
    return true;
}
}
