using clojure.lang;

/// <summary>
/// Daily sign-in: a record {:username :sign-at} signs its user in once per local day; the user's
/// state {:sign/last-day :sign/days} counts the days signed, and a second sign-in the same day
/// changes nothing. A record without :username is refused (ex-info through the :ex-handler).
/// </summary>
public class DailySignProcess : AFunction {
    internal static Keyword GetStateKey;
    internal static Keyword NowKey;
    internal static Keyword UsernameKey;
    internal static Keyword SignAtKey;
    internal static Keyword LastDayKey;
    internal static Keyword DaysKey;
    internal static Keyword RecordSpecKey;
    internal static Var CheckRecordVar;
    internal static Var DayOfVar;

    static DailySignProcess() {
        GetStateKey = Keyword.intern(null, "get-state");
        NowKey = Keyword.intern(null, "now");
        UsernameKey = Keyword.intern(null, "username");
        SignAtKey = Keyword.intern(null, "sign-at");
        LastDayKey = Keyword.intern("sign", "last-day");
        DaysKey = Keyword.intern("sign", "days");
        RecordSpecKey = Keyword.intern("nornerio.event.processor.daily-sign", "record");
        CheckRecordVar = RT.var("nornerio.event.processor.core", "check-record");
        DayOfVar = RT.var("nornerio.event.processor.core", "day-of");
    }

    public override object invoke(object context, object topic, object record) {
        ((IFn)CheckRecordVar.getRawRoot()).invoke(RecordSpecKey, record);
        object username = RT.get(record, UsernameKey);
        object day = ((IFn)DayOfVar.getRawRoot()).invoke(RT.get(record, SignAtKey) ?? RT.get(context, NowKey));
        object sign = ((IFn)RT.get(context, GetStateKey)).invoke(username);
        if (Util.equiv(RT.get(sign, LastDayKey), day)) {
            return null;
        }
        object signed = RT.mapUniqueKeys(LastDayKey, day, DaysKey, Numbers.inc(RT.get(sign, DaysKey) ?? 0L));
        return RT.mapUniqueKeys(Keyword.intern(null, "call"), RT.vector(RT.vector(Keyword.intern(null, "set-state"), RT.vector(RT.vector(username, signed)))));
    }

    public override bool HasArity(int arity) {
        return arity == 3;
    }
}
