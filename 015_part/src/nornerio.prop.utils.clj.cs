/// <summary>
/// Date and time helpers for a Clojure namespace on the CLR, each written as a function object that
/// looks up clojure.core vars once in its static constructor and calls them through their root
/// values at call time. Two zero-argument functions handle loading: one refers clojure.core and
/// calls require, the other adds the namespace symbol to the loaded-libs ref. The date functions
/// read one component of a value, negate it or subtract it from 1, and pass the result to the
/// matching Add method by name. This clears that component and keeps the smaller ones. Day-of-week
/// indexing counts from Monday as 0, and the splitter is a variadic function that needs at least
/// two arguments.
/// </summary>
public static class ExpressionWarmup {
    public static void Initialize() {
        nornerio.prop.db_expr_0.eval();
        nornerio.prop.utils_expr_0.eval();
    }
}
/// <summary>
/// Runs the namespace's library-loading step; it takes no arguments and returns whatever require
/// returns.
/// </summary>
public class LoadLibrariesFunction : clojure.lang.AFunction {
    internal static clojure.lang.Var ReferVar;
    internal static clojure.lang.Var RequireVar;
    static LoadLibrariesFunction() {
        // Each var is looked up once per type, but its root is read with getRawRoot at call time.
        // A root redefined later is therefore still seen, while thread-local bindings of these
        // vars are ignored.
        ReferVar = clojure.lang.RT.var((string)"clojure.core", (string)"refer");
        RequireVar = clojure.lang.RT.var((string)"clojure.core", (string)"require");
    }
    public LoadLibrariesFunction() {
    }
    public override object invoke() {
        // The ns form's :require clause holds only reader-conditional entries for other hosts, so
        // on this one require is called with no libraries after clojure.core is referred.
        clojure.lang.Var.pushThreadBindings((clojure.lang.Associative)(object)clojure.lang.PersistentArrayMap.EMPTY);
        try {
            ((clojure.lang.IFn)ReferVar.getRawRoot()).invoke(clojure.lang.Symbol.intern((string)null, "clojure.core"));
            return ((clojure.lang.IFn)RequireVar.getRawRoot()).invoke();
        } finally {
            clojure.lang.Var.popThreadBindings();
        }
    }
    /// <summary>
    /// Only zero arguments are accepted; any other count returns false.
    /// </summary>
    public override bool HasArity(int __x) {
        if (__x != 0) {
            return false;
        }
        return true;
    }
}
public class RefUpdateFunction : clojure.lang.AFunction {
    internal static clojure.lang.Var DerefVar;
    internal static clojure.lang.Var CommuteVar;
    internal static clojure.lang.Var ConjVar;
    static RefUpdateFunction() {
        DerefVar = clojure.lang.RT.var((string)"clojure.core", (string)"deref");
        CommuteVar = clojure.lang.RT.var((string)"clojure.core", (string)"commute");
        ConjVar = clojure.lang.RT.var((string)"clojure.core", (string)"conj");
    }
    public RefUpdateFunction() {
    }
    public override object invoke() {
        // Dereferencing the var yields the ref itself, not the set inside it. commute then applies
        // conj to that ref, and Clojure's commute throws when no dosync transaction is running, so
        // the caller must supply one. Because conj onto a set ignores duplicates, running this
        // again leaves the set unchanged.
        return ((clojure.lang.IFn)CommuteVar.getRawRoot()).invoke(((clojure.lang.IFn)DerefVar.getRawRoot()).invoke(clojure.lang.RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), clojure.lang.Symbol.intern((string)null, "nornerio.prop.utils"));
    }
    public override bool HasArity(int __x) {
        if (__x != 0) {
            return false;
        }
        return true;
    }
}
/// <summary>
/// Maps a DayOfWeek to a week index that starts at Monday = 0 and ends at Sunday = 6.
/// </summary>
public class DayOfWeekIndex : clojure.lang.AFunction, Magic.Function<object, System.DayOfWeek> {
    internal static clojure.lang.Var EqualsVar;
    static DayOfWeekIndex() {
        EqualsVar = clojure.lang.RT.var((string)"clojure.core", (string)"=");
    }
    public DayOfWeekIndex() {
    }
    /// <summary>
    /// Tests the day with clojure.core/= against each weekday in turn, Sunday first, and the first
    /// match sets the index. Example: Thursday fails four tests and yields 3.
    /// </summary>
    public object invokeTyped(System.DayOfWeek d) {
        object isSunday = ((clojure.lang.IFn)EqualsVar.getRawRoot()).invoke((object)d, (object)System.DayOfWeek.Sunday);
        object index;
        if (!(isSunday is bool ? (bool)isSunday : isSunday != null)) {
            object isMonday = ((clojure.lang.IFn)EqualsVar.getRawRoot()).invoke((object)d, (object)System.DayOfWeek.Monday);
            if (!(isMonday is bool ? (bool)isMonday : isMonday != null)) {
                object isTuesday = ((clojure.lang.IFn)EqualsVar.getRawRoot()).invoke((object)d, (object)System.DayOfWeek.Tuesday);
                if (!(isTuesday is bool ? (bool)isTuesday : isTuesday != null)) {
                    object isWednesday = ((clojure.lang.IFn)EqualsVar.getRawRoot()).invoke((object)d, (object)System.DayOfWeek.Wednesday);
                    if (!(isWednesday is bool ? (bool)isWednesday : isWednesday != null)) {
                        object isThursday = ((clojure.lang.IFn)EqualsVar.getRawRoot()).invoke((object)d, (object)System.DayOfWeek.Thursday);
                        if (!(isThursday is bool ? (bool)isThursday : isThursday != null)) {
                            object isFriday = ((clojure.lang.IFn)EqualsVar.getRawRoot()).invoke((object)d, (object)System.DayOfWeek.Friday);
                            if (!(isFriday is bool ? (bool)isFriday : isFriday != null)) {
                                object isSaturday = ((clojure.lang.IFn)EqualsVar.getRawRoot()).invoke((object)d, (object)System.DayOfWeek.Saturday);
                                // Saturday gives 5. A value matching no named day yields null, and
                                // only a cast from an out-of-range integer can produce such a
                                // value.
                                index = (isSaturday is bool ? (bool)isSaturday : isSaturday != null) ? (object)5L : null;
                            } else {
                                index = (object)4L;
                            }
                        } else {
                            index = (object)3L;
                        }
                    } else {
                        index = (object)2L;
                    }
                } else {
                    index = (object)1L;
                }
            } else {
                index = (object)0L;
            }
        } else {
            // Sunday is placed last as 6, which makes Monday the first day of the week.
            index = (object)6L;
        }
        return index;
    }
    public override object invoke(object d) {
        // The argument goes through uncheckedIntCast before becoming a DayOfWeek, so a boxed
        // integer works. Example: 3 becomes Wednesday and returns 2, while 9 matches no day and
        // returns null.
        return invokeTyped((System.DayOfWeek)clojure.lang.RT.uncheckedIntCast(d));
    }
    public override bool HasArity(int __x) {
        if (__x != 1) {
            return false;
        }
        return true;
    }
}
public class ApplyStoredFunction : clojure.lang.AFunction {
    internal static clojure.lang.Var NthVar;
    static ApplyStoredFunction() {
        NthVar = clojure.lang.RT.var((string)"clojure.core", (string)"nth");
    }
    public ApplyStoredFunction() {
    }
    /// <summary>
    /// Destructures entry as [key d] and returns (d dt); the key is read but never used. Example:
    /// entry [:day f] returns the result of f applied to dt.
    /// </summary>
    public override object invoke(object dt, object entry) {
        object entryVector = entry;
        // nth is given a null default, so an entry with fewer than two items yields null here
        // instead of throwing. The call through d then fails, because d must be a function.
        object key = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(entryVector, (object)0L, (object)null);
        object d = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(entryVector, (object)1L, (object)null);
        return ((clojure.lang.IFn)d).invoke(dt);
    }
    public override bool HasArity(int __x) {
        if (__x != 2) {
            return false;
        }
        return true;
    }
}
public class HeadNotEqualPredicate : clojure.lang.AFunction, Magic.Function<bool, object> {
    internal static clojure.lang.Var FirstVar;
    internal static clojure.lang.Var NotEqualsVar;
    /// <summary>
    /// The value compared against the head of each argument. The constructor leaves it null, so it
    /// must be assigned before the first call.
    /// </summary>
    internal object Expected;
    static HeadNotEqualPredicate() {
        FirstVar = clojure.lang.RT.var((string)"clojure.core", (string)"first");
        NotEqualsVar = clojure.lang.RT.var((string)"clojure.core", (string)"not=");
    }
    public HeadNotEqualPredicate() {
    }
    /// <summary>
    /// Returns true when Expected differs from the first item of d. For an empty or null d, first
    /// gives null, so the result is false only when Expected is also null. Example: Expected :x
    /// with d [:y 1] returns true.
    /// </summary>
    public bool invokeTyped(object d) {
        object result = ((clojure.lang.IFn)NotEqualsVar.getRawRoot()).invoke(Expected, (object)((clojure.lang.IFn)FirstVar.getRawRoot()).invoke(d));
        // Applies Clojure truthiness: any result that is neither null nor false counts as true.
        return result is bool ? (bool)result : result != null;
    }
    public override object invoke(object d) {
        // The untyped entry point boxes the bool through the shared True and False constants.
        return invokeTyped(d) ? (object)Magic.Constants.True : (object)Magic.Constants.False;
    }
    public override bool HasArity(int __x) {
        if (__x != 1) {
            return false;
        }
        return true;
    }
}
public class StartOfYearFunction : clojure.lang.AFunction {
    internal static clojure.lang.Var MinusVar;
    /// <summary>
    /// ThreadStatic fields start null on every thread, and a static-constructor assignment would
    /// fill them only on the thread that ran it. For that reason each call site is built lazily
    /// inside invoke.
    /// </summary>
    [System.ThreadStatic]internal static Magic.CallsiteInstanceMethod01 AddDaysSite;
    [System.ThreadStatic]internal static Magic.CallSiteZeroArityMember DayOfYearSite;
    static StartOfYearFunction() {
        MinusVar = clojure.lang.RT.var((string)"clojure.core", (string)"-");
    }
    public StartOfYearFunction() {
    }
    /// <summary>
    /// Moves dt back to day 1 of its year by adding (1 - DayOfYear) days. The members are bound by
    /// name, so dt must expose DayOfYear and a one-argument AddDays, as DateTime does. Example: 5
    /// March in a non-leap year has DayOfYear 64, the offset is -63, and the result is 1 January at
    /// the same time of day.
    /// </summary>
    public override object invoke(object dt) {
        if ((object)AddDaysSite == null) {
            AddDaysSite = new Magic.CallsiteInstanceMethod01("AddDays");
        }
        Magic.CallsiteInstanceMethod01 d = AddDaysSite;
        object target = dt;
        clojure.lang.IFn minus = (clojure.lang.IFn)MinusVar.getRawRoot();
                                    object one = (object)1L;
        if ((object)DayOfYearSite == null) {
            DayOfYearSite = new Magic.CallSiteZeroArityMember("DayOfYear");
        }
        // On 1 January, DayOfYear is 1, so the offset is 0 and the value comes back unchanged.
        object offset = minus.invoke(one, DayOfYearSite.Invoke(dt));
        return d.Invoke(target, offset);
    }
    public override bool HasArity(int __x) {
        if (__x != 1) {
            return false;
        }
        return true;
    }
}
public class StartOfMonthFunction : clojure.lang.AFunction {
    internal static clojure.lang.Var MinusVar;
    [System.ThreadStatic]internal static Magic.CallsiteInstanceMethod01 AddDaysSite;
    [System.ThreadStatic]internal static Magic.CallSiteZeroArityMember DaySite;
    static StartOfMonthFunction() {
        MinusVar = clojure.lang.RT.var((string)"clojure.core", (string)"-");
    }
    public StartOfMonthFunction() {
    }
    /// <summary>
    /// Follows the same steps as the start-of-year function but uses Day. Example: the 17th gives 1
    /// - 17 = -16 days, which lands on the 1st at the same time of day.
    /// </summary>
    public override object invoke(object dt) {
        if ((object)AddDaysSite == null) {
            AddDaysSite = new Magic.CallsiteInstanceMethod01("AddDays");
        }
        Magic.CallsiteInstanceMethod01 d = AddDaysSite;
        object target = dt;
        clojure.lang.IFn minus = (clojure.lang.IFn)MinusVar.getRawRoot();
                                    object one = (object)1L;
        if ((object)DaySite == null) {
            DaySite = new Magic.CallSiteZeroArityMember("Day");
        }
        object offset = minus.invoke(one, DaySite.Invoke(dt));
        return d.Invoke(target, offset);
    }
    public override bool HasArity(int __x) {
        if (__x != 1) {
            return false;
        }
        return true;
    }
}
public class StartOfWeekFunction : clojure.lang.AFunction {
    internal static clojure.lang.Var MinusVar;
    /// <summary>
    /// Called as a function with dt's DayOfWeek and expected to return a day count. It is null
    /// until assigned, and invoke casts it to IFn before use.
    /// </summary>
    internal clojure.lang.IObj DayOfWeekMap;
    [System.ThreadStatic]internal static Magic.CallsiteInstanceMethod01 AddDaysSite;
    [System.ThreadStatic]internal static Magic.CallSiteZeroArityMember DayOfWeekSite;
    static StartOfWeekFunction() {
        MinusVar = clojure.lang.RT.var((string)"clojure.core", (string)"-");
    }
    public StartOfWeekFunction() {
    }
    public override object invoke(object dt) {
        if ((object)AddDaysSite == null) {
            AddDaysSite = new Magic.CallsiteInstanceMethod01("AddDays");
        }
        Magic.CallsiteInstanceMethod01 d = AddDaysSite;
        object target = dt;
        clojure.lang.IFn minus = (clojure.lang.IFn)MinusVar.getRawRoot();
                                    clojure.lang.IFn dayIndex = (clojure.lang.IFn)(object)DayOfWeekMap;
        if ((object)DayOfWeekSite == null) {
            DayOfWeekSite = new Magic.CallSiteZeroArityMember("DayOfWeek");
        }
        // Called with one argument, clojure.core/- negates, so the offset is minus the map's value
        // for dt's day. Example: if the map gives Wednesday 2, AddDays(-2) moves dt back to Monday
        // of that week.
        object offset = minus.invoke(dayIndex.invoke(DayOfWeekSite.Invoke(dt)));
        return d.Invoke(target, offset);
    }
    public override bool HasArity(int __x) {
        if (__x != 1) {
            return false;
        }
        return true;
    }
}
public class TruncateToHourFunction : clojure.lang.AFunction {
    internal static clojure.lang.Var MinusVar;
    [System.ThreadStatic]internal static Magic.CallsiteInstanceMethod01 AddHoursSite;
    [System.ThreadStatic]internal static Magic.CallSiteZeroArityMember HourSite;
    static TruncateToHourFunction() {
        MinusVar = clojure.lang.RT.var((string)"clojure.core", (string)"-");
    }
    public TruncateToHourFunction() {
    }
    /// <summary>
    /// Negates Hour and adds that many hours, which sets the hour to 0 while the date, minutes and
    /// seconds stay. Example: 14:37:52 becomes 00:37:52 on the same day.
    /// </summary>
    public override object invoke(object dt) {
        if ((object)AddHoursSite == null) {
            AddHoursSite = new Magic.CallsiteInstanceMethod01("AddHours");
        }
        Magic.CallsiteInstanceMethod01 d = AddHoursSite;
        object target = dt;
        clojure.lang.IFn minus = (clojure.lang.IFn)MinusVar.getRawRoot();
        if ((object)HourSite == null) {
            HourSite = new Magic.CallSiteZeroArityMember("Hour");
        }
        object offset = minus.invoke(HourSite.Invoke(dt));
        return d.Invoke(target, offset);
    }
    public override bool HasArity(int __x) {
        if (__x != 1) {
            return false;
        }
        return true;
    }
}
public class TruncateToMinuteFunction : clojure.lang.AFunction {
    internal static clojure.lang.Var MinusVar;
    [System.ThreadStatic]internal static Magic.CallsiteInstanceMethod01 AddMinutesSite;
    [System.ThreadStatic]internal static Magic.CallSiteZeroArityMember MinuteSite;
    static TruncateToMinuteFunction() {
        MinusVar = clojure.lang.RT.var((string)"clojure.core", (string)"-");
    }
    public TruncateToMinuteFunction() {
    }
    /// <summary>
    /// Only the minute field is cleared. Example: 14:37:52 gives AddMinutes(-37) and returns
    /// 14:00:52.
    /// </summary>
    public override object invoke(object dt) {
        if ((object)AddMinutesSite == null) {
            AddMinutesSite = new Magic.CallsiteInstanceMethod01("AddMinutes");
        }
        Magic.CallsiteInstanceMethod01 d = AddMinutesSite;
        object target = dt;
        clojure.lang.IFn minus = (clojure.lang.IFn)MinusVar.getRawRoot();
        if ((object)MinuteSite == null) {
            MinuteSite = new Magic.CallSiteZeroArityMember("Minute");
        }
        object offset = minus.invoke(MinuteSite.Invoke(dt));
        return d.Invoke(target, offset);
    }
    public override bool HasArity(int __x) {
        if (__x != 1) {
            return false;
        }
        return true;
    }
}
public class TruncateToSecondFunction : clojure.lang.AFunction {
    internal static clojure.lang.Var MinusVar;
    [System.ThreadStatic]internal static Magic.CallsiteInstanceMethod01 AddSecondsSite;
    [System.ThreadStatic]internal static Magic.CallSiteZeroArityMember SecondSite;
    static TruncateToSecondFunction() {
        MinusVar = clojure.lang.RT.var((string)"clojure.core", (string)"-");
    }
    public TruncateToSecondFunction() {
    }
    /// <summary>
    /// Only the second field is cleared. Example: 14:37:52.250 gives AddSeconds(-52) and returns
    /// 14:37:00.250.
    /// </summary>
    public override object invoke(object dt) {
        if ((object)AddSecondsSite == null) {
            AddSecondsSite = new Magic.CallsiteInstanceMethod01("AddSeconds");
        }
        Magic.CallsiteInstanceMethod01 d = AddSecondsSite;
        object target = dt;
        clojure.lang.IFn minus = (clojure.lang.IFn)MinusVar.getRawRoot();
        if ((object)SecondSite == null) {
            SecondSite = new Magic.CallSiteZeroArityMember("Second");
        }
        object offset = minus.invoke(SecondSite.Invoke(dt));
        return d.Invoke(target, offset);
    }
    public override bool HasArity(int __x) {
        if (__x != 1) {
            return false;
        }
        return true;
    }
}
public class TruncateToMillisecondFunction : clojure.lang.AFunction {
    internal static clojure.lang.Var MinusVar;
    [System.ThreadStatic]internal static Magic.CallsiteInstanceMethod01 AddMillisecondsSite;
    [System.ThreadStatic]internal static Magic.CallSiteZeroArityMember MillisecondSite;
    static TruncateToMillisecondFunction() {
        MinusVar = clojure.lang.RT.var((string)"clojure.core", (string)"-");
    }
    public TruncateToMillisecondFunction() {
    }
    /// <summary>
    /// Only the millisecond field is cleared. Example: 14:37:52.250 gives AddMilliseconds(-250) and
    /// returns 14:37:52.000, and any ticks finer than a millisecond are kept.
    /// </summary>
    public override object invoke(object dt) {
        if ((object)AddMillisecondsSite == null) {
            AddMillisecondsSite = new Magic.CallsiteInstanceMethod01("AddMilliseconds");
        }
        Magic.CallsiteInstanceMethod01 d = AddMillisecondsSite;
        object target = dt;
        clojure.lang.IFn minus = (clojure.lang.IFn)MinusVar.getRawRoot();
        if ((object)MillisecondSite == null) {
            MillisecondSite = new Magic.CallSiteZeroArityMember("Millisecond");
        }
        object offset = minus.invoke(MillisecondSite.Invoke(dt));
        return d.Invoke(target, offset);
    }
    public override bool HasArity(int __x) {
        if (__x != 1) {
            return false;
        }
        return true;
    }
}
public partial class DateRangeSplitter : clojure.lang.RestFn {
    /// <summary>
    /// Keywords in the time.type namespace cover week, year, month, day, hour, minute and second,
    /// while the unqualified ones are line, column and source-span keys. All of them are interned
    /// once in the static constructor and reused across calls.
    /// </summary>
    internal static clojure.lang.Keyword WeekKeyword;
    internal static clojure.lang.Keyword StartLineKeyword;
    internal static clojure.lang.Keyword SourceSpanKeyword;
    internal static clojure.lang.Keyword HourKeyword;
    internal static clojure.lang.Keyword EndColumnKeyword;
    internal static clojure.lang.Keyword YearKeyword;
    internal static clojure.lang.Keyword ColumnKeyword;
    internal static clojure.lang.Keyword LineKeyword;
    internal static clojure.lang.Keyword EndLineKeyword;
    internal static clojure.lang.Keyword StartColumnKeyword;
    internal static clojure.lang.Keyword MinuteKeyword;
    internal static clojure.lang.Keyword DayKeyword;
    internal static clojure.lang.Keyword SecondKeyword;
    internal static clojure.lang.Keyword MonthKeyword;
    internal static clojure.lang.Var NthVar;
    internal static clojure.lang.Var FirstVar;
    internal static clojure.lang.Var LongVar;
    internal static clojure.lang.Var MinusVar;
    internal static clojure.lang.Var ReduceVar;
    internal static clojure.lang.Var ReverseVar;
    internal static clojure.lang.Var DropWhileVar;
    internal static clojure.lang.Var EqualsVar;
    internal static clojure.lang.Var NotEqualsVar;
    /// <summary>
    /// These per-thread call sites start null on each thread, so every thread has to create them on
    /// first use.
    /// </summary>
    [System.ThreadStatic]internal static Magic.CallSiteZeroArityMember ZeroArityCallSite;
    [System.ThreadStatic]internal static Magic.CallSiteZeroArityMember ZeroArityCallSiteTwo;
    [System.ThreadStatic]internal static Magic.CallsiteInstanceMethod01 InstanceCallSite;
    static DateRangeSplitter() {
        WeekKeyword = ((clojure.lang.Keyword)(object)clojure.lang.RT.keyword((string)"time.type", (string)"with-week"));
        StartLineKeyword = ((clojure.lang.Keyword)(object)clojure.lang.RT.keyword((string)null, (string)"start-line"));
        SourceSpanKeyword = ((clojure.lang.Keyword)(object)clojure.lang.RT.keyword((string)null, (string)"source-span"));
        HourKeyword = ((clojure.lang.Keyword)(object)clojure.lang.RT.keyword((string)"time.type", (string)"with-hour"));
        EndColumnKeyword = ((clojure.lang.Keyword)(object)clojure.lang.RT.keyword((string)null, (string)"end-column"));
        YearKeyword = ((clojure.lang.Keyword)(object)clojure.lang.RT.keyword((string)"time.type", (string)"with-year"));
        ColumnKeyword = ((clojure.lang.Keyword)(object)clojure.lang.RT.keyword((string)null, (string)"column"));
        LineKeyword = ((clojure.lang.Keyword)(object)clojure.lang.RT.keyword((string)null, (string)"line"));
        EndLineKeyword = ((clojure.lang.Keyword)(object)clojure.lang.RT.keyword((string)null, (string)"end-line"));
        StartColumnKeyword = ((clojure.lang.Keyword)(object)clojure.lang.RT.keyword((string)null, (string)"start-column"));
        MinuteKeyword = ((clojure.lang.Keyword)(object)clojure.lang.RT.keyword((string)"time.type", (string)"with-minute"));
        DayKeyword = ((clojure.lang.Keyword)(object)clojure.lang.RT.keyword((string)"time.type", (string)"with-day"));
        SecondKeyword = ((clojure.lang.Keyword)(object)clojure.lang.RT.keyword((string)"time.type", (string)"with-second"));
        MonthKeyword = ((clojure.lang.Keyword)(object)clojure.lang.RT.keyword((string)"time.type", (string)"with-month"));
        NthVar = clojure.lang.RT.var((string)"clojure.core", (string)"nth");
        FirstVar = clojure.lang.RT.var((string)"clojure.core", (string)"first");
        LongVar = clojure.lang.RT.var((string)"clojure.core", (string)"long");
        MinusVar = clojure.lang.RT.var((string)"clojure.core", (string)"-");
        ReduceVar = clojure.lang.RT.var((string)"clojure.core", (string)"reduce");
        ReverseVar = clojure.lang.RT.var((string)"clojure.core", (string)"reverse");
        DropWhileVar = clojure.lang.RT.var((string)"clojure.core", (string)"drop-while");
        EqualsVar = clojure.lang.RT.var((string)"clojure.core", (string)"=");
        NotEqualsVar = clojure.lang.RT.var((string)"clojure.core", (string)"not=");
    }
    public DateRangeSplitter() {
    }
    /// <summary>
    /// RestFn collects any arguments after the second into rest, which is handed on as an ISeq.
    /// With exactly two arguments, rest arrives as null.
    /// </summary>
    public override object doInvoke(object d, object start, object rest) {
        return (object)invokeTyped(d, start, (clojure.lang.ISeq)rest);
    }
    public override bool HasArity(int __x) {
        // Accepts any count of two or more, matching the required arity of 2 reported below.
        if (__x < 2) {
            return false;
        }
        return true;
    }
    public override int getRequiredArity() {
        return 2;
    }
}
